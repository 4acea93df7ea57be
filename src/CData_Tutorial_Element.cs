/// <summary>
/// One guide step: its kind (m_fnshop 1 focus, 2 talk, 3 wait, 4 panel, 5 arrow), ';' separated
/// condition, delay and arguments, and its skip and talk settings.
/// </summary>
public class CData_Tutorial_Element : ConfElement
{
    public int m_ID;
    public int m_subID;
    public int m_fnshop;
    public string[] m_condition;
    public string[] m_condition1;
    public string[] m_args;
    public int m_pause;
    public int m_showcity;
    public int[] m_skip;
    public string m_guidestepok;
    public int m_Showarrow;
    public string m_Showtext;
    public int m_Showgirl;
    public string m_Showvoice;
}

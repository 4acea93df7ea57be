/// <summary>
/// One chapter: the player level it opens at.
/// </summary>
public class CData_WorldCamera_Element : ConfElement
{
    public int m_ID;
    public int m_EnterLimit;
}

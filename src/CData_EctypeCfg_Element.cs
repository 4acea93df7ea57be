/// <summary>
/// One stage: its type, read as EctypeType.
/// </summary>
public class CData_EctypeCfg_Element : ConfElement
{
    public int m_EctypeID;
    public int m_EctypeDifficulty;
}

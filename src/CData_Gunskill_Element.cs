/// <summary>
/// One gun: its picture, its skill and the level at which it evolves.
/// </summary>
public class CData_Gunskill_Element : ConfElement
{
    public int m_GunID;
    public string m_GunPic;
    public int m_GunskillID;
    public int m_EvolutionLv;
}

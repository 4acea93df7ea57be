/// <summary>
/// One pet at one level: its head picture.
/// </summary>
public class CData_Pet_Element : ConfElement
{
    public int m_PetID;
    public int m_AttLv;
    public string m_PetHeadPic;
}

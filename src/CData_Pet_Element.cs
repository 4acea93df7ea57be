/// <summary>
/// One pet at one level: its head picture.
/// </summary>
public class CData_Pet_Element
{
    public int m_PetID;
    public int m_AttLv;
    public string m_PetHeadPic;

    /// <summary>
    /// Starts true so an element made by a failed lookup reports an error; the loader sets it to false.
    /// </summary>
    public bool m_bError = true;

    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }
}

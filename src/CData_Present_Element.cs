/// <summary>
/// One gift: how it opens (2 item view, 3 chest screen, other types the use-item request).
/// </summary>
public class CData_Present_Element
{
    public int m_ItemId;
    public int m_Type;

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

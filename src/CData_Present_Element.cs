/// <summary>
/// One gift: how it opens (2 item view, 3 chest screen, other types the use-item request).
/// </summary>
public class CData_Present_Element : ConfElement
{
    public int m_ItemId;
    public int m_Type;
}

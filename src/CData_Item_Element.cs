/// <summary>
/// One item: name, type (6 currency, 7 hero, 8 gift box), quality, icon and its atlas.
/// </summary>
public class CData_Item_Element : ConfElement
{
    public int m_ItemID;
    public string m_ItemName;
    public int m_Type;
    public int m_Quality;
    public string m_Icon;
    public string m_atlas;
}

/// <summary>
/// Kinds of description tip; items are the only kind here.
/// </summary>
public enum DescTipType
{
    Item,
}

/// <summary>
/// Game message ids; the item use message is 4001.
/// </summary>
public enum EGameMsg
{
    eMsgUseItem = 4001,
}

/// <summary>
/// Ids of the texts the message tips show.
/// </summary>
public class TextID
{
    public const int Text_RechargeFinish = 10093;
}

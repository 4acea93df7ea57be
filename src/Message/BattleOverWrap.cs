/// <summary>
/// Receives the battle end reply as three bytes: the result, the win flag, then the diamond reward
/// multiple.
/// </summary>
public class BattleOverWrap : Wrapper
{
    public byte m_ucRet;
    public byte m_ucIsWin;
    public byte ucRewardDiamondMultiple;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucIsWin = pack.GetByte();
        ucRewardDiamondMultiple = pack.GetByte();
    }
}

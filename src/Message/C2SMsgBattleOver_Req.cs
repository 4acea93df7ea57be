/// <summary>
/// Sends a battle result: the pass id as an int, then five bytes, then the verify string.
/// </summary>
public class C2SMsgBattleOver_Req : Wrapper
{
    public int m_uiPassID;
    public byte m_ucIsWIn;
    public byte m_ucConditions;
    public byte m_ucDarkHuntHurtPercent;
    public byte m_ucComboMax;
    public byte m_ucBreakCnt;
    public string verifyinfo;

    public override void Serialize(Packet pack)
    {
        pack.PutInt(m_uiPassID);
        pack.PutByte(m_ucIsWIn);
        pack.PutByte(m_ucConditions);
        pack.PutByte(m_ucDarkHuntHurtPercent);
        pack.PutByte(m_ucComboMax);
        pack.PutByte(m_ucBreakCnt);
        // The string is sent as a u16 byte count followed by its UTF-8 bytes; null is sent as an
        // empty string.
        pack.PutStringNoZeroEnd(verifyinfo);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

using UnityEngine;

/// <summary>
/// The battle scene's controller (tagged GameController). The battle scene itself is not part of this
/// client's code here: only what the screens call on it.
/// </summary>
public class BetterMain : MonoBehaviour
{
    public bool m_bTutorilLockScr;
    public byte m_ucBattleResult;
    public bool m_bBattleOver;

    public void startTutorilLockScr()
    {
        m_bTutorilLockScr = true;
    }

    public void endTutorilLockScr()
    {
        m_bTutorilLockScr = false;
    }

    public void OnBattleOver(byte isWin)
    {
        m_bBattleOver = true;
        m_ucBattleResult = isWin;
    }

    /// <summary>
    /// What the client tells the server about the battle it ran, for the server's check.
    /// </summary>
    public string getClientVeriyInfo()
    {
        return m_ucBattleResult + ":" + Time.time;
    }
}

/// <summary>
/// Functions that open at a player level. ParameterConfig holds, under the function's name, its
/// level and the id of the tip shown while it is closed ("30;11018"); a function without an entry
/// is open.
/// </summary>
public class FunctionOpenLvl
{
    public enum PanelName
    {
        PN_ArmyGroup,
        PN_PVP,
    }

    public static bool CheckIsOpen(PanelName name, bool bShowTip = true)
    {
        CData_ParameterConfig_Element vPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex(name.ToString());
        if (vPara.GetError())
        {
            return true;
        }
        string[] values = vPara.m_Value.Split(';');
        if (UnitySystemConf.SystemData.m_ucLevel >= int.Parse(values[0]))
        {
            return true;
        }
        if (bShowTip)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, int.Parse(values[1]));
        }
        return false;
    }
}

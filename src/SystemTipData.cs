/// <summary>
/// What the system tip shows: its text, its buttons' texts and what each button calls.
/// </summary>
public class SystemTipData
{
    public delegate void OnTipCallback(object obj);

    public eSystemTipType type;
    public string strText = string.Empty;
    public string strCmd = string.Empty;
    public string strCancel = string.Empty;
    public OnTipCallback onConfirm;
    public OnTipCallback onCancel;

    public static SystemTipData ParseData(eSystemTipType type, string text, OnTipCallback onConfirm, OnTipCallback onCancel)
    {
        SystemTipData data = new SystemTipData();
        data.type = type;
        data.strText = text;
        data.onConfirm = onConfirm;
        data.onCancel = onCancel;
        return data;
    }
}

/// <summary>
/// One game setting: its value text under a key.
/// </summary>
public class CData_ParameterConfig_Element
{
    public string m_Index;
    public string m_Value;

    /// <summary>
    /// Starts true so an element made by a failed lookup reports an error; the loader sets it to false.
    /// </summary>
    public bool m_bError = true;

    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }
}

/// <summary>
/// Text lookups in the config tables.
/// </summary>
public class DataHelper
{
    public static CData_AttributeName_Element GetValue_ByIndex_AttributeName(string key)
    {
        return CData_AttributeName.GetInstance().GetValue_ByIndex(key);
    }

    /// <summary>
    /// The text of key with arg in its {0}; an unknown key gives the key itself.
    /// </summary>
    public static string LanguageFormat(string key, string arg)
    {
        CData_AttributeName_Element element = GetValue_ByIndex_AttributeName(key);
        return string.Format(element.GetError() ? key : element.m_Name, arg);
    }
}

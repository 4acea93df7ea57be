// No language table is shipped: every key is its own text.
public static class CLanguage
{
    public static int m_CurLanguageID;

    public static string getLanStr(string key)
    {
        return key;
    }
}

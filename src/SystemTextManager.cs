using System.Text;

public static class SystemTextManager
{
    // Rows split on '\r', cells on '\t'; nothing is trimmed, so with CRLF line ends every row after
    // the first starts with '\n' and the last row is just "\n".
    public static string[][] GetTableArray(string szText)
    {
        string[] lines = szText.Split('\r');
        string[][] table = new string[lines.Length][];
        for (int i = 0; i < lines.Length; i++)
        {
            table[i] = lines[i].Split('\t');
        }
        return table;
    }

    public static string[] OnGetStringArray(string szText, char separator)
    {
        return szText.Split(separator);
    }

    // Replaces the first occurrences of szMark in turn with the arguments.
    public static string ModifyString(string szText, string szMark, params object[] args)
    {
        if (szText == null || args == null)
        {
            return szText;
        }
        StringBuilder result = new StringBuilder();
        int start = 0;
        foreach (object arg in args)
        {
            int at = szText.IndexOf(szMark, start, System.StringComparison.Ordinal);
            if (at < 0)
            {
                break;
            }
            result.Append(szText, start, at - start).Append(arg);
            start = at + szMark.Length;
        }
        return result.Append(szText, start, szText.Length - start).ToString();
    }
}

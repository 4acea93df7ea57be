namespace Games.GlobeDefine
{
    /// <summary>
    /// Fills the marks of a config text with values.
    /// </summary>
    public class ParsedString
    {
        /// <summary>
        /// The text of key with its first mark replaced by first and the next by second, e.g.
        /// "%d/%d" with 5 and 10 gives "5/10".
        /// </summary>
        public static string TwoValue(string key, string[] marks, string first, string second)
        {
            string text = DataHelper.GetValue_ByIndex_AttributeName(key).m_Name;
            int pos = text.IndexOf(marks[0]);
            if (pos >= 0)
            {
                text = text.Substring(0, pos) + first + text.Substring(pos + marks[0].Length);
                pos = text.IndexOf(marks[0], pos + first.Length);
                if (pos >= 0)
                {
                    text = text.Substring(0, pos) + second + text.Substring(pos + marks[0].Length);
                }
            }
            return text;
        }
    }
}

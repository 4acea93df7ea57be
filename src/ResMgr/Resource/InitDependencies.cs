namespace ResMgr.Resource
{
    /// <summary>
    /// The assets each effect needs loaded before it. The effects here are blank placeholders, which
    /// need none.
    /// </summary>
    public class InitDependencies
    {
        public static InitDependencies Instance = new InitDependencies();

        public string[] GetEffDepends(string strFile)
        {
            return null;
        }
    }
}

namespace Game.UI
{
    /// <summary>
    /// The game master switches.
    /// </summary>
    public class CGMCmd
    {
        public static bool s_ShowSkillName = false;
    }
}

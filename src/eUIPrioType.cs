/// <summary>
/// Panel priorities; Prio_Default, which is 0, is what the panel constructors default to.
/// </summary>
public enum eUIPrioType
{
    Prio_Default,
    Prio_Prompt,
}

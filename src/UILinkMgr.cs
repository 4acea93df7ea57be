using System.Collections.Generic;

/// <summary>
/// The chain of screens linked from one another; a screen opened from the city starts a new chain.
/// </summary>
public class UILinkMgr
{
    public static UILinkMgr Instance = new UILinkMgr();
    private List<FrameID> m_Links = new List<FrameID>();

    public void Clear()
    {
        m_Links.Clear();
    }
}

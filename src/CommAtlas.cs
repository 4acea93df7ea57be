using System.Collections.Generic;

/// <summary>
/// The shared icon atlases, by atlas name.
/// </summary>
public class CommAtlas
{
    public Dictionary<string, UIAtlas> m_IconAtlas = new Dictionary<string, UIAtlas>();
}

using UnityEngine;

/// <summary>
/// The mission map: holds the blood-sucking aura won in the castle and the map's music.
/// </summary>
public class MapFrame : UIBasePanel
{
    private bool m_bBloodParty;
    private GameObject m_Music;

    public MapFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void RemoveBloodParty()
    {
        m_bBloodParty = false;
    }

    public void DestoryMusic()
    {
        if (m_Music != null)
        {
            MusicPlayer.DestoryMusic(m_Music);
        }
    }
}

/// <summary>
/// The world map selection: the map, stage and grid chosen, the kind of stage shown and where the
/// map was entered from. Progress comes from the role data (current map and stage index per kind).
/// </summary>
public class WorldMap
{
    public int m_mapID;
    public int m_passID;
    public int m_gridID;
    public PassTypeEnmu PassType = PassTypeEnmu.General;
    public MapSource BeEnterMap;

    // The table entry of the chosen stage.
    public CData_EctypeCfg_Element Config
    {
        get { return CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_passID); }
    }

    public void SetMapID(int mapID)
    {
        m_mapID = mapID;
    }

    public void SetPassID(int passID)
    {
        m_passID = passID;
    }

    public void SetGridID(int gridID)
    {
        m_gridID = gridID;
    }

    /// <summary>
    /// The stage a map opens on: its furthest unlocked stage of the kind, or its first stage while
    /// none is unlocked. A map without stages of the kind gives an error element.
    /// </summary>
    public CData_EctypeCfg_Element GetShowPass(int mapID, int passType)
    {
        CData_EctypeStoryCfg_Element first = null;
        CData_EctypeStoryCfg_Element last = null;
        foreach (CData_EctypeStoryCfg_Element story in CData_EctypeStoryCfg.GetInstance().GetAll().Values)
        {
            if (story.m_ChapterID != mapID || CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(story.m_EctypeID).m_EctypeDifficulty != passType)
            {
                continue;
            }
            if (first == null || story.m_EctypeGID < first.m_EctypeGID)
            {
                first = story;
            }
            if (GetEctypeBeUnlock(story.m_EctypeID) && (last == null || story.m_EctypeGID > last.m_EctypeGID))
            {
                last = story;
            }
        }
        CData_EctypeStoryCfg_Element show = last ?? first;
        return CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(show == null ? 0 : show.m_EctypeID);
    }

    /// <summary>
    /// A stage is unlocked when its map is before the current map of its kind, or it is on that map
    /// at or before the current stage index.
    /// </summary>
    public bool GetEctypeBeUnlock(int passID)
    {
        CData_EctypeStoryCfg_Element story = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passID);
        bool elite = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passID).m_EctypeDifficulty == (int)PassTypeEnmu.Elite;
        int mapID = elite ? UnitySystemConf.SystemData.m_ucNowEliteMapID : UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
        int index = elite ? UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex : UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex;
        return !story.GetError() && (story.m_ChapterID < mapID || (story.m_ChapterID == mapID && story.m_EctypeGID <= index));
    }
}

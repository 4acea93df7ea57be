/*
 * Holds the server list two ways: the given list in its own order, and a dictionary by ser_id that
 * SetGameServerList rebuilds on each call.
 */
using System.Collections.Generic;

/// <summary>
/// The game servers of the server list, in list order and by id.
/// </summary>
public class GameServerConfig
{
    private List<GameServerObj> m_GameServerList = new List<GameServerObj>();
    private Dictionary<int, GameServerObj> m_GameServerDic = new Dictionary<int, GameServerObj>();

    public void SetGameServerList(List<GameServerObj> list)
    {
        m_GameServerList = list;
        m_GameServerDic = new Dictionary<int, GameServerObj>();
        foreach (GameServerObj server in list)
        {
            // If a ser_id repeats, the dictionary keeps the later entry while the list keeps both.
            m_GameServerDic[server.ser_id] = server;
        }
    }

    public List<GameServerObj> GetGameServerList()
    {
        return m_GameServerList;
    }

    public Dictionary<int, GameServerObj> GetGameServerDic()
    {
        return m_GameServerDic;
    }
}

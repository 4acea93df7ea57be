using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named timers run from Mgr's Update: each calls its tick callback every second with the seconds
/// left and its over callback when its time is up, then starts again.
/// </summary>
public class GameTimeMgr
{
    public enum TimeCircle
    {
        TC_Repeat,
    }

    public delegate void TimeCallback(object arg);

    private class TimeBase
    {
        public GameObject m_Owner;
        public TimeCallback m_OnTime;
        public TimeCallback m_OnOver;
        public int m_nSeconds;
        public TimeCircle m_Circle;
        public float m_fElapsed;
        public int m_nTicked;
    }

    public static GameTimeMgr Instance = new GameTimeMgr();
    private Dictionary<string, TimeBase> m_Times = new Dictionary<string, TimeBase>();

    // A timer of the same name is replaced.
    public void SetTimeBase(GameObject owner, TimeCallback onTime, TimeCallback onOver, string name, int seconds, TimeCircle circle)
    {
        m_Times[name] = new TimeBase { m_Owner = owner, m_OnTime = onTime, m_OnOver = onOver, m_nSeconds = seconds, m_Circle = circle };
    }

    public void ClearRepeatTime()
    {
        foreach (KeyValuePair<string, TimeBase> item in new List<KeyValuePair<string, TimeBase>>(m_Times))
        {
            if (item.Value.m_Circle == TimeCircle.TC_Repeat)
            {
                m_Times.Remove(item.Key);
            }
        }
    }

    // A timer whose owner is destroyed stops.
    public void Update()
    {
        foreach (KeyValuePair<string, TimeBase> item in new List<KeyValuePair<string, TimeBase>>(m_Times))
        {
            TimeBase t = item.Value;
            if (!t.m_Owner)
            {
                m_Times.Remove(item.Key);
                continue;
            }
            t.m_fElapsed += Time.deltaTime;
            while (t.m_nTicked < (int)t.m_fElapsed && t.m_nTicked < t.m_nSeconds)
            {
                t.m_nTicked++;
                t.m_OnTime(t.m_nSeconds - t.m_nTicked);
            }
            if (t.m_fElapsed >= t.m_nSeconds)
            {
                t.m_fElapsed -= t.m_nSeconds;
                t.m_nTicked = 0;
                t.m_OnOver(0);
            }
        }
    }
}

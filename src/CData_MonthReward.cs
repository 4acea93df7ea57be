using System;
using System.Collections.Generic;

/// <summary>
/// Singleton table of monthly sign-in rewards keyed by type (1 odd months, 2 even months) and day.
/// </summary>
public class CData_MonthReward
{
    static CData_MonthReward m_Instance;

    Dictionary<int, Dictionary<int, CData_MonthReward_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_MonthReward_Element>>();

    public static CData_MonthReward GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_MonthReward();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("MonthReward.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    public void LoadData(string szText)
    {
        string[][] TableText = SystemTextManager.GetTableArray(szText);

        for (int line = 3; line < TableText.Length; line++)
        {
            if (TableText[line][0].Equals("\n"))
            {
                continue;
            }
            CData_MonthReward_Element element = new CData_MonthReward_Element();
            element.SetError(false);
            int row = 0;
            try
            {
                string FuncData = TableText[1][row];
                string TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row > TableText[1].Length)
                {
                    continue;
                }
                string data = TableText[line][row];
                data = data.Replace("\n", string.Empty);
                element.m_Type = System.Convert.ToInt32(data);
                row++;

                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row > TableText[1].Length)
                {
                    continue;
                }
                data = TableText[line][row];
                element.m_Days = System.Convert.ToInt32(data);
                row++;

                // A duplicate key stops loading of all later lines.
                if (!_addItem(element.m_Type, element.m_Days, element))
                {
                    break;
                }
            }
            catch (System.FormatException ex)
            {
                string szError;
                string data = TableText[line][row];
                string func = TableText[1][row];
                string change = TableText[2][row];
                szError = "error:table[MonthReward]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
                UnityEngine.Debug.LogError(szError);
                szError = ex.Message;
                break;
            }
        }

        if (0 == m_Data.Count)
        {
            UnityEngine.Debug.LogError("error:table[MonthReward size =0 error!");
        }
    }

    private bool _addItem(int key1, int key2, CData_MonthReward_Element element)
    {
        if (!m_Data.ContainsKey(key1))
        {
            m_Data[key1] = new Dictionary<int, CData_MonthReward_Element>();
        }
        if (m_Data[key1].ContainsKey(key2))
        {
            UnityEngine.Debug.LogError("error:table[MonthReward]ID[" + key1 + "," + key2 + "] repeat error!");
            return false;
        }
        m_Data[key1][key2] = element;
        return true;
    }

    /// <summary>
    /// The days of one type keyed by day;
    /// a missing key returns a new empty dictionary rather than null.
    /// </summary>
    public Dictionary<int, CData_MonthReward_Element> GetValue_ByType(int type)
    {
        if (m_Data.ContainsKey(type))
        {
            return m_Data[type];
        }
        return new Dictionary<int, CData_MonthReward_Element>();
    }

    /// <summary>
    /// A missing key returns a new element with m_bError true rather than null.
    /// </summary>
    public CData_MonthReward_Element GetValue_ByTypeAndDays(int type, int days)
    {
        if (m_Data.ContainsKey(type) && m_Data[type].ContainsKey(days))
        {
            return m_Data[type][days];
        }
        return new CData_MonthReward_Element();
    }
}

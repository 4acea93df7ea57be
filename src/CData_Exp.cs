using System;
using System.Collections.Generic;

/// <summary>
/// Singleton table of level data keyed by type (1 player) and level.
/// </summary>
public class CData_Exp
{
    static CData_Exp m_Instance;

    Dictionary<int, Dictionary<int, CData_Exp_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Exp_Element>>();

    public static CData_Exp GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Exp();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Exp.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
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
            CData_Exp_Element element = new CData_Exp_Element();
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
                element.m_Level = System.Convert.ToInt32(data);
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
                element.m_MaxFatigue = System.Convert.ToInt32(data);
                row++;

                // A duplicate key stops loading of all later lines.
                if (!_addItem(element.m_Type, element.m_Level, element))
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
                szError = "error:table[Exp]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
                UnityEngine.Debug.LogError(szError);
                szError = ex.Message;
                break;
            }
        }

        if (0 == m_Data.Count)
        {
            UnityEngine.Debug.LogError("error:table[Exp size =0 error!");
        }
    }

    private bool _addItem(int key1, int key2, CData_Exp_Element element)
    {
        if (!m_Data.ContainsKey(key1))
        {
            m_Data[key1] = new Dictionary<int, CData_Exp_Element>();
        }
        if (m_Data[key1].ContainsKey(key2))
        {
            UnityEngine.Debug.LogError("error:table[Exp]ID[" + key1 + "," + key2 + "] repeat error!");
            return false;
        }
        m_Data[key1][key2] = element;
        return true;
    }

    /// <summary>
    /// A missing key returns a new element with m_bError true rather than null.
    /// </summary>
    public CData_Exp_Element GetValue_BytypeAndLevel(int type, int level)
    {
        if (m_Data.ContainsKey(type) && m_Data[type].ContainsKey(level))
        {
            return m_Data[type][level];
        }
        return new CData_Exp_Element();
    }
}

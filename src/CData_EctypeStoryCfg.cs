using System;
using System.Collections.Generic;

/// <summary>
/// Singleton table of the story placement of stages, keyed by stage ID.
/// </summary>
public class CData_EctypeStoryCfg
{
    static CData_EctypeStoryCfg m_Instance;

    Dictionary<int, CData_EctypeStoryCfg_Element> m_Data = new Dictionary<int, CData_EctypeStoryCfg_Element>();

    public static CData_EctypeStoryCfg GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_EctypeStoryCfg();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("EctypeStoryCfg.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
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
            CData_EctypeStoryCfg_Element element = new CData_EctypeStoryCfg_Element();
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
                element.m_EctypeID = System.Convert.ToInt32(data);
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
                element.m_ChapterID = System.Convert.ToInt32(data);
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
                element.m_EctypeGID = System.Convert.ToInt32(data);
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
                element.m_EctypeAbility = System.Convert.ToInt32(data);
                row++;

                // A duplicate key stops loading of all later lines.
                if (!_addItem(element.m_EctypeID, element))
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
                szError = "error:table[EctypeStoryCfg]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
                UnityEngine.Debug.LogError(szError);
                szError = ex.Message;
                break;
            }
        }

        if (0 == m_Data.Count)
        {
            UnityEngine.Debug.LogError("error:table[EctypeStoryCfg size =0 error!");
        }
    }

    private bool _addItem(int key, CData_EctypeStoryCfg_Element element)
    {
        if (m_Data.ContainsKey(key))
        {
            UnityEngine.Debug.LogError("error:table[EctypeStoryCfg]ID[" + key + "] repeat error!");
            return false;
        }
        m_Data[key] = element;
        return true;
    }

    /// <summary>
    /// A missing key returns a new element with m_bError true rather than null.
    /// </summary>
    public CData_EctypeStoryCfg_Element GetValue_ByEctypeID(int ectypeID)
    {
        if (m_Data.ContainsKey(ectypeID))
        {
            return m_Data[ectypeID];
        }
        return new CData_EctypeStoryCfg_Element();
    }

    public Dictionary<int, CData_EctypeStoryCfg_Element> GetAll()
    {
        return m_Data;
    }
}

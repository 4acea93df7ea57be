using System;
using System.Collections.Generic;

/// <summary>
/// Singleton table of new-server events keyed by week and type.
/// </summary>
public class CData_NewServerDate
{
    static CData_NewServerDate m_Instance;

    Dictionary<int, Dictionary<int, CData_NewServerDate_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_NewServerDate_Element>>();

    public static CData_NewServerDate GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_NewServerDate();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("NewServerDate.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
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
            CData_NewServerDate_Element element = new CData_NewServerDate_Element();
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
                element.m_Weekend = System.Convert.ToInt32(data);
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
                element.m_LableName = CLanguage.getLanStr(data);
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
                element.m_PicLogo = data;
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
                element.m_EndDate = System.Convert.ToInt32(data);
                row++;

                // A duplicate key stops loading of all later lines.
                if (!_addItem(element.m_Weekend, element.m_Type, element))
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
                szError = "error:table[NewServerDate]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
                UnityEngine.Debug.LogError(szError);
                szError = ex.Message;
                break;
            }
        }

        if (0 == m_Data.Count)
        {
            UnityEngine.Debug.LogError("error:table[NewServerDate size =0 error!");
        }
    }

    private bool _addItem(int key1, int key2, CData_NewServerDate_Element element)
    {
        if (!m_Data.ContainsKey(key1))
        {
            m_Data[key1] = new Dictionary<int, CData_NewServerDate_Element>();
        }
        if (m_Data[key1].ContainsKey(key2))
        {
            UnityEngine.Debug.LogError("error:table[NewServerDate]ID[" + key1 + "," + key2 + "] repeat error!");
            return false;
        }
        m_Data[key1][key2] = element;
        return true;
    }

    /// <summary>
    /// A missing key returns a new element with m_bError true rather than null.
    /// </summary>
    public CData_NewServerDate_Element GetValue_ByWeekendAndType(int weekend, int type)
    {
        if (m_Data.ContainsKey(weekend) && m_Data[weekend].ContainsKey(type))
        {
            return m_Data[weekend][type];
        }
        return new CData_NewServerDate_Element();
    }
}

using System;
using System.Collections.Generic;

/// <summary>
/// Singleton table of holiday events keyed by event type.
/// </summary>
public class CData_HolidayDate
{
    static CData_HolidayDate m_Instance;

    Dictionary<int, CData_HolidayDate_Element> m_Data = new Dictionary<int, CData_HolidayDate_Element>();

    public static CData_HolidayDate GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_HolidayDate();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("HolidayDate.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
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
            CData_HolidayDate_Element element = new CData_HolidayDate_Element();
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
                element.m_HolidayTitle = CLanguage.getLanStr(data);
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
                element.m_StartDate = System.Convert.ToInt32(data);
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
                if (!_addItem(element.m_Type, element))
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
                szError = "error:table[HolidayDate]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
                UnityEngine.Debug.LogError(szError);
                szError = ex.Message;
                break;
            }
        }

        if (0 == m_Data.Count)
        {
            UnityEngine.Debug.LogError("error:table[HolidayDate size =0 error!");
        }
    }

    private bool _addItem(int key, CData_HolidayDate_Element element)
    {
        if (m_Data.ContainsKey(key))
        {
            UnityEngine.Debug.LogError("error:table[HolidayDate]ID[" + key + "] repeat error!");
            return false;
        }
        m_Data[key] = element;
        return true;
    }

    /// <summary>
    /// A missing key returns a new element with m_bError true rather than null.
    /// </summary>
    public CData_HolidayDate_Element GetValue_ByType(int type)
    {
        if (m_Data.ContainsKey(type))
        {
            return m_Data[type];
        }
        return new CData_HolidayDate_Element();
    }
}

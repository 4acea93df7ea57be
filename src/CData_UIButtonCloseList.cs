using System;
using System.Collections.Generic;

/// <summary>
/// Singleton table of the close button of each screen, keyed by the screen's object name.
/// </summary>
public class CData_UIButtonCloseList
{
    static CData_UIButtonCloseList m_Instance;

    Dictionary<string, CData_UIButtonCloseList_Element> m_Data = new Dictionary<string, CData_UIButtonCloseList_Element>();

    public static CData_UIButtonCloseList GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_UIButtonCloseList();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("UIButtonCloseList.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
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
            CData_UIButtonCloseList_Element element = new CData_UIButtonCloseList_Element();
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
                element.m_FramName = data;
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
                element.m_CloseName = data;
                row++;

                // A duplicate key stops loading of all later lines.
                if (!_addItem(element.m_FramName, element))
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
                szError = "error:table[UIButtonCloseList]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
                UnityEngine.Debug.LogError(szError);
                szError = ex.Message;
                break;
            }
        }

        if (0 == m_Data.Count)
        {
            UnityEngine.Debug.LogError("error:table[UIButtonCloseList size =0 error!");
        }
    }

    private bool _addItem(string key, CData_UIButtonCloseList_Element element)
    {
        if (m_Data.ContainsKey(key))
        {
            UnityEngine.Debug.LogError("error:table[UIButtonCloseList]ID[" + key + "] repeat error!");
            return false;
        }
        m_Data[key] = element;
        return true;
    }

    /// <summary>
    /// A missing key returns a new element with m_bError true rather than null.
    /// </summary>
    public CData_UIButtonCloseList_Element GetValue_ByFramName(string framName)
    {
        if (m_Data.ContainsKey(framName))
        {
            return m_Data[framName];
        }
        return new CData_UIButtonCloseList_Element();
    }
}

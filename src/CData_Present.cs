using System;
using System.Collections.Generic;

/// <summary>
/// Singleton table of gifts keyed by the gift's item ID.
/// </summary>
public class CData_Present
{
    static CData_Present m_Instance;

    Dictionary<int, CData_Present_Element> m_Data = new Dictionary<int, CData_Present_Element>();

    public static CData_Present GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Present();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Present.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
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
            CData_Present_Element element = new CData_Present_Element();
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
                element.m_ItemId = System.Convert.ToInt32(data);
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

                // A duplicate key stops loading of all later lines.
                if (!_addItem(element.m_ItemId, element))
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
                szError = "error:table[Present]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
                UnityEngine.Debug.LogError(szError);
                szError = ex.Message;
                break;
            }
        }

        if (0 == m_Data.Count)
        {
            UnityEngine.Debug.LogError("error:table[Present size =0 error!");
        }
    }

    private bool _addItem(int key, CData_Present_Element element)
    {
        if (m_Data.ContainsKey(key))
        {
            UnityEngine.Debug.LogError("error:table[Present]ID[" + key + "] repeat error!");
            return false;
        }
        m_Data[key] = element;
        return true;
    }

    /// <summary>
    /// A missing key returns a new element with m_bError true rather than null.
    /// </summary>
    public CData_Present_Element GetValue_ByItemId(int itemId)
    {
        if (m_Data.ContainsKey(itemId))
        {
            return m_Data[itemId];
        }
        return new CData_Present_Element();
    }
}

using System;
using System.Collections.Generic;

/// <summary>
/// Singleton table of interface texts by key; each text is translated through CLanguage when
/// loaded.
/// </summary>
public class CData_AttributeName
{
    static CData_AttributeName m_Instance;

    Dictionary<string, CData_AttributeName_Element> m_Data = new Dictionary<string, CData_AttributeName_Element>();

    public static CData_AttributeName GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_AttributeName();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("AttributeName.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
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
            CData_AttributeName_Element element = new CData_AttributeName_Element();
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
                element.m_Index = data;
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
                element.m_Name = CLanguage.getLanStr(data);
                row++;

                // A duplicate key stops loading of all later lines.
                if (!_addItem(element.m_Index, element))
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
                szError = "error:table[AttributeName]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
                UnityEngine.Debug.LogError(szError);
                szError = ex.Message;
                break;
            }
        }

        if (0 == m_Data.Count)
        {
            UnityEngine.Debug.LogError("error:table[AttributeName size =0 error!");
        }
    }

    private bool _addItem(string key, CData_AttributeName_Element element)
    {
        if (m_Data.ContainsKey(key))
        {
            UnityEngine.Debug.LogError("error:table[AttributeName]ID[" + key + "] repeat error!");
            return false;
        }
        m_Data[key] = element;
        return true;
    }

    /// <summary>
    /// A missing key returns a new element with m_bError true rather than null.
    /// </summary>
    public CData_AttributeName_Element GetValue_ByIndex(string index)
    {
        if (m_Data.ContainsKey(index))
        {
            return m_Data[index];
        }
        return new CData_AttributeName_Element();
    }
}

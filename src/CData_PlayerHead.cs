using System;
using System.Collections.Generic;

/// <summary>
/// Singleton table of player heads (type 1) and head frames (type 2), keyed by type and ID.
/// </summary>
public class CData_PlayerHead
{
    static CData_PlayerHead m_Instance;

    Dictionary<int, Dictionary<int, CData_PlayerHead_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_PlayerHead_Element>>();

    public static CData_PlayerHead GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_PlayerHead();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("PlayerHead.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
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
            CData_PlayerHead_Element element = new CData_PlayerHead_Element();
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
                element.m_HeadType = System.Convert.ToInt32(data);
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
                element.m_HeadID = System.Convert.ToInt32(data);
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
                element.m_HeadIcon = data;
                row++;

                // A duplicate key stops loading of all later lines.
                if (!_addItem(element.m_HeadType, element.m_HeadID, element))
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
                szError = "error:table[PlayerHead]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
                UnityEngine.Debug.LogError(szError);
                szError = ex.Message;
                break;
            }
        }

        if (0 == m_Data.Count)
        {
            UnityEngine.Debug.LogError("error:table[PlayerHead size =0 error!");
        }
    }

    private bool _addItem(int key1, int key2, CData_PlayerHead_Element element)
    {
        if (!m_Data.ContainsKey(key1))
        {
            m_Data[key1] = new Dictionary<int, CData_PlayerHead_Element>();
        }
        if (m_Data[key1].ContainsKey(key2))
        {
            UnityEngine.Debug.LogError("error:table[PlayerHead]ID[" + key1 + "," + key2 + "] repeat error!");
            return false;
        }
        m_Data[key1][key2] = element;
        return true;
    }

    /// <summary>
    /// A missing key returns a new element with m_bError true rather than null.
    /// </summary>
    public CData_PlayerHead_Element GetValue_ByHeadTypeAndHeadID(int headType, int headID)
    {
        if (m_Data.ContainsKey(headType) && m_Data[headType].ContainsKey(headID))
        {
            return m_Data[headType][headID];
        }
        return new CData_PlayerHead_Element();
    }
}

using System;
using System.Collections.Generic;

/// <summary>
/// Singleton table of guide steps keyed by guide ID and step (sub ID, from 1).
/// </summary>
public class CData_Tutorial
{
    static CData_Tutorial m_Instance;

    Dictionary<int, Dictionary<int, CData_Tutorial_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Tutorial_Element>>();

    public static CData_Tutorial GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Tutorial();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Tutorial.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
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
            CData_Tutorial_Element element = new CData_Tutorial_Element();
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
                element.m_ID = System.Convert.ToInt32(data);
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
                element.m_subID = System.Convert.ToInt32(data);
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
                element.m_fnshop = System.Convert.ToInt32(data);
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
                element.m_condition = data == string.Empty ? new string[0] : SystemTextManager.OnGetStringArray(data, ';');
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
                element.m_condition1 = data == string.Empty ? new string[0] : SystemTextManager.OnGetStringArray(data, ';');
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
                element.m_args = data == string.Empty ? new string[0] : SystemTextManager.OnGetStringArray(data, ';');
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
                element.m_pause = System.Convert.ToInt32(data);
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
                element.m_showcity = System.Convert.ToInt32(data);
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
                element.m_skip = data == string.Empty ? new int[0] : Array.ConvertAll(SystemTextManager.OnGetStringArray(data, ';'), System.Convert.ToInt32);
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
                element.m_guidestepok = data;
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
                element.m_Showarrow = System.Convert.ToInt32(data);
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
                element.m_Showtext = CLanguage.getLanStr(data);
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
                element.m_Showgirl = System.Convert.ToInt32(data);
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
                element.m_Showvoice = data;
                row++;

                // A duplicate key stops loading of all later lines.
                if (!_addItem(element.m_ID, element.m_subID, element))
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
                szError = "error:table[Tutorial]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
                UnityEngine.Debug.LogError(szError);
                szError = ex.Message;
                break;
            }
        }

        if (0 == m_Data.Count)
        {
            UnityEngine.Debug.LogError("error:table[Tutorial size =0 error!");
        }
    }

    private bool _addItem(int key1, int key2, CData_Tutorial_Element element)
    {
        if (!m_Data.ContainsKey(key1))
        {
            m_Data[key1] = new Dictionary<int, CData_Tutorial_Element>();
        }
        if (m_Data[key1].ContainsKey(key2))
        {
            UnityEngine.Debug.LogError("error:table[Tutorial]ID[" + key1 + "," + key2 + "] repeat error!");
            return false;
        }
        m_Data[key1][key2] = element;
        return true;
    }

    public Dictionary<int, Dictionary<int, CData_Tutorial_Element>> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// The steps of one guide keyed by sub ID;
    /// a missing key returns a new empty dictionary rather than null.
    /// </summary>
    public Dictionary<int, CData_Tutorial_Element> GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        return new Dictionary<int, CData_Tutorial_Element>();
    }

    /// <summary>
    /// A missing key returns a new element with m_bError true rather than null.
    /// </summary>
    public CData_Tutorial_Element GetValue_ByIDAndsubID(int ID, int subID)
    {
        if (m_Data.ContainsKey(ID) && m_Data[ID].ContainsKey(subID))
        {
            return m_Data[ID][subID];
        }
        return new CData_Tutorial_Element();
    }
}

using System;
using System.Collections.Generic;

/// <summary>
/// Singleton table of activity shop opening times keyed by shop type.
/// </summary>
public class CData_ShopActiveOpenTime
{
    static CData_ShopActiveOpenTime m_Instance;

    Dictionary<int, CData_ShopActiveOpenTime_Element> m_Data = new Dictionary<int, CData_ShopActiveOpenTime_Element>();

    public static CData_ShopActiveOpenTime GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_ShopActiveOpenTime();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("ShopActiveOpenTime.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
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
            CData_ShopActiveOpenTime_Element element = new CData_ShopActiveOpenTime_Element();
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
                element.m_ShopType = System.Convert.ToInt32(data);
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
                element.m_ShopName = CLanguage.getLanStr(data);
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
                element.m_OpenType = System.Convert.ToInt32(data);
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
                element.m_OpenDay = data == string.Empty ? new int[0] : Array.ConvertAll(SystemTextManager.OnGetStringArray(data, ';'), System.Convert.ToInt32);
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
                element.m_LastTime = data == string.Empty ? new int[0] : Array.ConvertAll(SystemTextManager.OnGetStringArray(data, ';'), System.Convert.ToInt32);
                row++;

                // A duplicate key stops loading of all later lines.
                if (!_addItem(element.m_ShopType, element))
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
                szError = "error:table[ShopActiveOpenTime]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
                UnityEngine.Debug.LogError(szError);
                szError = ex.Message;
                break;
            }
        }

        if (0 == m_Data.Count)
        {
            UnityEngine.Debug.LogError("error:table[ShopActiveOpenTime size =0 error!");
        }
    }

    private bool _addItem(int key, CData_ShopActiveOpenTime_Element element)
    {
        if (m_Data.ContainsKey(key))
        {
            UnityEngine.Debug.LogError("error:table[ShopActiveOpenTime]ID[" + key + "] repeat error!");
            return false;
        }
        m_Data[key] = element;
        return true;
    }

    /// <summary>
    /// A missing key returns a new element with m_bError true rather than null.
    /// </summary>
    public CData_ShopActiveOpenTime_Element GetValue_ByShopType(int shopType)
    {
        if (m_Data.ContainsKey(shopType))
        {
            return m_Data[shopType];
        }
        return new CData_ShopActiveOpenTime_Element();
    }
}

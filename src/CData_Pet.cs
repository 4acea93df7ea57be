using System;
using System.Collections.Generic;

/// <summary>
/// Singleton table of pets keyed by pet ID and attribute level.
/// </summary>
public class CData_Pet
{
    static CData_Pet m_Instance;

    Dictionary<int, Dictionary<int, CData_Pet_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Pet_Element>>();

    public static CData_Pet GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Pet();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Pet.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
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
            CData_Pet_Element element = new CData_Pet_Element();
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
                element.m_PetID = System.Convert.ToInt32(data);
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
                element.m_AttLv = System.Convert.ToInt32(data);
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
                element.m_PetHeadPic = data;
                row++;

                // A duplicate key stops loading of all later lines.
                if (!_addItem(element.m_PetID, element.m_AttLv, element))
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
                szError = "error:table[Pet]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
                UnityEngine.Debug.LogError(szError);
                szError = ex.Message;
                break;
            }
        }

        if (0 == m_Data.Count)
        {
            UnityEngine.Debug.LogError("error:table[Pet size =0 error!");
        }
    }

    private bool _addItem(int key1, int key2, CData_Pet_Element element)
    {
        if (!m_Data.ContainsKey(key1))
        {
            m_Data[key1] = new Dictionary<int, CData_Pet_Element>();
        }
        if (m_Data[key1].ContainsKey(key2))
        {
            UnityEngine.Debug.LogError("error:table[Pet]ID[" + key1 + "," + key2 + "] repeat error!");
            return false;
        }
        m_Data[key1][key2] = element;
        return true;
    }

    /// <summary>
    /// A missing key returns a new element with m_bError true rather than null.
    /// </summary>
    public CData_Pet_Element GetValue_ByPetIDAndAttLv(int petID, int attLv)
    {
        if (m_Data.ContainsKey(petID) && m_Data[petID].ContainsKey(attLv))
        {
            return m_Data[petID][attLv];
        }
        return new CData_Pet_Element();
    }
}

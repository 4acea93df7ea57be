/*
 * Loads a table of three integers per row (LV, hero quality, max hurt) from a text resource into a
 * shared, lazily created instance, and serves lookups by LV. Init requests the resource and passes
 * the singleton's LoadData as the callback. LoadData turns the text into a string grid through
 * SystemTextManager and reads data rows from row 3 on. It uses header rows 1 and 2 to decide which
 * columns to step over, and stores each parsed row through _addItem. Lookups see an empty table
 * until LoadData has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

//----------------------------------------------------------------------
// Element
//----------------------------------------------------------------------
public class CData_HurtTest_Element
{
    public int m_LV;
    public int m_HeroQuality;
    public int m_MaxHurt;
    /// <summary>
    /// Starts true, so an element built for an unknown LV reports an error, while LoadData clears
    /// it on every row it parses.
    /// </summary>
    public bool m_bError = true;
    
    public CData_HurtTest_Element()
    {
    }
    
    public bool GetError()
    {
        return m_bError;
    }
    
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
}

//----------------------------------------------------------------------
// Table
//----------------------------------------------------------------------
class CData_HurtTest
{
    static private CData_HurtTest m_Instance;
    /// <summary>
    /// Keyed by m_LV and filled only through _addItem, so each LV is held at most once.
    /// </summary>
    private Dictionary<int, CData_HurtTest_Element> m_Data = new Dictionary<int, CData_HurtTest_Element>(); 
    
    public CData_HurtTest()
    {
    }    
    
    static public CData_HurtTest GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_HurtTest();
        }
        return m_Instance;
    }
        
    //------------------------------------------------------------------
    public void Init()
    {
		// The callback is bound to the singleton, so the data lands in the shared instance
		// whichever instance Init is called on.
		ConfFact.ReqConf("HurtTest.unity3d", GetInstance().LoadData);
    }

    //------------------------------------------------------------------
    public void LoadData(string szText)
    {
        string[][] xmlMap = SystemTextManager.GetTableArray(szText);
        
        for (int j = 3; j < xmlMap.Length; ++j)        // 3: name, explain, data type
        {
            if (xmlMap[j][0].Equals("\n")) // final line!!!
                continue;

            // reference
            CData_HurtTest_Element element = new CData_HurtTest_Element();
            // Cleared before parsing, and a row that is abandoned never reaches the table, so
            // every stored element reports no error.
            element.SetError(false);
            int index = 0;
            try
            {
                // Check attribute
                string sign0 = xmlMap[1][index];
                string sign1 = xmlMap[2][index];
                // A column whose name and type header cells are both empty is skipped, one column
                // per field; for example, with column 0 blank in both rows, LV is read from column
                // 1, quality from 2 and max hurt from 3.
                if (sign0 == string.Empty && sign1 == string.Empty)
                {
                    index++;
                }
                if (index >= xmlMap[1].Length)
                {   // end of attribute, Read New Line!!!
                    // The partly filled element is dropped here and never stored.
                    continue;
                }
                
                // Load Data
                string str = xmlMap[j][index];
                // Only the LV cell has its newline removed before conversion.
                str = str.Replace("\n",string.Empty);

                // Text that is not a whole number throws FormatException, which the handler below
                // logs before ending the load.
                element.m_LV =System.Convert.ToInt32(str);
                index++;
                // Check attribute
                sign0 = xmlMap[1][index];
                sign1 = xmlMap[2][index];
                if (sign0== string.Empty && sign1== string.Empty)
                {
                    index++;
                }
                if (index >= xmlMap[1].Length)
                {   // end of attribute, Read New Line!!!
                    continue;
                }
                
                // Load Data
                str = xmlMap[j][index];

                element.m_HeroQuality =System.Convert.ToInt32(str);
                index++;
                // Check attribute
                sign0 = xmlMap[1][index];
                sign1 = xmlMap[2][index];
                if (sign0== string.Empty && sign1== string.Empty)
                {
                    index++;
                }
                if (index >= xmlMap[1].Length)
                {   // end of attribute, Read New Line!!!
                    continue;
                }
                
                // Load Data
                str = xmlMap[j][index];

                element.m_MaxHurt =System.Convert.ToInt32(str);
                index++;
                // A repeated LV ends the whole load: rows after it are not read, and rows already
                // stored stay.
                if (_addItem(element.m_LV,element) == false)
                {
                    break;
                }
            }
            catch (FormatException fe)
            {
                string szError = null;
                string str   = xmlMap[j][index];
                string sign0 = xmlMap[1][index];
                string sign1 = xmlMap[2][index];
                // Reports the header name, row index, raw cell and type header of the column that
                // failed to convert.
                szError = "error:table[HurtTest]row[" + sign0 + "] line[" + j + "] data[" + str + "] change[" + sign1 + "]error!";        
                
                Debug.LogError(szError);
                szError = fe.Message;
                // Rows read before the failing one stay in the table, and the rest are not read.
                break;
            }
        }

        // An empty table after loading is only logged.
        if (m_Data.Count == 0)
        {
            string szError = null;
            szError = "error:table[HurtTest size =0 error!";        
            Debug.LogError(szError);
        }
    }
    
    //------------------------------------------------------------------
    private bool _addItem(int LV,CData_HurtTest_Element element)
    {
        if (m_Data.ContainsKey(LV) == true)
        {
            // The first row with this LV has already been stored, and this duplicate is rejected.
            string szError = "error:table[HurtTest]LV[" + LV + "] repeat error!";        
            Debug.LogError(szError);
            return false;
        }
        
        m_Data[LV] = element;
        return true;
    }

    //------------------------------------------------------------------
    public Dictionary<int, CData_HurtTest_Element> GetAll()
    {
        // Returns the table's own dictionary, not a copy, so changes made by callers alter the
        // stored data.
        return m_Data;
    }
    
    public CData_HurtTest_Element GetValue_ByLV(int  LV )
    {
        if (m_Data.ContainsKey(LV) == true )
        {
            return m_Data[LV];
        }
        else
        {
            // An unknown LV gives a fresh element with zeroed fields and GetError true, never
            // null, and it is not added to the table.
            CData_HurtTest_Element element = new CData_HurtTest_Element();
            return element; 
        }
    }
}

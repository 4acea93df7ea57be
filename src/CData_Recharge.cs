/*
 * Holds the recharge table: one CData_Recharge_Element of eighteen fields per unique m_ID, loaded
 * from a text table or packed bytes and written back with Serialize. The element's UnSerialize and
 * Serialize share one field order, and the text loader reads table columns in that same order.
 * CData_Recharge is a singleton whose Init clears the dictionary and requests the asset, with
 * LoadData as the callback. Both loaders add through _addItem, which refuses repeated IDs, and
 * GetValue_ByID falls back to a new element whose error flag stays true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ItemObject = System.Collections.Generic.KeyValuePair<int, CData_Recharge_Element>;               //key:ID
using ListObject = System.Collections.Generic.KeyValuePair<int, CData_Recharge_Element>;

public class CData_Recharge_Element
{
	public int m_ID;
	/// <summary>
	/// m_RMB, m_RMB_EUR and m_RMB_RBL are ints, and the text loader parses them with
	/// Convert.ToInt32. A cell like "6.99" therefore raises FormatException and stops the whole
	/// load.
	/// </summary>
	public int m_RMB;
	public int m_RMB_EUR;
	public int m_RMB_RBL;
	public int m_Type;
	/// <summary>
	/// m_Name and m_Description are localized through CLanguage.getLanStr on both load paths.
	/// m_Icon, m_FirstLogo, m_productId, m_EmailTitle and m_EmailDoc keep the raw text.
	/// </summary>
	public string m_Name;
	public string m_Icon;
	public int m_Double;
	public string m_FirstLogo;
	public int m_BaseMoney;
	public int m_Money;
	public int m_Level;
	public string m_Description;
	public string m_productId;
	public int m_ItemID;
	public int m_ItemNum;
	public string m_EmailTitle;
	public string m_EmailDoc;

    /// <summary>
    /// Starts true, so an element that no loader filled reports an error through GetError. The
    /// loaders set it to false first.
    /// </summary>
    public bool m_bError = true;

	public CData_Recharge_Element()
	{
	}

    public bool GetError()
    {
        return m_bError;
    }

    public void SetError( bool bError )
    {
        m_bError = bError;
    }
	
	/// <summary>
	/// Reads the eighteen fields in exactly the order Serialize writes them. Adding or moving a
	/// field on one side only shifts every later read and corrupts the rest of the packet.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
				m_ID = sPack.GetInt();
				m_RMB = sPack.GetInt();
				m_RMB_EUR = sPack.GetInt();
				m_RMB_RBL = sPack.GetInt();
				m_Type = sPack.GetInt();
				m_Name=sPack.GetString();
				
                // Localized immediately after reading, so this field holds getLanStr's result, not
                // the packed text.
                m_Name = CLanguage.getLanStr(m_Name);
				m_Icon=sPack.GetString();
				m_Double = sPack.GetInt();
				m_FirstLogo=sPack.GetString();
				m_BaseMoney = sPack.GetInt();
				m_Money = sPack.GetInt();
				m_Level = sPack.GetInt();
				m_Description=sPack.GetString();
				
                m_Description = CLanguage.getLanStr(m_Description);
				m_productId=sPack.GetString();
				m_ItemID = sPack.GetInt();
				m_ItemNum = sPack.GetInt();
				m_EmailTitle=sPack.GetString();
				m_EmailDoc=sPack.GetString();
	}

    /// <summary>
    /// Writes the current values; m_Name and m_Description are written in their already localized
    /// form.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
				sPack.PutInt( m_ID );
				sPack.PutInt( m_RMB );
				sPack.PutInt( m_RMB_EUR );
				sPack.PutInt( m_RMB_RBL );
				sPack.PutInt( m_Type );
				sPack.PutStringNoZeroEnd( m_Name );
				sPack.PutStringNoZeroEnd( m_Icon );
				sPack.PutInt( m_Double );
				sPack.PutStringNoZeroEnd( m_FirstLogo );
				sPack.PutInt( m_BaseMoney );
				sPack.PutInt( m_Money );
				sPack.PutInt( m_Level );
				sPack.PutStringNoZeroEnd( m_Description );
				sPack.PutStringNoZeroEnd( m_productId );
				sPack.PutInt( m_ItemID );
				sPack.PutInt( m_ItemNum );
				sPack.PutStringNoZeroEnd( m_EmailTitle );
				sPack.PutStringNoZeroEnd( m_EmailDoc );
    }

}

public class CData_Recharge : CData_VirBase
{
    static	CData_Recharge m_Instance;

    /// <summary>
    /// Keyed by m_ID; GetAll returns this same dictionary, not a copy.
    /// </summary>
    System.Collections.Generic.Dictionary<int,CData_Recharge_Element> m_Data = new System.Collections.Generic.Dictionary<int,CData_Recharge_Element>();
    
    /// <summary>
    /// Lazily creates the single shared instance on first use.
    /// </summary>
    public static CData_Recharge GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Recharge();
        }
        return m_Instance;
    }
    //------------------------------------------
    public void Init()
    {
        // Clearing before the request means a reload starts empty instead of logging every ID as a
        // repeat.
        m_Data.Clear();
	    // Bound to GetInstance(), so loaded rows always go to the shared instance.
	    ConfFact.ReqConf("Recharge.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));

    }
    //------------------------------------------
    public override void LoadData( string szText )
    {

        string[][] TableText = SystemTextManager.GetTableArray(szText);

		// Rows 0 to 2 hold headers: row 1 and row 2 are compared per column, and they appear in
		// error messages. Data lines start at row 3.
		for( int line = 3; line < TableText.Length; line++ )
		{
            // A line whose first cell is exactly "\n" counts as blank and is skipped.
            if (TableText[line][0].Equals("\n"))
            {
                continue;
            }
	        CData_Recharge_Element element = new CData_Recharge_Element();
            element.SetError(false);
	        // row is the column index. It moves right after each successful parse, and the catch
	        // block reads it to name the failing column.
	        int row = 0;
			try
			{
                string FuncData = TableText[1][row];
                string TypeData = TableText[2][row];
                // If both header cells of a column are empty, that one column is skipped. For
                // example, blank headers at column 2 make m_RMB_EUR read column 3, and every later
                // field shifts right by one.
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row > TableText[1].Length)
                {
                    continue;
                }
                string data = TableText[line][row];
                // Only this first cell has its newlines removed before conversion.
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
				// Each int column goes through Convert.ToInt32. Text that is not a whole number
				// throws FormatException and ends the load at this line.
				element.m_RMB = System.Convert.ToInt32(data);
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
				element.m_RMB_EUR = System.Convert.ToInt32(data);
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
				element.m_RMB_RBL = System.Convert.ToInt32(data);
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
				// The name cell is passed through getLanStr before it is stored.
				element.m_Name = CLanguage.getLanStr(data);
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
				// The icon is stored as raw cell text.
				element.m_Icon = data;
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
				// m_Double is parsed as an int like the other numeric columns, so "1" is accepted
				// and "yes" is a FormatException.
				element.m_Double = System.Convert.ToInt32(data);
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
				element.m_FirstLogo = data;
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
				// m_BaseMoney, m_Money and m_Level follow as three consecutive int columns in this
				// fixed order.
				element.m_BaseMoney = System.Convert.ToInt32(data);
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
				element.m_Money = System.Convert.ToInt32(data);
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
				element.m_Level = System.Convert.ToInt32(data);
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
				// The description is localized in the same way as the name.
				element.m_Description = CLanguage.getLanStr(data);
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
				// m_productId is kept verbatim, with no lookup or trimming.
				element.m_productId = data;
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
				// m_ItemID and m_ItemNum are separate int columns, read in that order.
				element.m_ItemID = System.Convert.ToInt32(data);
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
				element.m_ItemNum = System.Convert.ToInt32(data);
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
				// The email title and the email document after it are stored raw, with no language
				// lookup.
				element.m_EmailTitle = data;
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
				// The email document is the last column read; any columns after it are ignored.
				element.m_EmailDoc = data;
				row++;



		        // A repeated ID makes _addItem return false, and the break abandons all remaining
		        // lines. Lines already added stay.
		        if (!_addItem(element.m_ID, element))
		        {
			        break;
		        }

			}
			catch( System.FormatException ex )
			{
				// A FormatException on any field also ends the load. The log names the line, the
				// failing column's two header cells and the raw cell text.
				string szError;
				string data = TableText[line][row];
				string func = TableText[1][row];
				string change = TableText[2][row];
				szError = "error:table[Recharge]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
				UnityEngine.Debug.LogError(szError);
				szError = ex.Message;
				break;
			}
			
		}

		// An empty result is logged; nothing is thrown.
		if ( 0 == m_Data.Count )
		{
			string szError;
			szError = "error:table[Recharge size =0 error!";
			UnityEngine.Debug.LogError(szError);
		}
		
    }

    //-------------------------------
    private bool _addItem( int ID, CData_Recharge_Element element )
    {
		// On a repeated ID, the existing element wins.
		if (m_Data.ContainsKey(ID))
		{	string szError;
			szError = "error:table[Recharge]ID[" + ID + "] repeat error!";
			UnityEngine.Debug.LogError(szError);
			return false;
		}
		m_Data[ID] = element;
        return true;
    }

    public System.Collections.Generic.Dictionary<int,CData_Recharge_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// An unknown ID returns a new element that is not stored and whose GetError() is true.
    /// </summary>
    public CData_Recharge_Element GetValue_ByID(int ID)
    {
		if (m_Data.ContainsKey(ID))
		{	return m_Data[ID];
		}
        CData_Recharge_Element element = new CData_Recharge_Element();
        return element;
    }
	
	

    /// <summary>
    /// Reads until Position reaches Size and does not clear m_Data.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_Recharge_Element element = new CData_Recharge_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            // Duplicates are logged and skipped here, and reading continues.
            _addItem(element.m_ID, element);
        }
    }

    /// <summary>
    /// Writes elements in dictionary order with no count. IDs are recovered from each element's
    /// m_ID when read.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (ItemObject mItemObject in m_Data)
        {
            mItemObject.Value.Serialize(ref sPack);
        }
    }
}

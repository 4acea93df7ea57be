/*
 * Loads the PvP rank reward table into a two-level lookup, keyed first by m_PackType and then by
 * m_PackId, and writes it back out in binary form. Init clears the table and requests the asset,
 * with this class's LoadData as the callback. The text LoadData parses a table with header rows
 * cell by cell, while the byte LoadData reads packed elements until the packet is used up. Both
 * paths insert through _addItem, which refuses a repeated key pair. Lookups return new empty
 * objects on a miss instead of null, and Serialize writes every stored element so that the byte
 * LoadData can read them back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using ItemObject = System.Collections.Generic.KeyValuePair<int, CData_PvpRankReward_Element>;
using ListObject = System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.Dictionary<int, CData_PvpRankReward_Element>>;

public class CData_PvpRankReward : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call; Init binds its loader callback to this same object.
    /// </summary>
    static	CData_PvpRankReward m_Instance;

    /// <summary>
    /// Outer key is m_PackType and inner key is m_PackId. GetAll and GetValue_ByPackType hand out
    /// these same dictionaries, so a caller's changes alter the table itself.
    /// </summary>
    System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, CData_PvpRankReward_Element>> m_Data = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, CData_PvpRankReward_Element>>();
    
    /// <summary>
    /// Creates the instance on the first call; every later call returns that same object.
    /// </summary>
    public static CData_PvpRankReward GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_PvpRankReward();
        }
        return m_Instance;
    }
    //------------------------------------------
    public void Init()
    {
        // Clearing first matters because _addItem refuses existing key pairs. A reload without it
        // would log every row as a repeat, and the text loader would stop at the first one.
        m_Data.Clear();
	    // The callback is bound to GetInstance() rather than this, so parsed rows land in the
	    // shared instance. Which LoadData overload it binds is fixed by the OnReqBytesCallback
	    // delegate's parameter type.
	    ConfFact.ReqConf("PvpRankReward.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));

    }
    //------------------------------------------
    public override void LoadData( string szText )
    {

        // Rows 0 to 2 of the parsed table are headers and data starts at row 3. Row 1 and row 2
        // are compared per column to find blank columns, and both are quoted in error messages.
        string[][] TableText = SystemTextManager.GetTableArray(szText);

		for( int line = 3; line < TableText.Length; line++ )
		{
            // A line whose first cell is exactly "\n" is treated as blank and skipped without
            // creating an element.
            if (TableText[line][0].Equals("\n"))
            {
                continue;
            }
	        CData_PvpRankReward_Element element = new CData_PvpRankReward_Element();
            // Marks the element as loaded. A lookup that misses returns a new element on which
            // this call was never made.
            element.SetError(false);
	        // Despite its name, row is the column index. It advances once per field, and the catch
	        // block reads it to report the failing column.
	        int row = 0;
			try
			{
                string FuncData = TableText[1][row];
                string TypeData = TableText[2][row];
                // A column whose two header cells are both empty is skipped, but only one such
                // column per field. For example, if column 0 is blank, m_PackType is read from
                // column 1 and every later field shifts right by one.
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                // If the skip ran past the last header column, the line is abandoned: continue
                // moves to the next line and the partly filled element is dropped.
                if (row >= TableText[1].Length)
                {
                    continue;
                }
                string data = TableText[line][row];
                // Newlines are stripped only from this first cell before conversion; later cells
                // are used as they stand.
                data = data.Replace("\n", string.Empty);
                
				// Convert.ToInt32 raises FormatException on text such as "12a", which the catch
				// below handles. A number outside the int range raises OverflowException instead,
				// which that catch does not handle.
				element.m_PackType = System.Convert.ToInt32(data);
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				element.m_PackId = System.Convert.ToInt32(data);
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				// The show name, and later the email title and email document, are stored as raw
				// cell text; this loader applies no language lookup to them.
				element.m_ShowName = data;
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				element.m_icon = data;
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				// The three item slots each pair an int ID with a float count, read in the order
				// 1, 2, 3. Moving a table column breaks that pairing.
				element.m_ItemID1 = System.Convert.ToInt32(data);
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				// Parsing with the invariant culture makes "1.5" read as one and a half on every
				// device locale, while "1,5" fails with FormatException.
				element.m_ItemNums1 = float.Parse(data, CultureInfo.InvariantCulture);
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				element.m_ItemID2 = System.Convert.ToInt32(data);
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				element.m_ItemNums2 = float.Parse(data, CultureInfo.InvariantCulture);
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				element.m_ItemID3 = System.Convert.ToInt32(data);
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				element.m_ItemNums3 = float.Parse(data, CultureInfo.InvariantCulture);
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				// The diamond, coin and battle rewards are floats, parsed with the same invariant
				// culture.
				element.m_DiamondReward = float.Parse(data, CultureInfo.InvariantCulture);
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				element.m_CoinReward = float.Parse(data, CultureInfo.InvariantCulture);
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				element.m_BattleReward = float.Parse(data, CultureInfo.InvariantCulture);
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				element.m_EmailTitle = data;
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				element.m_EmailDoc = data;
				row++;


                FuncData = TableText[1][row];
                TypeData = TableText[2][row];
                if (FuncData == String.Empty && TypeData == String.Empty)
                {
                    row++;
                }

                if (row >= TableText[1].Length)
                {
                    continue;
                }
				data = TableText[line][row];
				// m_Time is the last column read; any table columns after it are ignored.
				element.m_Time = System.Convert.ToInt32(data);
				row++;



		        // A repeated key pair makes _addItem log and return false. The break then stops
		        // loading all remaining lines, and the rows already added stay in the table.
		        if (!_addItem(element.m_PackType, element.m_PackId, element))
		        {
			        break;
		        }

			}
			catch( System.FormatException ex )
			{
				// A FormatException ends the whole load, not just this line. Because row++ runs
				// only after a successful parse, row still points at the failing column. The
				// message shows that column's row 1 header, the line number, the raw cell and the
				// row 2 header.
				string szError;
				string data = TableText[line][row];
				string func = TableText[1][row];
				string change = TableText[2][row];
				szError = "error:table[PvpRankReward]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
				UnityEngine.Debug.LogError(szError);
				szError = ex.Message;
				break;
			}
			
		}

		// An empty result is only logged. The method still returns normally, so callers see an
		// empty table.
		if ( 0 == m_Data.Count )
		{
			string szError;
			szError = "error:table[PvpRankReward size =0 error!";
			UnityEngine.Debug.LogError(szError);
		}
		
    }

    //-------------------------------
    private bool _addItem( int PackType, int PackId, CData_PvpRankReward_Element element )
    {
		// The inner dictionary for a PackType is created the first time that type appears. On a
		// repeated pair, the first element stays and the new one is discarded.
		if (m_Data.ContainsKey(PackType))
		{	System.Collections.Generic.Dictionary<int, CData_PvpRankReward_Element> mData = m_Data[PackType];
			if (mData.ContainsKey(PackId))
			{	string szError;
				szError = "error:table[PvpRankReward]PackType[" + PackType + "]PackId[" + PackId + "] repeat error!";
				UnityEngine.Debug.LogError(szError);
				return false;
			}
		}
		else
		{	m_Data[PackType] = new System.Collections.Generic.Dictionary<int, CData_PvpRankReward_Element>();
		}
		m_Data[PackType][PackId] = element;
        return true;
    }

    /// <summary>
    /// Returns the live table, not a copy.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, CData_PvpRankReward_Element>> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// On a miss at either level, the result is a newly constructed element that is not stored. It
    /// is never null, so callers cannot test for a missing entry by comparing with null.
    /// </summary>
    public CData_PvpRankReward_Element GetValue_ByPackTypeAndPackId(int PackType, int PackId)
    {
		if (m_Data.ContainsKey(PackType))
		{	System.Collections.Generic.Dictionary<int, CData_PvpRankReward_Element> mData = m_Data[PackType];
			if (mData.ContainsKey(PackId))
			{	return mData[PackId];
			}
		}
        CData_PvpRankReward_Element element = new CData_PvpRankReward_Element();
        return element;
    }

    /// <summary>
    /// On a hit, the stored inner dictionary itself is returned. On a miss, a new empty dictionary
    /// is returned that is not added to the table, so adding to it changes nothing.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, CData_PvpRankReward_Element> GetValue_ByPackType(int PackType)
    {
		if (m_Data.ContainsKey(PackType))
		{	return m_Data[PackType];
		}
        System.Collections.Generic.Dictionary<int, CData_PvpRankReward_Element> getlist = new System.Collections.Generic.Dictionary<int, CData_PvpRankReward_Element>();
        return getlist;
    }
	
	

    /// <summary>
    /// Reads elements back to back until Position reaches Size. Each UnSerialize must consume
    /// exactly the bytes that Serialize wrote for one element, or every later element is misread.
    /// This method does not clear m_Data; that is left to Init.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_PvpRankReward_Element element = new CData_PvpRankReward_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            // The result of _addItem is ignored here. A repeated key pair is logged and skipped
            // while reading continues, whereas the text loader stops at one.
            _addItem(element.m_PackType, element.m_PackId, element);
        }
    }

    /// <summary>
    /// Writes elements in dictionary enumeration order, outer then inner, with no count and no
    /// keys. On reading, the keys are recovered from each element's own m_PackType and m_PackId.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (ListObject mListObject in m_Data)
        {
            foreach (ItemObject mItemObject in mListObject.Value)
            {
                mItemObject.Value.Serialize(ref sPack);
            }
        }
    }
}

/*
 * Maps pairs of m_ID and m_RechargeID to a CData_RechargeConduit_Element, whose only other data is
 * a product id string. The two-level dictionary lets one m_ID hold several entries with different
 * m_RechargeID values, while _addItem rejects a repeated pair. Init clears the table and requests
 * the asset, either LoadData fills it through _addItem, and Serialize writes every element for the
 * byte loader to read back. A lookup that misses returns a new object instead of null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ItemObject = System.Collections.Generic.KeyValuePair<int, CData_RechargeConduit_Element>;
using ListObject = System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.Dictionary<int, CData_RechargeConduit_Element>>;

public class CData_RechargeConduit_Element
{
	public int m_ID;
	public int m_RechargeID;
	public string m_productId;

    /// <summary>
    /// Starts true; the loaders clear it, so an element from a failed lookup still reports an
    /// error.
    /// </summary>
    public bool m_bError = true;

	public CData_RechargeConduit_Element()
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
	/// Reads three fields in the same order Serialize writes them. m_productId is not localized.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
				m_ID = sPack.GetInt();
				m_RechargeID = sPack.GetInt();
				m_productId=sPack.GetString();
	}

    public void Serialize(ref Packet sPack)
    {
				sPack.PutInt( m_ID );
				sPack.PutInt( m_RechargeID );
				sPack.PutStringNoZeroEnd( m_productId );
    }

}

public class CData_RechargeConduit : CData_VirBase
{
    static	CData_RechargeConduit m_Instance;

    /// <summary>
    /// The outer key is m_ID and the inner key is m_RechargeID.
    /// </summary>
    System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, CData_RechargeConduit_Element>> m_Data = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, CData_RechargeConduit_Element>>();
    
    public static CData_RechargeConduit GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_RechargeConduit();
        }
        return m_Instance;
    }
    //------------------------------------------
    public void Init()
    {
        m_Data.Clear();
	    // Clears the table, then requests the asset with the singleton's LoadData as the callback.
	    ConfFact.ReqConf("RechargeConduit.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));

    }
    //------------------------------------------
    public override void LoadData( string szText )
    {

        string[][] TableText = SystemTextManager.GetTableArray(szText);

		// Data lines start at row 3; rows 1 and 2 are the header rows checked for blank columns.
		for( int line = 3; line < TableText.Length; line++ )
		{
            if (TableText[line][0].Equals("\n"))
            {
                continue;
            }
	        CData_RechargeConduit_Element element = new CData_RechargeConduit_Element();
            element.SetError(false);
	        int row = 0;
			try
			{
                string FuncData = TableText[1][row];
                string TypeData = TableText[2][row];
                // A single column with both header cells empty is skipped, so for example a blank
                // column 1 makes m_RechargeID read column 2.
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
				// m_RechargeID is parsed as an int and becomes the inner dictionary key.
				element.m_RechargeID = System.Convert.ToInt32(data);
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
				// The product id is the last column read and is stored raw.
				element.m_productId = data;
				row++;



		        // A repeated ID and RechargeID pair stops loading the remaining lines.
		        if (!_addItem(element.m_ID, element.m_RechargeID, element))
		        {
			        break;
		        }

			}
			catch( System.FormatException ex )
			{
				// A FormatException ends the load; row still names the failing column, since it
				// advances only after a successful parse.
				string szError;
				string data = TableText[line][row];
				string func = TableText[1][row];
				string change = TableText[2][row];
				szError = "error:table[RechargeConduit]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
				UnityEngine.Debug.LogError(szError);
				szError = ex.Message;
				break;
			}
			
		}

		if ( 0 == m_Data.Count )
		{
			string szError;
			szError = "error:table[RechargeConduit size =0 error!";
			UnityEngine.Debug.LogError(szError);
		}
		
    }

    //-------------------------------
    private bool _addItem( int ID, int RechargeID, CData_RechargeConduit_Element element )
    {
		// The inner dictionary for an ID is created the first time that ID appears. On a repeated
		// pair, the first element stays.
		if (m_Data.ContainsKey(ID))
		{	System.Collections.Generic.Dictionary<int, CData_RechargeConduit_Element> mData = m_Data[ID];
			if (mData.ContainsKey(RechargeID))
			{	string szError;
				szError = "error:table[RechargeConduit]ID[" + ID + "]RechargeID[" + RechargeID + "] repeat error!";
				UnityEngine.Debug.LogError(szError);
				return false;
			}
		}
		else
		{	m_Data[ID] = new System.Collections.Generic.Dictionary<int, CData_RechargeConduit_Element>();
		}
		m_Data[ID][RechargeID] = element;
        return true;
    }

    public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, CData_RechargeConduit_Element>> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A miss at either level returns a new, unstored element.
    /// </summary>
    public CData_RechargeConduit_Element GetValue_ByIDAndRechargeID(int ID, int RechargeID)
    {
		if (m_Data.ContainsKey(ID))
		{	System.Collections.Generic.Dictionary<int, CData_RechargeConduit_Element> mData = m_Data[ID];
			if (mData.ContainsKey(RechargeID))
			{	return mData[RechargeID];
			}
		}
        CData_RechargeConduit_Element element = new CData_RechargeConduit_Element();
        return element;
    }

    /// <summary>
    /// On a hit, returns the live inner dictionary. On a miss, returns an empty dictionary that is
    /// not added to the table.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, CData_RechargeConduit_Element> GetValue_ByID(int ID)
    {
		if (m_Data.ContainsKey(ID))
		{	return m_Data[ID];
		}
        System.Collections.Generic.Dictionary<int, CData_RechargeConduit_Element> getlist = new System.Collections.Generic.Dictionary<int, CData_RechargeConduit_Element>();
        return getlist;
    }
	
	

    /// <summary>
    /// Reads until Position reaches Size. Repeated pairs are logged and skipped, and reading
    /// continues.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_RechargeConduit_Element element = new CData_RechargeConduit_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            _addItem(element.m_ID, element.m_RechargeID, element);
        }
    }

    /// <summary>
    /// Writes elements outer then inner, in dictionary order, with no keys or counts; the keys are
    /// rebuilt from each element's fields when read.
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

/*
 * Loads the readme table, one CData_Readme_Element per unique m_ID, from either a text table or
 * packed bytes, and serializes it back. The element class reads and writes its four fields in one
 * fixed order. CData_Readme owns a singleton dictionary filled through _addItem, which refuses a
 * repeated ID. A lookup for an absent ID returns a new element whose error flag is still true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ItemObject = System.Collections.Generic.KeyValuePair<int, CData_Readme_Element>;               //key:ID
using ListObject = System.Collections.Generic.KeyValuePair<int, CData_Readme_Element>;

public class CData_Readme_Element
{
	public int m_ID;
	public float[]  m_CreatePos;
	public string m_ReadmeTitle;
	public string m_ReadmeContent;

    /// <summary>
    /// Starts true, so an element that was never loaded reports an error. Both loaders call
    /// SetError(false) before filling an element.
    /// </summary>
    public bool m_bError = true;

	public CData_Readme_Element()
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
	/// The field order here must match Serialize exactly, since the packet carries no field names.
	/// Title and content pass through CLanguage.getLanStr right after reading, so the fields hold
	/// its result rather than the packed text.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
				m_ID = sPack.GetInt();
				m_CreatePos=sPack.GetFloatAry1();
				m_ReadmeTitle=sPack.GetString();
				
                m_ReadmeTitle = CLanguage.getLanStr(m_ReadmeTitle);
				m_ReadmeContent=sPack.GetString();
				
                m_ReadmeContent = CLanguage.getLanStr(m_ReadmeContent);
	}

    /// <summary>
    /// Writes the current field values; for title and content these are the results of getLanStr.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
				sPack.PutInt( m_ID );
				sPack.PutFloatAry1( m_CreatePos );
				sPack.PutStringNoZeroEnd( m_ReadmeTitle );
				sPack.PutStringNoZeroEnd( m_ReadmeContent );
    }

}

public class CData_Readme : CData_VirBase
{
    static	CData_Readme m_Instance;

    /// <summary>
    /// Keyed by m_ID; GetAll exposes this same dictionary.
    /// </summary>
    System.Collections.Generic.Dictionary<int,CData_Readme_Element> m_Data = new System.Collections.Generic.Dictionary<int,CData_Readme_Element>();
    
    public static CData_Readme GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Readme();
        }
        return m_Instance;
    }
    //------------------------------------------
    public void Init()
    {
        m_Data.Clear();
	    // Clearing before the request keeps a reload from tripping the repeated-ID check in
	    // _addItem. The callback goes to the singleton's LoadData.
	    ConfFact.ReqConf("Readme.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));

    }
    //------------------------------------------
    public override void LoadData( string szText )
    {

        string[][] TableText = SystemTextManager.GetTableArray(szText);

		// Rows 0 to 2 are headers and data starts at row 3. As in the other loaders, a single
		// column with both header cells empty is skipped, shifting later fields right by one.
		for( int line = 3; line < TableText.Length; line++ )
		{
            if (TableText[line][0].Equals("\n"))
            {
                continue;
            }
	        CData_Readme_Element element = new CData_Readme_Element();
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
				// The position cell holds several numbers separated by ';'. They are split apart
				// and converted into the float array m_CreatePos.
				element.m_CreatePos = SystemOperation.StringToFloatArr( SystemTextManager.OnGetStringArray(data,';') );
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
				// Text cells are localized here too, so both loaders leave title and content in
				// the same form.
				element.m_ReadmeTitle = CLanguage.getLanStr(data);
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
				element.m_ReadmeContent = CLanguage.getLanStr(data);
				row++;



		        // A repeated ID stops the whole load at this line; earlier lines stay loaded.
		        if (!_addItem(element.m_ID, element))
		        {
			        break;
		        }

			}
			catch( System.FormatException ex )
			{
				// Only FormatException is caught, and it ends the load. row names the column whose
				// parse failed, because it is incremented only after a success.
				string szError;
				string data = TableText[line][row];
				string func = TableText[1][row];
				string change = TableText[2][row];
				szError = "error:table[Readme]row[" + func + "] line[" + line + "] data[" + data + "] change[" + change + "]error!";
				UnityEngine.Debug.LogError(szError);
				szError = ex.Message;
				break;
			}
			
		}

		// An empty table is logged but not treated as fatal.
		if ( 0 == m_Data.Count )
		{
			string szError;
			szError = "error:table[Readme size =0 error!";
			UnityEngine.Debug.LogError(szError);
		}
		
    }

    //-------------------------------
    private bool _addItem( int ID, CData_Readme_Element element )
    {
		// On a repeated ID, the first element is kept and the new one is dropped.
		if (m_Data.ContainsKey(ID))
		{	string szError;
			szError = "error:table[Readme]ID[" + ID + "] repeat error!";
			UnityEngine.Debug.LogError(szError);
			return false;
		}
		m_Data[ID] = element;
        return true;
    }

    public System.Collections.Generic.Dictionary<int,CData_Readme_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A missing ID yields a new, unstored element whose m_bError is still true.
    /// </summary>
    public CData_Readme_Element GetValue_ByID(int ID)
    {
		if (m_Data.ContainsKey(ID))
		{	return m_Data[ID];
		}
        CData_Readme_Element element = new CData_Readme_Element();
        return element;
    }
	
	

    /// <summary>
    /// Reads until Position reaches Size. Repeated IDs are logged and skipped rather than ending
    /// the read, and m_Data is not cleared here.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_Readme_Element element = new CData_Readme_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            _addItem(element.m_ID, element);
        }
    }

    /// <summary>
    /// Writes elements in dictionary order with no count or separator. Reading them back depends on
    /// each element consuming exactly its own fields.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (ItemObject mItemObject in m_Data)
        {
            mItemObject.Value.Serialize(ref sPack);
        }
    }
}

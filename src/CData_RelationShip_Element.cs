/*
 * Holds one relationship record and mirrors its three attribute type and value pairs into
 * m_EnumAttr, so that code can read them by emAttr index as well as by field name. UnSerialize
 * fills each named field and its array slot together, while Serialize writes only the named
 * fields.
 */
using System.Collections.Generic;
using UnityEngine;
using ItemObject = System.Collections.Generic.KeyValuePair<int, CData_RelationShip_Element>;               //key:RelationID
using ListObject = System.Collections.Generic.KeyValuePair<int, CData_RelationShip_Element>;

public class CData_RelationShip_Element
{
	public int m_RelationID;
	public int m_RelationLv;
	public int m_RelationMaster;
	public string m_RelationName;
	public string m_RelationInfo;
	public int[] m_RelationHero;
	public int m_attrtype1;
	public int m_val1;
	public int m_attrtype2;
	public int m_val2;
	public int m_attrtype3;
	public int m_val3;

    public bool m_bError = true;
    /// <summary>
    /// Six slots, one per emAttr value below emAttr_Max, in the order type1, val1, type2, val2,
    /// type3, val3.
    /// </summary>
    public int[] m_EnumAttr = new int[6];
	public CData_RelationShip_Element()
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
	public enum emAttr
	{
		EA_attrtype1 = 0,
		EA_val1 = 1,
		EA_attrtype2 = 2,
		EA_val2 = 3,
		EA_attrtype3 = 4,
		EA_val3 = 5,
		emAttr_Max   = 6,
	}
	
    /// <summary>
    /// nType is used directly as the index, so a value outside 0 to 5 throws
    /// IndexOutOfRangeException. Setting a slot here does not update the matching named field.
    /// </summary>
    public void AddEnumAttr ( int nType,  int nValue )
    {
	    m_EnumAttr[nType] = nValue;
    }

    public int GetEnumAttr ( int nType)
    {
	    return m_EnumAttr[nType] ;
    }

	public void UnSerialize(Packet sPack)
	{
				m_RelationID = sPack.GetInt();
				m_RelationLv = sPack.GetInt();
				m_RelationMaster = sPack.GetInt();
				m_RelationName=sPack.GetString();
				
                m_RelationName = CLanguage.getLanStr(m_RelationName);
				m_RelationInfo=sPack.GetString();
				
                m_RelationInfo = CLanguage.getLanStr(m_RelationInfo);
				// The hero list is an int array, read at the same position where Serialize writes
				// it.
				m_RelationHero=sPack.GetIntAry1();
				m_attrtype1 = sPack.GetInt();
				AddEnumAttr ((int)emAttr.EA_attrtype1, m_attrtype1);
				m_val1 = sPack.GetInt();
				AddEnumAttr ((int)emAttr.EA_val1, m_val1);
				m_attrtype2 = sPack.GetInt();
				AddEnumAttr ((int)emAttr.EA_attrtype2, m_attrtype2);
				m_val2 = sPack.GetInt();
				AddEnumAttr ((int)emAttr.EA_val2, m_val2);
				m_attrtype3 = sPack.GetInt();
				AddEnumAttr ((int)emAttr.EA_attrtype3, m_attrtype3);
				m_val3 = sPack.GetInt();
				AddEnumAttr ((int)emAttr.EA_val3, m_val3);
	}

    /// <summary>
    /// Writes the named fields only, so a value changed only through AddEnumAttr is not written.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
				sPack.PutInt( m_RelationID );
				sPack.PutInt( m_RelationLv );
				sPack.PutInt( m_RelationMaster );
				sPack.PutStringNoZeroEnd( m_RelationName );
				sPack.PutStringNoZeroEnd( m_RelationInfo );
				sPack.PutIntAry1( m_RelationHero );
				sPack.PutInt( m_attrtype1 );
				sPack.PutInt( m_val1 );
				sPack.PutInt( m_attrtype2 );
				sPack.PutInt( m_val2 );
				sPack.PutInt( m_attrtype3 );
				sPack.PutInt( m_val3 );
    }

}

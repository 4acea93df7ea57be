/*
 * Defines message bodies for the program's packet protocol. Each type is a Wrapper subclass whose
 * Serialize writes its public fields into a Packet, whose UnSerialize reads them back, or both. In
 * most types one of the two methods is left empty, so each type effectively has a single
 * direction. Reads and writes happen one field at a time in declaration order, and that sequence
 * and each field's width make up the wire layout, so reordering statements or changing a field
 * type shifts every later value. Repeated data either comes as a byte or ushort count followed by
 * nested Wrapper entries, or as a fixed number of entries with no count. Nested enums name the
 * numeric codes carried in the plain integer fields.
 */
using System.Collections.Generic;

//数值行动
public class S2CMsgActivity : Wrapper
{
    /// <summary>
    /// Together with the next two fields, this is read as a raw ushort with no cast to the enums
    /// below, so a code missing from them is kept unchanged rather than rejected.
    /// </summary>
    public ushort m_usType;
    public ushort m_usPos;
    public ushort m_usResultID;

    /// <summary>
    /// Values run 1 through 11 and then jump to 101 through 107, so any table sized or indexed by
    /// these values must allow for the unnamed gap from 12 to 100.
    /// </summary>
    public enum ActType
    {
        AT_cash = 1,
        AT_smc = 2,
        AT_bmc = 3,
        AT_firstcash = 4,
        AT_vippack = 5,
        AT_foundation = 6,
        AT_cashcount = 7,

        AT_daycash = 8,
        AT_dayconsume = 9,
        AT_dayfatigue = 10,
        AT_vipweek = 11,

        AT_sevenday1 = 101,
        AT_sevenday2 = 102,
        AT_sevenday3 = 103,
        AT_sevenday4 = 104,
        AT_sevenday5 = 105,
        AT_sevenday6 = 106,
        AT_sevenday7 = 107,
    };

    /// <summary>
    /// The first two members use the AR_ prefix and the rest use ACT_RES_, but all form one
    /// unbroken sequence from 0 to 12.
    /// </summary>
    public enum ActRes
    {
        AR_Sucess = 0,        // 成功
        AR_Failed = 1,        // 失败
        ACT_RES_NOCHANCE = 2,        //一次而已
        ACT_RES_NOMONTHCARD = 3,        //没有月卡
        ACT_RES_NORECHARGED = 4,        //这一天未充值
        ACT_RES_NOVIPLVL = 5,        //Vip还不够
        ACT_RES_WRONGTIME = 6,        //时间不对
        ACT_RES_NOCASH = 7,        //玩家身上点券不够
        ACT_RES_NOACCLVL = 8,        //玩家等级还不够
        ACT_RES_NOGOLD = 9,        //玩家金币不够
        ACT_RES_NOECTYPE = 10,        //副本没通关
        ACT_RES_NORIGHT = 11,        //还没预定VIP礼包
        ACT_RES_NOCONDITION = 12,        //达成条件还不够       
    };

    /// <summary>
    /// The Start and End members bound blocks of consecutive indexes: 1 to 15, 17 to 24 and 25 to
    /// 36. Counting both ends, these hold 15, 8 and 12 values, and 0 and 16 sit outside the blocks
    /// as single entries.
    /// </summary>
    public enum ActForever
    {
        AR_FirstCash = 0,	//首充
        AR_VIP_PackStart = 1,//VIP1礼包从1开始
        AF_VIP_PackEnd = 15,//(VIP15礼包，最后一个礼包5位为全局最大VIP等级)
        AF_FoundAction = 16, //开服基金
        AF_FoundAction_PackStart = 17,  //奖励
        AF_FoundAction_PackEnd = 24,        //开服基金奖励最大16-9
        AF_CashCount_Start = 25,
        AF_CashCount_End = 36,
    };

    public enum ActWeek
    {
        WEEK_VIP = 0,
    };

    /// <summary>
    /// Members are not consecutive: 0, 1 and 2 are followed by 8 and 13. The values 3 to 7 and 9 to
    /// 12 have no name here.
    /// </summary>
    public enum ActDay
    {
        DAY_SMC = 0,
        DAY_BMC = 1,
        DAY_CASH = 2,
        DAY_CONSUME = 8,
        DAY_FATIGUE = 13,
    };

    public S2CMsgActivity()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// All three fields are ushorts, so swapping two reads would compile and run but assign the
    /// values to the wrong fields. The order here is type, then position, then result.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_usType = pack.GetUShort();
        m_usPos = pack.GetUShort();
        m_usResultID = pack.GetUShort();
    }
}

public class CSMsgRequestVerifySign:Wrapper
{
    public byte[] m_szSign;

	public CSMsgRequestVerifySign()
	{
	}


	public override void Serialize(Packet pack)
	{
		// The constructor leaves m_szSign null, and whatever array has been set before this call
		// is handed directly to PutBytes with no length prefix written here.
		pack.PutBytes(m_szSign);
	}

    public override void UnSerialize(Packet pack)
    {

    }
}

public class CSMsgResponseVerifySign:Wrapper
{
    public ushort m_usResultID;

    /// <summary>
    /// These codes are compared against m_usResultID, which is a ushort; the enum itself uses the
    /// default int base.
    /// </summary>
    public enum RetType
    {
        eCR_Success=0,
        eCR_Error=1,
    };

    public CSMsgResponseVerifySign()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
    }
};

public class CSMsgNotifySign : Wrapper
{
    public string m_szSign;
    public uint m_uiTimeOut;
    public uint m_uiValidTime;


    public CSMsgNotifySign()
    {
    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // The sign is read with an explicit length argument of 33, unlike CrusadeRankData, which
        // calls GetString with no argument. The two string layouts therefore differ, and this one
        // must match the sender's fixed length.
        m_szSign = pack.GetString(33);
        // The two uints follow the fixed-length string, so they are only aligned if exactly the
        // expected span was consumed for the sign.
        m_uiTimeOut = pack.GetUInt();
        m_uiValidTime = pack.GetUInt();
    }
};

public class C2SMsgReqCardVerify : Wrapper
{
    public byte[] m_szCardNumber;

    public C2SMsgReqCardVerify()
    {
    }

    public override void Serialize(Packet pack)
    {
        // Like the sign request above, the raw array goes out unchanged and with no count written
        // by this method.
        pack.PutBytes(m_szCardNumber);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

public class S2CMsgResCardVerify : Wrapper
{
    public byte ucResult;
    public uint m_uiID;

    /// <summary>
    /// ucResult is a single byte, and the values 0 to 4 fit in it. The codes line up with the byte
    /// read first in UnSerialize.
    /// </summary>
    public enum RetType
    {
        eCR_Success = 0,            // 成功
        eCR_Error = 1,              // 失败
        eCR_NeedWait=2,             //太频繁，请等30秒
        eCR_Have=3,                 //序列号被使用过了
        eCR_Invalid=4,              //序列号非法
    };

    public S2CMsgResCardVerify()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The result byte comes before the uint ID; reading the ID first would split the four-byte
        // value across the wrong positions.
        ucResult = pack.GetByte();
        m_uiID = pack.GetUInt();
    }
};

public class C2SMsgGetGoldFlag : Wrapper
{
    public C2SMsgGetGoldFlag()
    {
    }

    /// <summary>
    /// Serialize writes nothing, so the request carries no body.
    /// </summary>
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

public class S2CMsgGetGoldFlag : Wrapper
{
    public uint m_uiGoldFlag;
    public uint m_uiSMCTime;
    public uint m_uiBMCTime;

    public S2CMsgGetGoldFlag()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Three uints are read in order: flag, then SMC time, then BMC time.
        m_uiGoldFlag = pack.GetUInt();
        m_uiSMCTime = pack.GetUInt();
        m_uiBMCTime = pack.GetUInt();
    }
};

public class C2SMsgReceiveTaskActivityAward_Req : Wrapper
{
    public byte m_ucAwardID;

    public C2SMsgReceiveTaskActivityAward_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        // A single byte is written, so award IDs above 255 cannot be represented.
        pack.PutByte(m_ucAwardID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

public class S2CMsgReceiveTaskActivityAward_Ret : Wrapper
{
    public byte m_ucAwardID;

    public S2CMsgReceiveTaskActivityAward_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucAwardID = pack.GetByte();
    }
};

public class C2SMsgOneKeyEquip_Req : Wrapper
{
    public byte m_HeroID;

    public C2SMsgOneKeyEquip_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        // Hero IDs are one byte wide here and in the matching reply at 316.
        pack.PutByte(m_HeroID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

public class S2CMsgOneKeyEquip_Ret : Wrapper
{
    public byte m_HeroID;

    public S2CMsgOneKeyEquip_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_HeroID = pack.GetByte();
    }
};

class C2SMsgReceiveStarAward_Req : Wrapper
{
    public uint m_ucIndex;

    public C2SMsgReceiveStarAward_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        // The index is written at uint width through PutUInt.
        pack.PutUInt(m_ucIndex);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

class S2CMsgReceiveStarAward_Ret : Wrapper
{
    public byte m_ucRet;
    public byte m_ucIndex;

    public S2CMsgReceiveStarAward_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The result byte is read before the index byte.
        m_ucRet = pack.GetByte();
        m_ucIndex = pack.GetByte();
    }
};

class C2SMsgAddLordExp_Req : Wrapper
{
    public byte m_ucUseCount;

    public C2SMsgAddLordExp_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        // The use count is a byte, so a single request covers at most 255 uses.
        pack.PutByte(m_ucUseCount);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

public class S2CMsgAddLordExp_Ret : Wrapper
{   
    public byte m_ucUseCount;   
    public uint m_uiAddExp;
    public byte m_ucDoubleCount;

    public S2CMsgAddLordExp_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        // The layout is byte, uint, byte: the use count, the added experience, then the double
        // count.
        m_ucUseCount = pack.GetByte();
        m_uiAddExp = pack.GetUInt();
        m_ucDoubleCount = pack.GetByte();
    }
};


class C2SMsgUpFashionLevel_Req : Wrapper
{
    public C2SMsgUpFashionLevel_Req()
    {
    }

    /// <summary>
    /// Both directions of this message have empty bodies, as does its pair below.
    /// </summary>
    public override void Serialize(Packet pack)
    {
       
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

class S2CMsgUpFashionLevel_Ret : Wrapper
{
    public S2CMsgUpFashionLevel_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {

    }
};

class C2SMsgUpAureLevel_Req : Wrapper
{
    public byte m_ucAureType;

    public C2SMsgUpAureLevel_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        // A single byte selects the aura type. The reply echoes it back, followed by the new level
        // byte.
        pack.PutByte(m_ucAureType);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

public class S2CMsgUpAureLevel_Ret : Wrapper
{
    public byte m_ucAureType;
    public byte m_ucAureLevel;

    public S2CMsgUpAureLevel_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucAureType = pack.GetByte();
        m_ucAureLevel = pack.GetByte();
    }
};

class C2SMsgCallFashion_Req : Wrapper
{
    public byte m_ucFashionID;

    public C2SMsgCallFashion_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucFashionID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};


public class S2CMsgCallFashion_Ret : Wrapper
{
    public byte m_ucFashionID;
    public uint m_uiFashionFlag;

    public S2CMsgCallFashion_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // The fashion ID byte is read before the uint flag.
        m_ucFashionID = pack.GetByte();
        m_uiFashionFlag = pack.GetUInt();
    }
};

class C2SMsgChangeFashion_Req : Wrapper
{
    public byte m_ucFashionID;

    public C2SMsgChangeFashion_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        // The layout is the same as the call request above: one byte for the fashion ID.
        pack.PutByte(m_ucFashionID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

public class S2CMsgChangeFashion_Ret : Wrapper
{
    public byte m_ucFashionID;

    public S2CMsgChangeFashion_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucFashionID = pack.GetByte();
    }
};

//通知spci被踢下线
public class CSMsgNotifyServerKick : Wrapper
{
    public ushort m_usReasonID;

    /// <summary>
    /// The codes start at 1, so a reason of 0 read into m_usReasonID has no named member.
    /// </summary>
    public enum enRes
	{
		eSKT_ReLogin = 1, // 异地登录
		eSKT_Cheat = 2,  //作弊
        eSKT_CCOffLine=3,//CC下线
        eSKT_GMKick=4,  //GM操作踢人
	}

    public CSMsgNotifyServerKick()
    {
    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_usReasonID = pack.GetUShort();
    }
}

class S2CMsgReceiveFatigue_Ret : Wrapper
{
    /// <summary>
    /// This nested ActRes is a separate type from S2CMsgActivity.ActRes. It shares the first two
    /// names and values but has only those two members.
    /// </summary>
    public enum ActRes    
	{
		AR_Sucess = 0,        // 成功		
		AR_Failed = 1,        // 失败		
	};

    public byte m_ucRet;
    public byte m_ucID;
    public byte m_ucAddNum;

    public S2CMsgReceiveFatigue_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // Three bytes are read in order: result, receive ID, then the added amount.
        m_ucRet = pack.GetByte();
        m_ucID = pack.GetByte();
        m_ucAddNum = pack.GetByte();
    }
};

class C2SMsgReceiveFatigue_Req : Wrapper
{
    /// <summary>
    /// The IDs start at 1, so the default value 0 of m_ucID matches none of them.
    /// </summary>
    public enum ReceiveType
    {
        Receive_ID_Moon = 1,
        Receive_ID_Night = 2,
        Receive_ID_Moon_Replace = 3,
        Receive_ID_Supper = 4,
    };
    public byte m_ucID;

    public C2SMsgReceiveFatigue_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

class S2CMsgNtfAwardBegin : Wrapper
{    
	public byte m_ucReason;

	public S2CMsgNtfAwardBegin()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		// The begin notice carries only a reason byte. The end notice below carries the same byte
		// followed by a signed int gold value.
		m_ucReason = pack.GetByte();
	}
};

class S2CMsgNtfAwardEnd : Wrapper
{
	public byte m_ucReason;
    public int m_iGold;
	public S2CMsgNtfAwardEnd()
	{
	}

	public override void Serialize(Packet pack)
	{
	}	

	public override void UnSerialize(Packet pack)
	{ 
		m_ucReason = pack.GetByte();
        // The gold value is read with GetInt, so it is a signed value, unlike most counts in this
        // file.
        m_iGold = pack.GetInt();
	}
};

class CSMsgRequestGetHoliday : Wrapper
{
	public CSMsgRequestGetHoliday()
	{
	}

	public override void Serialize(Packet pack)
	{
		
	}

	public override void UnSerialize(Packet pack)
	{

	}
};

class CSMsgResponseGetHoliday : Wrapper
{
	public byte m_ucResult;
	public int m_iHolidayMoney1;
	public int m_iHolidayMoney2;
	public byte m_ucHolidayFlag1;
	public uint m_uiHolidayFlag2;
	public uint m_uiHolidayFlag3;
	public uint m_uiHolidayCash;
	public ushort m_usCashFlag;

	public CSMsgResponseGetHoliday()
	{
	}

	public override void Serialize(Packet pack)
	{

	}

	public override void UnSerialize(Packet pack)
	{
		// The eight fields are read in declaration order with mixed widths: byte, int, int, byte,
		// uint, uint, uint, ushort. Inserting or dropping any read misaligns everything after it.
		m_ucResult = pack.GetByte();
        m_iHolidayMoney1 = pack.GetInt();
		m_iHolidayMoney2 = pack.GetInt();
		m_ucHolidayFlag1 = pack.GetByte();
		m_uiHolidayFlag2 = pack.GetUInt();
		m_uiHolidayFlag3 = pack.GetUInt();
		m_uiHolidayCash = pack.GetUInt();
		m_usCashFlag = pack.GetUShort();
	}
};

class CSMsgRequestGetHolidayReward : Wrapper
{
	/// <summary>
	/// ucType below carries one of these values, 0 to 2, as a raw byte. ucIndex is sent alongside
	/// it as a second byte.
	/// </summary>
	public enum enHolidayType
	{
		eHIT_EveryDay	= 0,
		eHIT_SingleCash = 1,
		eHIT_TotalCash  = 2,
	};

	public byte ucType;
	public byte ucIndex;

	public CSMsgRequestGetHolidayReward()
	{
	}

	public override void Serialize(Packet pack)
	{
		// The type byte goes first and the index byte second.
		pack.PutByte(ucType);
		pack.PutByte(ucIndex);
	}

	public override void UnSerialize(Packet pack)
	{

	}
};

class CSMsgResponseGetHolidayReward : Wrapper
{
	public byte m_ucResult;
	public byte m_ucHolidayFlag1;
	public uint m_uiHolidayFlag2;
	public ushort m_usCashFlag;

	public CSMsgResponseGetHolidayReward()
	{
	}

	public override void Serialize(Packet pack)
	{

	}

	public override void UnSerialize(Packet pack)
	{
		// The reward reply reads a subset of the holiday fields in this order: result, flag 1,
		// flag 2, cash flag.
		m_ucResult = pack.GetByte();
		m_ucHolidayFlag1 = pack.GetByte();
		m_uiHolidayFlag2 = pack.GetUInt();
		m_usCashFlag = pack.GetUShort();
	}
};

class CSMsgNotifyHolidayFlag3 : Wrapper
{

	public uint m_uiHolidayFlag3;
	public uint m_uiHolidayCash;
	public ushort m_usCashFlag;

	public CSMsgNotifyHolidayFlag3()
	{
	}

	public override void Serialize(Packet pack)
	{

	}

	public override void UnSerialize(Packet pack)
	{
		// This notice carries the same three fields, in the same order and widths, as the last
		// three read by the holiday response.
		m_uiHolidayFlag3 = pack.GetUInt();
		m_uiHolidayCash = pack.GetUInt();
		m_usCashFlag = pack.GetUShort();
	}
};


class CSMsgReqBuyMallItem : Wrapper
{
	public byte m_ucShopType;             //商店类型
	public uint m_uiGoodsID;              //商品ID
	public uint m_uiItemID;               //物品ID
	public uint m_uiNum;                  //购买个数

	public CSMsgReqBuyMallItem()
	{
	}

	public override void Serialize(Packet pack)
	{
		// The layout is one byte followed by three uints: shop type, goods ID, item ID, count.
		pack.PutByte(m_ucShopType);
		pack.PutUInt(m_uiGoodsID);
		pack.PutUInt(m_uiItemID);
		pack.PutUInt(m_uiNum);		
	}

	public override void UnSerialize(Packet pack)
	{
		
	}
};

class CSMsgResBuyMallItem : Wrapper
{
	public byte m_ucRes;                    //0成功，1打开成功，2失败,3奖励关闭

	public CSMsgResBuyMallItem()
	{
	}

	public override void Serialize(Packet pack)
	{
		
	}

	public override void UnSerialize(Packet pack)
	{
		// A single byte is read. The code meanings are listed in the comment on the field.
		m_ucRes = pack.GetByte();
	}
};

class CSMsgResEquipMoneys : Wrapper
{
    public uint m_uiEquipMoney1;
    public uint m_uiEquipMoney2;

    public CSMsgResEquipMoneys()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Two uints are read in declaration order.
        m_uiEquipMoney1 = pack.GetUInt();
        m_uiEquipMoney2 = pack.GetUInt();
    }
}

class C2SMsgReqTurnCard : Wrapper
{
    public byte m_ucNum;

    public C2SMsgReqTurnCard()
    {

    }

    public override void Serialize(Packet pack)
    {
        // The count is a byte, so at most 255 can be requested.
        pack.PutByte(m_ucNum);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

class S2CMsgNotifyTurnCard : Wrapper
{
    public S2CMsgNotifyTurnCard()
    {
    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // A single ItemShowInfo instance is created before the loop, and each pass assigns it into
        // the next slot.
        UnitySystemConf.SystemData.ItemShowInfo tmp;
        tmp = new UnitySystemConf.SystemData.ItemShowInfo();
        // Exactly four entries are read, with no count on the wire, so the sender must always
        // supply four.
        for (int i = 0; i < 4; i++)
        {
            // Each entry is a ushort ID followed by an int amount.
            tmp.itemId = pack.GetUShort();
            tmp.itemNum = pack.GetInt();

            // The result goes into the shared static UnitySystemConf.SystemData.TurnCardItemInfos
            // rather than into a field of this message. That array must have at least four slots,
            // since indexes 0 to 3 are written.
            UnitySystemConf.SystemData.TurnCardItemInfos[i] = tmp;
        }
    }
}

class CCSMsgNotifyChestItem : Wrapper
{
    public List<AwardItemInfo> m_vecItem = new List<AwardItemInfo>();

    public CCSMsgNotifyChestItem()
    {
    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // The count is a single byte, so one notice carries at most 255 items.
        byte itemCount = pack.GetByte();
        // The list is created once per instance and only appended to, so a second UnSerialize on
        // the same object adds a further batch after the first.
        for (int i = 0; i < itemCount; i++)
        {
            AwardItemInfo info = new AwardItemInfo();
            info.UnSerialize( pack );
            m_vecItem.Add( info );
        }
    }
};

class S2CMsgResTurnCard : Wrapper
{    
    public enum RetType
    {
        Rt_Sucess = 0,        // 操作成功
        RT_Failed = 1,        //操作失败
    }

    public byte ucResult;

    public S2CMsgResTurnCard()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The single result byte is one of the RetType codes 0 or 1.
        ucResult = pack.GetByte();
    }
}

class C2SMsgBuyPVPCount : Wrapper
{
	public C2SMsgBuyPVPCount()
	{
	}

	/// <summary>
	/// The buy request and its reply below both have empty bodies in each direction.
	/// </summary>
	public override void Serialize(Packet pack)
	{
		
	}

	public override void UnSerialize(Packet pack)
	{
		
	}
};

class S2CMsgBuyPVPCount : Wrapper
{
	public S2CMsgBuyPVPCount()
	{
	}

	public override void Serialize(Packet pack)
	{
		
	}

	public override void UnSerialize(Packet pack)
	{
		
	}
};

class C2SMsgUpTreasureLevel_Req:Wrapper
{
    public byte m_ucTreasureID;

    public C2SMsgUpTreasureLevel_Req()
    {
    }

    public override void Serialize( Packet pack )
    {
        // The treasure ID is a single byte.
        pack.PutByte( m_ucTreasureID );
    }

    public override void UnSerialize( Packet pack )
    {
          
    }
}

class S2CMsgUpTreasureLevel_Ret : Wrapper
{
    public byte m_ucTreasureID;
    public byte m_ucTreasureLevel;
    public uint m_uiGunSkillID;

    public S2CMsgUpTreasureLevel_Ret()
    {
    }

    public override void Serialize( Packet pack )
    {

    }

    public override void UnSerialize( Packet pack )
    {
        // The layout is byte, byte, uint: the treasure ID, its level, then the gun skill ID.
        m_ucTreasureID = pack.GetByte();
        m_ucTreasureLevel = pack.GetByte();
        m_uiGunSkillID = pack.GetUInt();
    }
}

class S2CMsgAddDrakTuntRandEctype:Wrapper
{
    public uint m_uiEctypeID1;
    public uint m_uiEctypeID2;

    public S2CMsgAddDrakTuntRandEctype()
    {
        
    }

    public override void Serialize( Packet pack )
    {

    }

    public override void UnSerialize( Packet pack )
    {
        // Two ectype IDs are read as uints, in field order.
        m_uiEctypeID1 = pack.GetUInt();
        m_uiEctypeID2 = pack.GetUInt();
    }
}

class C2SMsgReceiveCrusadeEctypeAward_Req : Wrapper
{
    public byte m_ucProgressID;

    public C2SMsgReceiveCrusadeEctypeAward_Req()
    {
    }

    public override void Serialize( Packet pack )
    {
        // The progress ID is a single byte.
        pack.PutByte( m_ucProgressID );
    }

    public override void UnSerialize( Packet pack )
    {

    }
}



class C2SMsgCrusadeHurtMonsterBoold:Wrapper
{
    /// <summary>
    /// Each entry pairs a byte hero ID with a uint amount, and they are written in that order.
    /// </summary>
    public struct CrusadeHeroHurtBlood
    {
        public byte ucHeroID;
        public uint uiHurtBlood;
    }

    /// <summary>
    /// The arrays are pre-sized to 6 and 4 to match the fixed loop bounds in Serialize. Unset slots
    /// stay at zero because array elements are zero-initialized.
    /// </summary>
    public uint[] m_uiHurtMonsterBlood = new uint[6];
    /// <summary>
    /// Because CrusadeHeroHurtBlood is a struct, each of the 4 slots exists immediately with
    /// ucHeroID 0 and uiHurtBlood 0, so no per-element allocation is needed.
    /// </summary>
    public CrusadeHeroHurtBlood[] m_stHeroHurt = new CrusadeHeroHurtBlood[4];
    public C2SMsgCrusadeHurtMonsterBoold()
    {
    }

    public override void Serialize( Packet pack )
    {
        // Six monster values are written first with no count, then four hero entries, so the body
        // is always 6 uints followed by 4 byte and uint pairs.
        for ( int i = 0; i < 6;i++ )
        {
            pack.PutUInt( m_uiHurtMonsterBlood[i] );
        }

        for ( int i = 0; i < 4;i++ )
        {
            pack.PutByte( m_stHeroHurt[i].ucHeroID );
            pack.PutUInt( m_stHeroHurt[i].uiHurtBlood );
        }
    }

    public override void UnSerialize( Packet pack )
    {
        
    }
}

class C2SMsgReceiveCrusadeProgressAward_Req:Wrapper
{
    public byte m_ucAwardType;
    public byte m_ucAwardIndex;

    public C2SMsgReceiveCrusadeProgressAward_Req()
    {
    }

    public override void Serialize( Packet pack )
    {
        // The type byte comes before the index byte, and the reply below reads them back in the
        // same order.
        pack.PutByte( m_ucAwardType );
        pack.PutByte( m_ucAwardIndex );
    }

    public override void UnSerialize( Packet pack )
    {

    }
}

class S2CMsgReceiveCrusadeProgressAward_Ret : Wrapper
{
    public byte m_ucAwardType;
    public byte m_ucAwardIndex;

    public S2CMsgReceiveCrusadeProgressAward_Ret()
    {
    }

    public override void Serialize( Packet pack )
    {
          
    }

    public override void UnSerialize( Packet pack )
    {
        m_ucAwardType = pack.GetByte();
        m_ucAwardIndex = pack.GetByte();
    }
}

public class CSMsgNotifyNewMail : Wrapper
{
    public CSMsgNotifyNewMail()
    {
    }

    public override void Serialize( Packet pack )
    {
        
    }

    /// <summary>
    /// Both methods are empty, so the notice has no body.
    /// </summary>
    public override void UnSerialize( Packet pack )
    {

    }
}

public class CrusadeRankData : Wrapper
{
    public uint m_uiPlayerID;
    public string m_strName;
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public byte m_ucProgress;

    public CrusadeRankData()
    {
    }

    public override void Serialize( Packet pack )
    {
    }

    /// <summary>
    /// This type is only read as a list entry of the crusade rank reply. Its name uses the
    /// GetString overload with no length argument, unlike the fixed 33 of the sign notice.
    /// </summary>
    public override void UnSerialize( Packet pack )
    {
        m_uiPlayerID = pack.GetUInt();
        m_strName = pack.GetString();
        m_ucHeadID = pack.GetByte();
        m_ucFrameID = pack.GetByte();
        m_ucProgress = pack.GetByte();
    }
};

public class C2SMsgGetCrusadeRank_Req : Wrapper
{
    public byte m_ucBeginIndex;
    public byte m_ucCount;

    public C2SMsgGetCrusadeRank_Req()
    {
    }

    public override void Serialize( Packet pack )
    {
        // The begin index and count are bytes, so a single request pages within the first 256
        // ranks.
        pack.PutByte( m_ucBeginIndex );
        pack.PutByte( m_ucCount );
    }

    public override void UnSerialize( Packet pack )
    {
        
    }
}

public class S2CMsgGetCrusadeRank_Ret : Wrapper
{
    public List<CrusadeRankData> m_vecCrusadeRank = new List<CrusadeRankData>();

    public S2CMsgGetCrusadeRank_Ret()
    {
    }

    public override void Serialize( Packet pack )
    {
        
    }

    public override void UnSerialize( Packet pack )
    {
        // The entry count is a ushort, so up to 65535 nested CrusadeRankData records can follow.
        ushort usSize = pack.GetUShort();
        for ( int i = 0; i < usSize;i++ )
        {
            CrusadeRankData tCrusadeRankData = new CrusadeRankData();
            // Each entry consumes its own five fields from the same packet before the next entry
            // starts.
            tCrusadeRankData.UnSerialize( pack );
            m_vecCrusadeRank.Add( tCrusadeRankData );
        }
    }
}

public class CSMsgNotifyShowMsg : Wrapper
{
    public ushort m_usResultID;

    public CSMsgNotifyShowMsg()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
    }
};

//注册通行证
public class CSMsgRequestRegister : Wrapper
{
    public byte m_ucHeroID;
    public byte[] m_szName;

    public CSMsgRequestRegister()
    {
    }

    public override void Serialize(Packet pack)
    {
        // The hero byte is written before the name bytes, and no name length is written here.
        pack.PutByte(m_ucHeroID);
        pack.PutBytes(m_szName);
    }

    public override void UnSerialize(Packet pack)
    {
        // The current m_szName, which is null unless already set, is passed to GetBytes, and the
        // returned array replaces it.
        m_szName = pack.GetBytes(m_szName);
    }
};

//返回注册结果
public class CSMsgResponseRegister : Wrapper
{
    public ushort m_usResultID;

    public CSMsgResponseRegister()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
    }
};

//3.106. 取自己的精炼 CSMsgReqEquipMoneys
/*************
 * 协议说明 *
 * 玩家到自动精炼时候
 */
public class CSMsgReqEquipMoneys : Wrapper
{
    public CSMsgReqEquipMoneys()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/*3.107 抽奖数据取自己的抽奖信息 CSMsgReqDrawInfo*/
/*
 * 协议说明
 * 玩家到自动刷新的时候
 */
public class CSMsgReqDrawInfo : Wrapper
{
    public CSMsgReqDrawInfo()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResLuckDrawInfo:Wrapper
{
    public byte m_ucNormalFreeCount;
    public uint m_uiNormalFreeLastTime;
    public uint m_uiGoldFreeLastTIme;
    //当前够 N 次出高级奖励（当前天）（必填，不做为协议查询和刷新依据，刷新请用客户端本地时间）
    public byte m_ucGoldNextLuckyCnt;

    public S2CMsgResLuckDrawInfo()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The layout is byte, uint, uint, byte: the free count, two last-use times, then the lucky
        // counter.
        m_ucNormalFreeCount = pack.GetByte();
        m_uiNormalFreeLastTime = pack.GetUInt();
        m_uiGoldFreeLastTIme = pack.GetUInt();
        m_ucGoldNextLuckyCnt = pack.GetByte();
    }
}

/*3.108抽奖 CSMsgReqLuckDraw*/
public class CSMsgReqLuckDraw : Wrapper
{
    public byte m_ucDrawID;
    public bool m_bFree;
    public CSMsgReqLuckDraw()
    {
    }

    public override void Serialize(Packet pack)
    {
        // The draw ID byte is followed by a bool written with PutBool.
        pack.PutByte(m_ucDrawID);
        pack.PutBool(m_bFree);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResLuckDraw : Wrapper
{
    public byte m_ucResult;

    public S2CMsgResLuckDraw()
    {

    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}

//保存新手引导步骤
public class C2SReqSaveRookieStep : Wrapper
{
    public byte m_ucRookieStep;

    public C2SReqSaveRookieStep()
    {
    }

    public override void Serialize(Packet pack)
    {
        // The step is stored in one byte, so values range from 0 to 255.
        pack.PutByte(m_ucRookieStep);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgRequestHunterInfo:Wrapper
{
    public CSMsgRequestHunterInfo()
    {
    }

    public override void Serialize( Packet pack )
    {
        
    }

    public override void UnSerialize( Packet pack )
    {
        
    }
}

public class CSMsgRequestHunterRefresh : Wrapper
{
    public CSMsgRequestHunterRefresh()
    {
    }

	public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        
    }
}

public class CSMsgResponseHunterInfo : Wrapper
{
    public byte ucRefreshTimes;
	public byte ucHunterLevel;
    public uint uiHunterExp;
	public List< HunterEctypeInfo > hunterEctypeInfo = new List<HunterEctypeInfo>();

	public CSMsgResponseHunterInfo()
    {
    }

    public override void Serialize( Packet pack )
    {
        
    }

    public override void UnSerialize( Packet pack )
    {
        // A fixed header of byte, byte and uint precedes the entries.
        ucRefreshTimes = pack.GetByte();
        ucHunterLevel = pack.GetByte();
        uiHunterExp = pack.GetUInt();

        // Exactly three HunterEctypeInfo entries follow, with no count on the wire, so the sender
        // must always send three.
        for ( int i = 0; i < 3;i++ )
        {
            HunterEctypeInfo tHunterEctypeInfo = new HunterEctypeInfo();
            tHunterEctypeInfo.UnSerialize( pack );
            hunterEctypeInfo.Add( tHunterEctypeInfo );
        }
    }
}

public class CSMsgResponseHunterRefresh : Wrapper
{
	public List< HunterEctypeInfo > hunterEctypeInfo = new List<HunterEctypeInfo>();

	public CSMsgResponseHunterRefresh()
    {
    }

    public override void Serialize( Packet pack )
    {
        
    }

    public override void UnSerialize( Packet pack )
    {
        // The refresh reply has no header and reads the same three fixed entries directly.
        for ( int i = 0; i < 3;i++ )
        {
            HunterEctypeInfo tHunterEctypeInfo = new HunterEctypeInfo();
            tHunterEctypeInfo.UnSerialize( pack );
            hunterEctypeInfo.Add( tHunterEctypeInfo );
        }
    }
}

public class HunterEctypeInfo : Wrapper
{
	public uint		uiEctypeId;
	public uint		uiRewardIndex;

	public HunterEctypeInfo()
    {
    }

    public override void Serialize( Packet pack )
    {
        
    }

    public override void UnSerialize( Packet pack )
    {
        // Each entry is two uints: the ectype ID, then the reward index.
        uiEctypeId = pack.GetUInt();
        uiRewardIndex = pack.GetUInt();
    }
}

public class CCSMsgRequestUploadFameVoice : Wrapper
{
    public byte m_ucRankType;
    public uint m_uiVoiceSize;
    public byte[] m_szVoiceData;
    private int maxlength = 7168;

    public CCSMsgRequestUploadFameVoice()
    {
    }

    public override void Serialize( Packet pack )
    {
        // The rank type byte, the uint size and the raw voice bytes are written in that order. The
        // size and the array are written separately, and nothing here derives one from the other.
        pack.PutByte( m_ucRankType );
        pack.PutUInt( m_uiVoiceSize );
        pack.PutBytes( m_szVoiceData );
    }

    public override void UnSerialize( Packet pack )
    {

    }
};

public class CCSMsgResponseDownloadFameVoice : Wrapper
{
    public uint m_uiVoiceSize;
    public byte[] m_szVoiceData;
    private int maxlength = 7168;

    public CCSMsgResponseDownloadFameVoice()
    {
        
    }

    public override void Serialize( Packet pack )
    {
        
    }

    public override void UnSerialize( Packet pack )
    {
        // The size read here decides how many voice bytes are taken next.
        m_uiVoiceSize = pack.GetUInt();

        // Sizes up to 7168 are accepted. For example, 7168 allocates a 7168-byte buffer, while
        // 7169 is reset to 0.
        if ( m_uiVoiceSize > (uint)maxlength )
        {
            // On rejection the size becomes 0 and the data an empty array, and the method returns
            // without reading any voice bytes.
            m_uiVoiceSize = 0;
            m_szVoiceData = new byte[ 0 ];
            return;
        }

        // A size of 0 passes the check and produces an empty buffer.
        m_szVoiceData = new byte[ m_uiVoiceSize ];

        // GetBytes is given the freshly sized array, so the number of bytes taken follows the
        // declared size.
        pack.GetBytes( m_szVoiceData );
    }
};

public class CSMsgResponseUploadFameVoice : Wrapper
{
    public byte m_ucResult;

    public CSMsgResponseUploadFameVoice()
    {
        
    }

    public override void Serialize( Packet pack )
    {
        
    }

    public override void UnSerialize( Packet pack )
    {
        m_ucResult = pack.GetByte();
    }
};

public class CSMsgResDownloadFameVoice : Wrapper
{
    public byte m_ucRankType;
    public short m_usRank;
    public uint m_uiAccountID;

    public CSMsgResDownloadFameVoice()
    {
        
    }

    public override void Serialize( Packet pack )
    {
        pack.PutByte( m_ucRankType );
        // The rank is a signed 16-bit short written with PutShort, between the type byte and the
        // uint account ID.
        pack.PutShort( m_usRank );
        pack.PutUInt( m_uiAccountID );
    }

    public override void UnSerialize( Packet pack )
    {
        
    }
}

public class CCSMsgNotifyNewBattleReport : Wrapper
{
    public CBattleReport m_stReport = new CBattleReport();

    public CCSMsgNotifyNewBattleReport()
    {
        
    }

    public override void Serialize( Packet pack )
    {
        
    }

    public override void UnSerialize( Packet pack )
    {
        // The report object already exists from the field initializer, so its fields are filled in
        // place.
        m_stReport.UnSerialize( pack );
    }
};


public class CCSMsgResponseGetBattleReport : Wrapper
{
    public byte m_ucType;
    public List<CBattleReport> m_vecReport = new List<CBattleReport>();

    public CCSMsgResponseGetBattleReport()
    {
        
    }

    public override void Serialize( Packet pack )
    {
        
    }

    public override void UnSerialize( Packet pack )
    {
        m_ucType = pack.GetByte();

        // The report count is a byte, so one reply holds at most 255 reports. Each report reads
        // its own fields from the packet in turn.
        byte size = pack.GetByte();

        for ( int i = 0; i < size;i++ )
        {
            CBattleReport report = new CBattleReport();
            report.UnSerialize( pack );

            // The list is only appended to, so reusing an instance for a second UnSerialize keeps
            // the earlier reports.
            m_vecReport.Add( report );
        }
    }
};

public class CSMsgRequestGetBattleReport : Wrapper
{
    public byte m_ucType;

    public CSMsgRequestGetBattleReport()
    {
        
    }

    public override void Serialize( Packet pack )
    {
        // The single type byte selects which reports are asked for. The reply at 1678 reads a type
        // byte back before its count.
        pack.PutByte( m_ucType );
    }

    public override void UnSerialize( Packet pack )
    {
        
    }
};

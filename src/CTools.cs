/*
 * Gathers game-wide helpers behind a lazily created shared instance. They cover bit flags,
 * Unix-second time conversion, countdown text, lookups in config tables, and back-button handling
 * for the UI. Most time helpers start from GetSeverTime, which adds whole seconds since startup to
 * a server timestamp stored at game start. They then shift that value into the configured TimeZone
 * parameter, using 8 when the parameter is missing or unparsable, through TransTimeToE8, GetTimeEx
 * or GetServerTm. Daily boundaries use the static nResetHour, which only Instance() loads, so
 * reset-based results depend on Instance() having run first.
 */
using Game.UI;
using ResMgr.Resource;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CTools
{
    /// <summary>
    /// 游戏通用工具
    /// </summary>
    public static DateTime dataTime = new DateTime(1970, 1, 1, 0, 0, 0, 0); //World time start

    /// <summary>
    /// Shared instance, created on the first Instance() call and reused afterwards.
    /// </summary>
    public static CTools tools;


    /// <summary>
    /// A value of -1 means the reset hour is not loaded yet. Every method that computes seconds
    /// from it reads it directly and does not check for -1.
    /// </summary>
    public static int nResetHour = -1; //重置时间
    /// <summary>
    /// 获取工具实例
    /// </summary>
    /// <returns></returns>
    public static CTools Instance()
    {
        if (tools == null)
        {
            tools = new CTools();
        }

        // Loading is retried on every Instance() call for as long as the value is still -1.
        if (nResetHour == -1)
        {
            CData_ParameterConfig_Element vPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ResetHour");
            // If the parameter reports an error, TryParse is never run and the value stays -1. If
            // parsing fails, TryParse sets the out value to 0, so the next line puts -1 back and a
            // later call tries again.
            if ( !vPara.GetError() && int.TryParse( vPara.m_Value, out nResetHour) == false )
            {
                nResetHour = -1;
            }
        }

        return tools;
    }

    public int GetResetHour()
    {
        // Returns -1 until Instance() has read a valid ResetHour value.
        return nResetHour;
    }

    #region 七星位运算

    /// <summary>
    /// Index of the byte that holds bit Pos. For example, 13 &gt;&gt; 3 = 1.
    /// </summary>
    private UInt64 Div8(UInt64 Pos)//Pos/8
    {
        return Pos >> 3;
    }

    /// <summary>
    /// Index of the bit inside that byte. For example, 13 &amp; 7 = 5.
    /// </summary>
    private UInt64 Mod8(UInt64 Pos)//Pos%8
    {
        return Pos & 7;
    }

    //  获得某个标志位状态
    public bool GetFlagStateForByteArray(byte[] bytearray, UInt64 Flag)
    {
        // Flag 13 reads byte 1 and tests mask 1 << 5 = 0x20. A byte index past the end of the
        // array throws IndexOutOfRangeException.
        UInt64 iValue = Div8(Flag);
        UInt64 iMod = Mod8(Flag);
        return ((bytearray[iValue] & (byte)(1 << ((byte)iMod))) > 0);
    }

    //  置位某个标志位
    public byte[] SetFlagStateForByteArray(byte[] bytearray, UInt64 Flag)
    {
        UInt64 iValue = Div8(Flag);
        UInt64 iMod = Mod8(Flag);
        // Changes the caller's array in place. The return value is that same array.
        bytearray[iValue] |= ((byte)(1 << ((byte)iMod)));
        return bytearray;
    }

    public bool GetFlagStateForByte(byte byteTemp, UInt64 Flag)//  获得某个标志位状态
    {
        // Only the low three bits of Flag are used, so Flag 9 tests bit 1.
        UInt64 iValue = Mod8(Flag);
        return (byteTemp & (byte)(1 << ((byte)iValue))) > 0;
    }

    public byte SetFlagStateForByte(byte byteTemp, UInt64 Flag)
    {
        UInt64 iValue = Mod8(Flag);
        byteTemp |= ((byte)(1 << ((byte)iValue)));
        return byteTemp;
    }

    public bool GetFlagStateForUShort(ushort ushortTemp, UInt64 Flag)//  获得某个标志位状态
    {
        // The shift is done on an int, and the mask is then cut to 16 bits. Flags 0 to 15 test
        // their own bit; flags 16 to 31 produce mask 0 and always return false.
        return (ushortTemp & (ushort)(1 << ((ushort)Flag))) > 0;
    }

    public ushort SetFlagStateForUShort(ushort ushortTemp, UInt64 Flag)
    {
        // For the same reason, flags 16 to 31 leave the value unchanged.
        ushortTemp |= ((ushort)(1 << ((ushort)Flag)));
        return ushortTemp;
    }

    /// <summary>
    /// uiNum的第index位置的位标志是否被打开
    /// </summary>
    /// <param name="uiNum"></param>
    /// <param name="thisBit"></param>
    /// <returns>打开=true</returns>
    public bool GetBitFlag(uint uiNum, int thisBit)
    {
        // The int shift count is taken modulo 32, so thisBit 33 tests bit 1. For thisBit 31 the
        // mask is int.MinValue, which still selects bit 31 once it is widened to match the uint.
        return (uiNum & (1 << thisBit)) != 0;
    }

    /// <summary>
    /// 打开某个位标志
    /// </summary>
    /// <param name="uiNum"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public uint SetBitFlag(uint uiNum, int index)
    {
        // The uint shift also takes its count modulo 32, so index 32 sets bit 0.
        uiNum |= (uint)1 << index;
        return uiNum;
    }

    /// <summary>
    /// uiNum的第index位置的位标志是否被打开，位个数大于32位
    /// </summary>
    /// <param name="uiNum"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bool GetBitFlag_UInt32(uint uiNum, int thisBit)
    {
        // Does the same test as GetBitFlag. Because the shift count is taken modulo 32, only bits
        // 0 to 31 can be reached.
        return (uiNum & (1 << thisBit)) != 0;
    }

    /// <summary>
    /// 打开某个位标志，位个数大于32位
    /// </summary>
    /// <param name="uiNum"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public uint SetBitFlag_UInt32(uint uiNum, int thisBit)
    {
        // Sets the bit on a copy of the value and returns it, using the same modulo-32 shift rule.
        uint iTemp = (uiNum | (uint)1 << thisBit);
        return iTemp;
    }
    #endregion

    #region 程序时间

    /// <summary>
    ///  输入 DateTime 类型 取得Unix时间戳字符串
    /// </summary>
    /// <param name="dt">时间</param>
    /// <returns></returns>
    public string GenerateTimeStamp(DateTime dt)
    {
        // The input is first converted to UTC; a value of Unspecified kind is taken as local.
        // Convert.ToInt64 rounds the fractional seconds to the nearest even value, so 1.5 s
        // becomes 2.
        return Convert.ToInt64((dt.ToUniversalTime() - dataTime).TotalSeconds).ToString();
    }

    /// <summary>
    /// 输入 DateTime 类型 取得Unix时间戳字符串
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    public UInt32 GenerateTimeStamp_Int64(DateTime dt)
    {
        // Convert.ToUInt32 throws OverflowException for dates before the epoch and for seconds
        // above the uint range.
        return Convert.ToUInt32((dt.ToUniversalTime() - dataTime).TotalSeconds);
    }

    // 播放文字飘动
    public void playTextEffect(string showString, float fTime)
    {
        // No text is shown unless CGMCmd.s_ShowSkillName is true.
        if (!CGMCmd.s_ShowSkillName)
        {
            return;
        }
        // Only the empty string is skipped. Null passes this check.
        if (showString != string.Empty)
        {
            // CTools is not a MonoBehaviour, so it borrows the GameAllEx component on the object
            // tagged "GameAll" to run the coroutine. If no such object exists,
            // FindGameObjectWithTag returns null and this line throws.
            GameAllEx gameAllEx = GameObject.FindGameObjectWithTag("GameAll").GetComponent<GameAllEx>();
            gameAllEx.StartCoroutine(NumberEffect(showString, fTime));
        }
    }

    IEnumerator NumberEffect(string showString, float fTime)
    {
        // The floating number is created straight away. The one-second wait that follows only
        // delays the end of the coroutine, and nothing runs after it.
        UINumber.CreatUINumberForFight(showString, fTime);
        yield return new WaitForSeconds(1.0f);
    }

	public int GetCreateDay()
	{
		int nRet = 0;
		// UTC+8是基准
		DateTime tmBase = CTools.dataTime;
		tmBase = tmBase.AddSeconds(UnitySystemConf.SystemData.m_uiCreateTime).ToLocalTime();	


		return nRet;
	}

    /// <summary>
    /// 获取日期差,若从tOld到tNew,跨过3点,则天数+1
    /// </summary>
    /// <param name="tOldTime">第一个时间</param>
    /// <param name="tNewTime">第二个时间(判断的时间-开服时间)</param>
    /// <param name="iOffSetTime">偏移时间(为了所有玩家都是相同的结果,这里要按照一个时区对其调整)</param>
    /// <returns> tNew <= tOld返回0, 否则 (tNewTime-tOldTime)/24计算</returns>
    public int GetDayInterval(uint tOldTime, uint tNewTime, int iOffSetTime = 0)
    {
        // 时区矫正
        CData_ParameterConfig_Element vPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TimeZone");
        // Time-zone hours come from the TimeZone parameter. The default is 8 when the parameter
        // has an error or does not parse.
        int nCurTimeZone = 0;
        if ( vPara.GetError() || int.TryParse( vPara.m_Value, out nCurTimeZone ) == false )
        {
            nCurTimeZone = 8;
        }

        // Reset hour in seconds. If the reset hour was never loaded, this is -3600.
        int nResetTime = nResetHour * 3600;
        DateTime tmBase = CTools.dataTime;
        tmBase = tmBase.AddSeconds(UnitySystemConf.SystemData.m_uiCreateTime).ToLocalTime();
        DateTime tmNew = CTools.dataTime;
        tmNew = tmNew.AddSeconds(tNewTime).ToLocalTime();
        int nTimeOffSet = nCurTimeZone * 3600;

        // tOld 时间
        uint tmTimeTemp1 = (uint)(tOldTime + nTimeOffSet - nResetTime) / 24 / 3600;
        uint tmTimeTemp2 = (uint)(tNewTime + nTimeOffSet - nResetTime) / 24 / 3600;             
        uint uiBegin = 0;
        // The result is 0 when the new day number is not greater than the old one, so it is never
        // negative.
        if ( tmTimeTemp2 > tmTimeTemp1 )
        {
            uiBegin = tmTimeTemp2 - tmTimeTemp1;
        }
        return (int)uiBegin;
    }

    /// <summary>
    /// 获取UTC+8的时间
    /// </summary>
    /// <param name="tTime">时间字符串</param>
    /// <returns>相应的时间</returns>
    public DateTime TransTimeToE8(int tTime)
    {
        // 当前时区
        CData_ParameterConfig_Element vPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TimeZone");
        int nCurTimeZone = 0;
		if ( vPara.GetError() || int.TryParse( vPara.m_Value, out nCurTimeZone ) == false )
		{
			nCurTimeZone = 8;
		}

        // Configured offset in minutes, negated. Zone 8 gives -480.
        int nCurMinute = -60 * nCurTimeZone; 

        TimeZone ZoneCurTime = TimeZone.CurrentTimeZone; // 当前时区
        // Machine offset in minutes, negated in the same way. A UTC+8 machine gives -480.
        int nMachineZone = -(int)ZoneCurTime.GetUtcOffset(DateTime.Now).TotalMinutes;
        // Removes the machine zone ahead of time so that ToLocalTime below ends at the configured
        // zone's wall clock. On a UTC+0 machine with zone 8, 28800 s are added here and
        // ToLocalTime adds nothing. On a UTC+8 machine nothing is added here and ToLocalTime adds
        // 8 hours.
        tTime = tTime + (nMachineZone - nCurMinute) * 60;
        DateTime tmPassTime = CTools.dataTime;
        tmPassTime = tmPassTime.AddSeconds(tTime).ToLocalTime();
        return tmPassTime;
    }

    /// <summary>
    /// 每月签到奖励
    /// </summary>
    /// <param name="days"></param>
    /// <returns></returns>
    public CData_MonthReward_Element GetValue_ByDays(int nDay)
    {
        // Server time in the configured zone, moved back by the reset hour. With reset 5, 03:00 on
        // the first of a month still counts as the previous month.
        DateTime xtm = this.GetServerTm();
        xtm = xtm.AddHours(-Convert.ToDouble(nResetHour));
        int iType = 1;
        // Reward table type 2 applies in even months and type 1 in odd months.
        if (xtm.Month % 2 == 0)   //签到类型
        {
            iType = 2;
        }
        CData_MonthReward_Element vRet = CData_MonthReward.GetInstance().GetValue_ByTypeAndDays(iType, nDay);
        return vRet;
    }

    //时间12000201转换时分秒
    public DateTime GetTime(int nTime)
    {
        // Splits nTime by decimal digits into a year, then two digits each for month, day and
        // hour. For example, 99123123 gives year 99, December 31, 23:00. Any part out of range
        // makes the DateTime constructor throw ArgumentOutOfRangeException.
        return new DateTime(nTime / 1000000, (nTime % 1000000) / 10000, (nTime % 10000) / 100, nTime % 100, 0, 0);
    }

    /// <summary>
    /// 获取时间结束时间
    /// </summary>
    /// <param name="ts_smc"></param>
    /// <returns></returns>
    public string GetCountDownTextEx(TimeSpan ts_smc)
    {
        // Label for days, taken from the AttributeName table. It falls back to a single space.
        string strDay = " ";
        CData_AttributeName_Element vAttribute = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!vAttribute.GetError())
        {
            strDay = vAttribute.m_Name;
        }
        string strSmc = System.String.Empty;//后缀
        // ts_smc is now minus the end time, so the negated parts give the time remaining before
        // the end.
        int iH = -ts_smc.Hours;
        int iM = -ts_smc.Minutes;
        int iS = -ts_smc.Seconds;
        int iD = -ts_smc.Days;

        // A positive seconds part means the end has passed, which gives "0". If the end was passed
        // by a whole number of minutes, the seconds part is 0 and the result stays empty.
        if (iS < 0)
        {
            strSmc = "0";
        }

        // Example: 1 day 2 h 3 min 4 s remaining gives "1 <label> 02:03:04". Hours, minutes and
        // seconds are padded to two digits.
        if (iD >= 0 && -ts_smc.TotalSeconds >= 0)
        {
            if (-ts_smc.Days > 0)
            {
                strSmc = iD + " " + strDay + " ";
            }
            if (iH < 10)
            {
                strSmc += "0" + iH.ToString() + ":";
            }
            else
            {
                strSmc += iH.ToString() + ":";
            }
            if (iM < 10)
            {
                strSmc += "0" + iM.ToString() + ":";
            }
            else
            {
                strSmc += iM.ToString() + ":";
            }
            if (iS < 10)
            {
                strSmc += "0" + iS.ToString();
            }
            else
            {
                strSmc += iS.ToString();
            }
        }
        return strSmc;
    }

    //获取时间差
    public string GetCountDownText(DateTime dt_End)
    {
        // Compares the current time in the configured zone against dt_End.
        TimeSpan ts_smc = TransTimeToE8((int)GetSeverTime()).Subtract(dt_End);
        return GetCountDownTextEx(ts_smc);
    }
    public string GetCountDownText(int nTime)
    {
        // nTime uses the same packed digit layout that GetTime parses.
        DateTime dt_End = GetTime(nTime);
        TimeSpan ts_smc = TransTimeToE8((int)GetSeverTime()).Subtract(dt_End);
        return GetCountDownTextEx(ts_smc);
    }

    /// <summary>
    /// 每月签到最大次数
    /// </summary>
    /// <returns></returns>
    public int MonthRewardMaxNum()
    {
        // Picks the month and reward type the same way GetValue_ByDays does. The number of rows
        // for that type is the maximum number of check-ins.
        DateTime xtm = this.GetServerTm();
        xtm = xtm.AddHours(-Convert.ToDouble(nResetHour));
        int iType = 1;
        if (xtm.Month % 2 == 0)   //签到类型
        {
            iType = 2;
        }

        Dictionary<int, CData_MonthReward_Element> vMaxNum = CData_MonthReward.GetInstance().GetValue_ByType(iType);

        return vMaxNum.Count;
    }

    /// <summary>
    /// 获取服务器时间
    /// </summary>
    /// <returns></returns>
    public uint GetSeverTime()
    {
        // Realtime since startup is cut to whole seconds, so this clock keeps counting even while
        // game time is paused or scaled.
        uint servertime = (uint)Time.realtimeSinceStartup + UnitySystemConf.SystemData.m_uiGameStartSeverTime;
        return servertime;
    }

    public DateTime GetTimeEx(uint uiTime)
    {
        //亚洲8区
        CData_ParameterConfig_Element vPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TimeZone");
        int nCurTimeZone = 0;
        if (vPara.GetError() || int.TryParse(vPara.m_Value, out nCurTimeZone) == false)
        {
            nCurTimeZone = 8;
        }

        // Adds the configured zone offset directly to an Unspecified epoch, so the machine's zone
        // plays no part. For example, uiTime 0 with zone 8 gives 1970-01-01 08:00.
        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
        uint time = uiTime;
        int nTimeZone = nCurTimeZone * 3600;
        DateTime dt_end = dt.AddSeconds(time);
        DateTime vCur = dt_end.AddSeconds(nTimeZone);
        return vCur;
    }

    public string GetCalTimeText(uint uiTimeEnd, bool ShowDay = true)
    {
        DateTime dt_End = GetTimeEx(uiTimeEnd);

        // TransTimeToE8 and GetTimeEx both produce the configured zone's wall clock.
        // DateTime.Subtract ignores Kind, so the two values line up.
        TimeSpan ts_smc = Instance().TransTimeToE8((int)Instance().GetSeverTime()).Subtract(dt_End);
        string strTimeText = string.Empty;
        strTimeText = GetTimeText(ts_smc , ShowDay);
        return strTimeText;
    }

    public string GetTimeText(TimeSpan ts_smc, bool bShowDay = true)
    {
        // Unlike GetCountDownTextEx, the day label falls back to empty and the result is empty as
        // soon as the end has passed.
        string strDay = string.Empty;
        CData_AttributeName_Element vAttribute = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!vAttribute.GetError())
        {
            strDay = vAttribute.m_Name;
        }
        string strSmc = System.String.Empty;//后缀
        int iH = -ts_smc.Hours;
        int iM = -ts_smc.Minutes;
        int iS = -ts_smc.Seconds;
        int iD = -ts_smc.Days;

        if (iS < 0)
        {
            return strSmc;
        }

        if(iD>=0 && -ts_smc.TotalSeconds>=0)
        {
            // When bShowDay is false the days are dropped, and the hours still show only the 0–23
            // part. So 1 day 2 h remaining shows as "02:…".
            if (-ts_smc.Days>0 && bShowDay)
            {
                strSmc = -ts_smc.Days + " "  + strDay + " ";
            }
            if (iH<10)
            {
                strSmc += "0"+ iH.ToString()+":";
            }
            else
            {
                strSmc += iH.ToString()+":";
            }
            if (iM<10)
            {
                strSmc += "0"+iM.ToString()+":";
            }
            else
            {
                strSmc += iM.ToString()+":";
            }
            if (iS<10)
            {
                strSmc += "0"+iS.ToString();
            }
            else
            {
                strSmc += iS.ToString();
            }
        }
        return strSmc;
    }

    public string GetMusicNameByType(BtnMusicType enBM)
    {
        string strResName = string.Empty;
        
        // Types with no case here return an empty path.
        switch (enBM)
        {
            case BtnMusicType.BtnMusic_back:
                strResName = "Sounds/UI/back";
                break;
            case BtnMusicType.BtnMusic_Press:
                strResName = "Sounds/UI/uiclick";
                break;
            case BtnMusicType.Music_GetItem:
                strResName = "Sounds/UI/additem";
                break;
        }
        return strResName;
    }

    //计算领袖当前等级
    public int CulcCurLordLv()
    {
        // Counts levels 1 to 120 in order and stops at the first one whose required experience is
        // higher than the current experience. For example, thresholds 0, 100 and 250 with 150
        // experience give level 2.
        int iLordLvLocal = 0;
        int iExpTemp = 0;
        //领袖等级
        for (int n = 0; n < 120; ++n)
        {
            iExpTemp = CData_Lords.GetInstance().GetValue_ByLordLv(n + 1).m_LordExp;

            if (UnitySystemConf.SystemData.m_uiCommandExp >= iExpTemp)
            {
                iLordLvLocal++;
            }
            else
            {
                return iLordLvLocal;
            }
        }
        return iLordLvLocal;
    }

    public MoneyID GetGetMoney(int nItemID)
    {
        // Maps item IDs 50, 51, 52, 60 and 61 to money kinds. Every other ID maps to
        // Money_ID_None.
        if (nItemID == 51)
        {
            return MoneyID.Money_ID_Gold;
        }
        else if (nItemID == 52)
        {
            return MoneyID.Money_ID_Fatigue;
        }
        else if (nItemID == 50)
        {
            return MoneyID.Money_ID_Diamond;
        }
        else if (nItemID == 60)
        {
            return MoneyID.Money_ID_HolidayMoney1;
        }
        else if (nItemID == 61)
        {
            return MoneyID.Money_ID_HolidayMoney2;
        }
        else
        {
            return MoneyID.Money_ID_None;
        }
    }

    public bool IsEnoughItemOrMoney(int nItemID, int nItemNum)
    {
        // Returns false for an item that is not in the table. An nItemNum of 0 or less returns
        // true for any known item.
        bool bRet = false;
        CData_Item_Element itemInfo = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
        if (!itemInfo.GetError())
        {
            int nNum = 0;
            if (itemInfo.m_Type == 6) //货币
            {
                nNum = StaticMethod.GetMoneyNumById(nItemID);
            }
            else
            {
                nNum = StaticMethod.GetItemNumInBag(nItemID);
            }
            bRet = (nNum >= nItemNum);
        }
        return bRet;
    }

    //计算五仙能力（战力）
    public int FiveHeroAbility()
    {
        // Returns 0 when the main hero has no ability entry. Without this check, the lookup at the
        // end would throw KeyNotFoundException.
        if (Data_HeroProperty.GetHeroAbility().ContainsKey(Data_HeroProperty.MainHeroID) == false)
        {
            return 0;
        }
        int iCount = 0;
        int iTotalAbility = 0;
        // Copies the dictionary into a list so it can be sorted in descending order of ability.
        List<KeyValuePair<int, int>> listTemp = new List<KeyValuePair<int, int>>(Data_HeroProperty.GetHeroAbility());
        listTemp.Sort(delegate(KeyValuePair<int, int> s1, KeyValuePair<int, int> s2)
            {
                return s2.Value.CompareTo(s1.Value);
            });

        foreach (KeyValuePair<int, int> info in listTemp)
        {
            if (info.Key == Data_HeroProperty.MainHeroID)
            {
                continue;
            }
            ++iCount;
            iTotalAbility += info.Value;
            // Adds the four strongest heroes other than the main hero, then adds the main hero.
            // For example, a main hero of 500 and others of 300, 200, 100, 50 and 40 give 500 +
            // 650 = 1150.
            if (iCount >= 4)
            {
                break;
            }
        }
        ///加上主英雄战力
        iTotalAbility += Data_HeroProperty.GetHeroAbility()[Data_HeroProperty.MainHeroID];

        return iTotalAbility;
    }

    /// <summary>
    /// 根据购买次数获取钻石数
    /// </summary>
    /// <param name="nType"></param>
    /// <param name="nBuyCount"></param>
    /// <returns></returns>
    public int GetMoneyByTypeAndBuyCount(int nType, int nBuyCount)
    {
        int nMoney = 0;
        CData_BuyPrice_Element vPrice = CData_BuyPrice.GetInstance().GetValue_ByType(nType);
        if (!vPrice.GetError())
        {
            // m_Price is read as triples of (min count, max count, price). The first range that
            // contains nBuyCount wins, and left-over elements that do not fill a triple are
            // ignored. For example, [1,5,10, 6,10,20] with nBuyCount 7 gives 20, and a count in no
            // range gives 0.
            int[] price = vPrice.m_Price;
            for (int i = 0; i < (price.Length / 3); i++)
            {
                if (nBuyCount >= price[i * 3] && nBuyCount <= price[i * 3 + 1])
                {
                    nMoney = price[i * 3 + 2];
                    break;
                }
            }
        }
        return nMoney;
    }

    /// <summary>
    /// 通过秒数获取字符串
    /// </summary>
    /// <param name="nSec"></param>
    /// <returns></returns>
    public string GetTimeTextByTotalSec(int nSec)
    {
        // Splits nSec into days, hours, minutes and seconds. For example, 90061 gives 1, 1, 1, 1.
        int nDay = nSec / (24 * 60 * 60);
        int nHour = (nSec / (60 * 60)) % 24;
        int nMin = ((nSec / 60)) % 60;
        int nsSec = nSec % 60;
        string strText = string.Empty;
        // Shows the largest unit that is not zero together with the next smaller unit, even when
        // that smaller unit is zero, so 90061 shows only days and hours. Zero or negative input
        // returns an empty string.
        if (nDay > 0)
        {
            CData_AttributeName_Element vAttributeName = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeDay");
            strText = SystemTextManager.ModifyString(vAttributeName.m_Name, "%d", nDay);

            vAttributeName = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeHour");
            strText += SystemTextManager.ModifyString(vAttributeName.m_Name, "%d", nHour);
        }
        else if (nHour > 0)
        {
            CData_AttributeName_Element vAttributeName = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeHour");
            strText = SystemTextManager.ModifyString(vAttributeName.m_Name, "%d", nHour);

            vAttributeName = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeMin");
            strText += SystemTextManager.ModifyString(vAttributeName.m_Name, "%d", nMin);
        }
        else if (nMin > 0)
        {
            CData_AttributeName_Element vAttributeName = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeMin");
            strText = SystemTextManager.ModifyString(vAttributeName.m_Name, "%d", nMin);

            vAttributeName = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeSecond");
            strText += SystemTextManager.ModifyString(vAttributeName.m_Name, "%d", nsSec);
        }
        else if (nsSec > 0)
        {
            CData_AttributeName_Element vAttributeName = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeSecond");
            strText = SystemTextManager.ModifyString(vAttributeName.m_Name, "%d", nsSec);

        }

        return strText;
    }

    public string GetStrTextTrim(string strText)
    {
        if ( strText == null )
        {
            return string.Empty;
        }
        // Only CR, LF and NUL are removed from both ends. Spaces and tabs are kept.
        char[] delChar = { '\r', '\n', '\x0' };
        return strText.Trim( delChar);
    }


    //计算位数
    public int CountBit(int Val)
    {
        // Counts set bits by adding neighbouring groups: pairs, then nibbles, bytes, half-words
        // and the full word. For example, 11 (binary 1011) becomes 6 after this step (pair counts
        // 1 and 2), then 2 + 1 = 3 after the next, and stays 3.
        Val = (Val & 0x55555555) + ((Val >> 1) & 0x55555555);
        Val = (Val & 0x33333333) + ((Val >> 2) & 0x33333333);
        Val = (Val & 0x0f0f0f0f) + ((Val >> 4) & 0x0f0f0f0f);
        Val = (Val & 0x00ff00ff) + ((Val >> 8) & 0x00ff00ff);
        Val = (Val & 0x0000ffff) + ((Val >> 16) & 0x0000ffff);
        return Val;
    }

    /// <summary>
    /// 获取创建时间
    /// </summary>
    /// <param name="nday"></param>
    /// <returns></returns>
    public DateTime GetTimeCreate(int nday)
    {
        // Creation time as wall clock in the configured zone.
        DateTime tmCreate = TransTimeToE8((int)UnitySystemConf.SystemData.m_uiCreateTime);
        DateTime time = dataTime;

        // 重置时间也计入到了上个小时
        if (tmCreate.Hour < nResetHour)
        {
            int nLast = (nResetHour - 1 - tmCreate.Hour) * 3600 + (59 - tmCreate.Minute) * 60 + 60 - tmCreate.Second;
            time = TransTimeToE8((int)(UnitySystemConf.SystemData.m_uiCreateTime + (nday - 1) * 24 * 3600 + nLast));
        }
        else
        {
            int nLast = (23 + nResetHour - tmCreate.Hour) * 3600 + (59 - tmCreate.Minute) * 60 + 60 - tmCreate.Second;
            time = TransTimeToE8((int)(UnitySystemConf.SystemData.m_uiCreateTime + (nday - 1) * 24 * 3600 + nLast));
        }

        return time;
    }
    public DateTime CalTimeEnd(uint uiTime,int nday)
    {
        // Uses the same boundary arithmetic as GetTimeCreate, starting from any given uiTime.
        DateTime tmCreate = TransTimeToE8((int)uiTime);
        DateTime time = dataTime;

        // 重置时间也计入到了上个小时
        if (tmCreate.Hour < nResetHour)
        {
            int nLast = (nResetHour - 1 - tmCreate.Hour) * 3600 + (59 - tmCreate.Minute) * 60 + 60 - tmCreate.Second;
            time = TransTimeToE8((int)(uiTime + (nday - 1) * 24 * 3600 + nLast));
        }
        else
        {
            int nLast = (23 + nResetHour - tmCreate.Hour) * 3600 + (59 - tmCreate.Minute) * 60 + 60 - tmCreate.Second;
            time = TransTimeToE8((int)(uiTime + (nday - 1) * 24 * 3600 + nLast));
        }

        return time;
    }
	/// <summary>
	/// 根据商店ID获取结束时间
	/// </summary>
	/// <param name="nShopID"></param>
	/// <returns></returns>
	public DateTime GetTimeForActShop_End(int nShopID)
	{
        // For a shop that is missing, or that has neither open type 1 nor at least four end
        // values, the result stays at this epoch value.
        DateTime TomokTime = new DateTime(1970, 1, 1);
        DateTime time = new DateTime(1970, 1, 1);
		CData_ShopActiveOpenTime_Element vShop = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopID);
		if (vShop.GetError())
		{
			return TomokTime;
		}

        TomokTime = TransTimeToE8((int)GetSeverTime());

		// Open type 1 repeats weekly. The end weekday is the open weekday plus m_LastTime[0] days,
		// with Sunday counted as 7.
		if (vShop.m_OpenType == 1)
		{
            int iTomokDayOfWeek = 0;    // 从周日开始计算
            if (vShop.m_OpenDay[0] == (int)DayOfWeek.Sunday)
            {
                iTomokDayOfWeek = 7 + vShop.m_LastTime[0];
            }
            else
            {
                iTomokDayOfWeek = vShop.m_OpenDay[0] + vShop.m_LastTime[0];
            }

            // Turns the end weekday into the number of days from today, with Sunday as 7. For
            // example, open Monday (1) with a length of 3 gives a target of 4, and on Tuesday (2)
            // that leaves 2 days.
            int iCur = (int)TomokTime.DayOfWeek;
            if (iCur == 0)
            {
                iCur = iTomokDayOfWeek - 7;   // 今天是周日
            }else if( iTomokDayOfWeek -iCur >= 7 )
            {
                iCur = iTomokDayOfWeek - iCur - 7;
            }else{
                iCur = iTomokDayOfWeek - iCur;
            }

            // 重置时间也计入到了上个小时
            if (TomokTime.Hour < nResetHour)
            {
                int nLast = (nResetHour - 1 - TomokTime.Hour) * 3600 + (59 - TomokTime.Minute) * 60 + 60 - TomokTime.Second;
                time = TransTimeToE8((int)(GetSeverTime() + iCur * 24 * 3600 + nLast));
            }
            else
            {
                int nLast = (23 + nResetHour - TomokTime.Hour) * 3600 + (59 - TomokTime.Minute) * 60 + 60 - TomokTime.Second;
                time = TransTimeToE8((int)(GetSeverTime() + (iCur - 1) * 24 * 3600 + nLast));
            }
		}else if(vShop.m_LastTime.Length >= 4)  // 固定时间
		{
			time = new DateTime(vShop.m_LastTime[0],vShop.m_LastTime[1],vShop.m_LastTime[2],vShop.m_LastTime[3],0,0);
		}
		return time;
	}

	/// <summary>
	/// 根据商店ID获取开始时间
	/// </summary>
	/// <param name="nShopID"></param>
	/// <returns></returns>
	public DateTime GetTimeForActShop_Start(int nShopID)
	{
		DateTime time = new DateTime(1970,1,1);
		CData_ShopActiveOpenTime_Element vShop = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopID);
		if (vShop.GetError())
		{
			return time;
		}
		
		// The first four entries of m_OpenDay give the start as year, month, day and hour. With
		// fewer entries, the epoch value is returned.
		if(vShop.m_OpenDay.Length >= 4)
		{
			DateTime dt = new DateTime(vShop.m_OpenDay[0],vShop.m_OpenDay[1],vShop.m_OpenDay[2],vShop.m_OpenDay[3],0,0);	
			time = dt;
		}
		return time;
	}

    /// <summary>
    /// 是否是特殊活动(主要体现在运营界面
    /// </summary>
    /// <param name="nActID"></param>
    /// <returns></returns>
    public bool IsSpecialAct( int nActID )
    {
        bool bRet = false;
        CData_HolidayDate_Element vHoliday = CData_HolidayDate.GetInstance().GetValue_ByType(nActID);
        if (!vHoliday.GetError())
        {
            // Current time as wall clock in the configured zone.
            DateTime tmCur = CTools.Instance().TransTimeToE8((int)(CTools.Instance().GetSeverTime()));

            int nStartDate = vHoliday.m_StartDate;
            // Start and end dates use GetTime's digit layout for year, month and day, with the
            // hour fixed at 05:00.
            DateTime tmStart = new DateTime(nStartDate / 1000000, (nStartDate % 1000000) / 10000, (nStartDate % 10000) / 100, 5, 0, 0);
            int nEndDate = vHoliday.m_EndDate;
            DateTime tmEnd = new DateTime(nEndDate / 1000000, (nEndDate % 1000000) / 10000, (nEndDate % 10000) / 100, 5, 0, 0);
            TimeSpan tmd_End = tmCur.Subtract(tmEnd);
            TimeSpan tmd_Begin = tmStart.Subtract(tmCur);
            // Active while start ≤ now ≤ end, and both ends count as active.
            if (tmd_End.TotalSeconds <= 0 && tmd_Begin.TotalSeconds <= 0)
            {
                bRet = true;
            }
            
        }
        return bRet;
    }


    /// <summary>
    /// 商店是否开启
    /// </summary>
    /// <param name="nShopID"></param>
    /// <returns></returns>
    public bool IsActShopOpen(int nShopID)
    {
        CData_ShopActiveOpenTime_Element vShop = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopID);
        if (vShop.GetError())
        {
            return false;
        }
        // Shop IDs of 100 or more are always reported as closed.
        if (nShopID >= 100)
        {
            return false;
        }
        DateTime tmEnd = Instance().GetTimeForActShop_End(nShopID);
        DateTime tmStart = Instance().GetTimeForActShop_Start(nShopID);

        // GetServerTm and the shop times are all wall clock in the configured zone, so these
        // differences are direct.
        TimeSpan tmd_Start = this.GetServerTm().Subtract(tmStart);
        TimeSpan tmd_End = this.GetServerTm().Subtract(tmEnd);

        double dSecond = -tmd_End.TotalSeconds;
        // A shop is open while now has not passed its end. Only open type 2 also checks the start
        // time.
        bool bOpen = dSecond < 0 ? false : true;

        if (vShop.m_OpenType == 2)
        {
            bOpen &= tmd_Start.TotalSeconds < 0 ? false : true;
        }
        return bOpen;
    }

    public TimeSpan ActShopEndTime(int nShopID)
    {
        DateTime tmEnd = Instance().GetTimeForActShop_End(nShopID);
        // The span is negative while the shop is still open, and its size is the time remaining.
        TimeSpan tmd_End = this.GetServerTm().Subtract(tmEnd);
        return tmd_End;
    }

    /// <summary>
    /// 开启的天数（创角到开服类）
    /// </summary>
    /// <returns></returns>
    public int GetOpenServerDayNums()
    {
        int nDay = 0;
        // The day the server opens counts as day 1. Each reset boundary crossed since then adds
        // one.
        nDay = Instance().GetDayInterval( UnitySystemConf.SystemData.m_uiOpenServerTime , GetSeverTime() , 18000) + 1;
        return nDay;
    }

    /// <summary>
    /// 从Int32中获取某个Byte
    /// </summary>
    /// <param name="uiNum"></param>
    /// <param name="nType">3,2,1,0</param>
    /// <returns></returns>
    public uint GetNumFromInt32Byte(uint uiNum , int nType)
    {
        // nType 0 selects the lowest byte. For example, 0x12345678 with nType 2 gives 0x34.
        uint uiNumTemp = (uiNum >>(nType*8) )& 0xff;
        return uiNumTemp;
    }

    /// <summary>
    /// 公会开启天数
    /// </summary>
    /// <returns></returns>
    public int UnionOpenActDay()
    {
        int nDayDelay = 3;
        CData_ParameterConfig_Element vPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchOpenDelay");
        if (!vPara.GetError())
        {
            // int.Parse throws FormatException on a value that is not numeric, unlike the TryParse
            // used for the other parameters.
            nDayDelay = int.Parse( vPara.m_Value );
        }

        int nRet = 0;
        uint tmStart = UnitySystemConf.SystemData.m_uiOpenServerTime + (uint)(nDayDelay * 3600 * 24);
        // Moves the start forward a day at a time, up to four times, until it lands on Monday to
        // Friday in the configured zone. A Saturday start moves to Monday.
        for(int i = 0;i<4;++i)
        {
            DateTime tmCur = CTools.Instance().TransTimeToE8((int)tmStart);
            if ((int)tmCur.DayOfWeek >= (int)DayOfWeek.Monday && (int)tmCur.DayOfWeek <= (int)DayOfWeek.Friday)
            {
                break;
            }
            tmStart += (3600 * 24);
        }

		// The current time is passed as the old time, so the result is the number of days left
		// until the start, or 0 once the start is reached.
		nRet = GetDayInterval(GetSeverTime(), tmStart, 18000);
        return nRet;
    }

    /// <summary>
    /// 获取本地时间
    /// </summary>
    /// <returns></returns>
    public DateTime GetServerTm()
    {
        //亚洲8区
        CData_ParameterConfig_Element vPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TimeZone");
        int nCurTimeZone = 0;
        if ( vPara.GetError() || int.TryParse( vPara.m_Value, out nCurTimeZone) == false )
        {
            nCurTimeZone = 8;
        }

        // Gives the same value as GetTimeEx(GetSeverTime()): Unspecified kind, shifted by the
        // configured zone.
        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
        uint time = CTools.Instance().GetSeverTime();
        int nTimeZone = nCurTimeZone * 3600;
        DateTime dt_end = dt.AddSeconds(time);
        DateTime vCur = dt_end.AddSeconds(nTimeZone);
        return vCur;
    }

    /// <summary>
    /// ChangeMoneyIcon
    /// </summary>
    /// <param name="nMoneyID"></param>
    /// <returns></returns>
    public string ChangeMoneyIcon(int nMoneyID)
    {
        string strIconRet = string.Empty;
        CData_Item_Element vItem = CData_Item.GetInstance().GetValue_ByItemID(nMoneyID);
        if (!vItem.GetError())
        {
            // Listed icon names are replaced with other sprite names. Any other icon is returned
            // unchanged, and an item that is not in the table gives an empty string.
            switch (vItem.m_Icon)
            {
                case "item50":
                    strIconRet = "item_diamond";
                    break;
                case "item51":
                    strIconRet = "item_gold";
                    break;
                case "item53":
                    strIconRet = "item_pvpcurrency";
                    break;
                case "item54":
                    strIconRet = "item_springcurrency";
                    break;
                case "item55":
                    strIconRet = "item_coin_55";
                    break;
                case "item56":
                    strIconRet = "item_coin_56";
                    break;
                case "item58":
                    strIconRet = "item_coin_58";
                    break;
                case "item63":
                    strIconRet = "item_coin_63";
                    break;
                case "item64":
                    strIconRet = "item_coin_64";
                    break;
                case "pvpLv1":
                    strIconRet = "pvpreward1";
                    break;
                case "pvpLv2":
                    strIconRet = "pvpreward2";
                    break;
                case "pvpLv3":
                    strIconRet = "pvpreward3";
                    break;
                case "pvpLv4":
                    strIconRet = "pvpreward4";
                    break;
                default:
                    strIconRet = vItem.m_Icon;
                    break;
            }
        }

        return strIconRet;
    }

    public string GetColorByQuality(int qua)
    {
        CData_ParameterConfig_Element vPara = null;
        // Qualities 0 to 5 read ItemQualitycolor_<n>. Any other quality leaves vPara null, and the
        // method returns an empty string.
        switch (qua)
        {
            case 0:
                {
                    vPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_0");
                }
                break;
            case 1:
                {
                    vPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_1");
                }
                break;
            case 2:
                {
                    vPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_2");
                }
                break;
            case 3:
                {
                    vPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_3");
                }
                break;
            case 4:
                {
                    vPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_4");
                }
                break;
            case 5:
                {
                    vPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_5");
                }
                break;

        }
        if (vPara != null && !vPara.GetError())
        {
            return vPara.m_Value;
        }
        return string.Empty;
    }

	/// <summary>
	/// 判断该功能模块是否开放
	/// </summary>
	/// <param name="funcID"></param>
	/// <returns></returns>
	public bool IsOpenFunction(UInt16 usFunctionID)
	{
		bool bOpen = false;
		// Linear search of the function IDs stored in the system data.
		foreach (UInt16 funcID in UnitySystemConf.SystemData.m_vecFunctionIDs)
		{
			if (usFunctionID == funcID)
			{
				bOpen = true;
				break;
			}
		}
		return bOpen;
	}

    public void Back()
    {
        // 如果新手引导，则不允许返回
        if (Mgr.UI.GetPanel<CTutorialFocus>(FrameID.FRAME_FOCUSUI).actived)
        {
            return;
        }
        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity)
        {
            return;
        }

        // 如果是在活动副本之前返回按钮触发退出游戏
        if (!Mgr.UI.IsHasFrameBack())
        {
            if (UISceneLoading.Instance.m_SceneType == SceneType.mainCity)
            {
                CData_AttributeName_Element vRoleAttribute = DataHelper.GetValue_ByIndex_AttributeName("SystemMessage2");
                if (vRoleAttribute.GetError())
                {
                    return;
                }
                // The table text stores line breaks as the literal characters "/n".
                string strTips = vRoleAttribute.m_Name.Replace("/n", "\n");  // 修改字符串里的换行符
                // 二次确认提示
                SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, strTips, OnExitGame, null);
                data.strCmd = DataHelper.LanguageFormat("Confirm", string.Empty);
                data.strCancel = DataHelper.LanguageFormat("Cancel", string.Empty);           
                Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data);
            }
            return;
        }
        // 如果是没有打开任何界面
        if (Mgr.UI.GetCurOpenFrame() < 0)
        {
            return;
        }

        // 获得当前打开的界面
        string strFrameName = string.Empty;
        IFrame vCurFrame = Mgr.UI.GetActiveFrame(Mgr.UI.GetCurOpenFrame());
        if (vCurFrame != null)
        {
            strFrameName = Mgr.UI.GetActiveFrame(Mgr.UI.GetCurOpenFrame()).FrameObj.name;
        }

        // 界面当前的Click有.
        CData_UIButtonCloseList_Element vUIButtonCloseElement = CData_UIButtonCloseList.GetInstance().GetValue_ByFramName(strFrameName);
        if (!vUIButtonCloseElement.GetError())
        {
            // 获得类型名
            BaseFrame vFrame = Mgr.UI.GetOpenFrame(vUIButtonCloseElement.m_FramName) as BaseFrame;
            if (vFrame != null)
            {
                // Nothing is done unless that frame is the one currently on top.
                if (vFrame.frameID != Mgr.UI.GetCurOpenFrame())
                {
                    return;
                }
                // 脚本的类名
                string strScriptName = vFrame.FrameObj.name + "UI";

                // 获得脚本
                Component component = vFrame.FrameObj.GetComponent(strScriptName);
                UIScriptInfo vScriptInfo = null;
                if (component != null)
                {
                    vScriptInfo = component as UIScriptInfo;
                }
                else
                {
                    // 获得类指针
                    System.Type vType = System.Type.GetType(strScriptName);
                    // 寄到界面上去
                    vScriptInfo = vFrame.FrameObj.AddComponent(vType) as UIScriptInfo;
                }


                // 获得脚本类型对应的按钮
                System.Object vObj = vScriptInfo.GetType().GetField(vUIButtonCloseElement.m_CloseName).GetValue(vScriptInfo);
                if (vObj == null)
                {
                    return;
                }

                // 得到界面object
                GameObject vCloseObject = vObj as GameObject;
                // 如果不是
                if (vCloseObject == null)
                {
                    // 强制转换为UIwidget
                    if (vObj as UIWidget)
                    {
                        vCloseObject = (vObj as UIWidget).gameObject;
                    }
                    if (vObj as UISlider)
                    {
                        vCloseObject = (vObj as UISlider).gameObject;
                    }
                }

                // 脚本里找到的click
                UIEventListener.VoidDelegate vVoidDelegate = UIEventListener.Get(vCloseObject).onClick;
                // 等价于按了一次Click
                if (vVoidDelegate != null)
                {
                    vVoidDelegate(vCloseObject);
                }
            }
        }
    }

    private void OnExitGame(object obj)
    {
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }
    #endregion
}

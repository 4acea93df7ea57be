/*
 * Handles two server notifications and an exit prompt for the shared partial class. Chest item
 * notifications are processed only while the box panel is open. Item totals are summed per ID for
 * that panel, and type 7 items go to SendUseHero and may open the hero panel. All other items go
 * to the bag. ExitGame shows a confirm tip whose confirm callback quits the application.
 */
using UnityEngine;
using System.Collections.Generic;
using Image = UnityEngine.UI.Image;

using LitJson;

using UnityEngine.UI;

public partial class GameAllEx : UnitySystemConf.GameBaseAll
{

    private void RecvNotifyChestItem(Packet stPacket)
    {
        CCSMsgNotifyChestItem msg = (CCSMsgNotifyChestItem)PackUtil.Unpack(typeof(CCSMsgNotifyChestItem), stPacket);

        bool newheroget = false;

        // When the panel is not active the whole message is dropped, so no item reaches the bag.
        if (Mgr.UI.GetPanel<CAnduyaBox>(FrameID.FRAME_ANDUYABOX).actived == true) {
            Dictionary<int, int> dicAnduyar = new Dictionary<int, int>();
            // Sums quantities per item ID, so entries (5,3) and (5,2) become {5:5}. Type 7 items
            // are counted here too.
            for (int i = 0; i < msg.m_vecItem.Count; i++)
            {
                
                if (dicAnduyar.ContainsKey((int)msg.m_vecItem[i].uiItemID))
                {
                    dicAnduyar[(int)msg.m_vecItem[i].uiItemID]+= (int)msg.m_vecItem[i].uiItemNum;
                }
                else {
                    dicAnduyar.Add((int)msg.m_vecItem[i].uiItemID, (int)msg.m_vecItem[i].uiItemNum);
                }
            }
            for (int i = 0;i < msg.m_vecItem.Count;i++)
            {
                CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID((int)msg.m_vecItem[i].uiItemID);
                if (item.m_Type == 7)
                {
                    eOperHeroResult result = eOperHeroResult.OHR_ERROR;
                    // Item ID 1012 is checked against m_heroInfos and the hero table as key 12.
                    int heroID = (int)msg.m_vecItem[i].uiItemID;
                    SendUseHero(heroID, result);
                    newheroget = true;

                    // The hero panel opens only if the key is already in m_heroInfos and its table
                    // row loads without error. Otherwise only SendUseHero runs for this item.
                    if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroID - 1000))
                    {
                        
                        CData_Hero_Element table = CData_Hero.GetInstance().GetValue_ByID(heroID - 1000);
                        if (!table.GetError())
                        {
                            Mgr.UI.Active(FrameID.FRAME_GETHERO, heroID - 1000, true, eUIPrioType.Prio_Default);
                            Mgr.UI.GetPanel<CGetHero>(FrameID.FRAME_GETHERO).NewHero = false;
                            Mgr.UI.GetPanel<CGetHero>(FrameID.FRAME_GETHERO).BlackScreen(true);
                        }
                    }
                }
                else
                {
                    BagMgr.GetInstance().AddItem(msg.m_vecItem[i], true);
                }
            }
            Mgr.UI.GetPanel<CAnduyaBox>(FrameID.FRAME_ANDUYABOX).AddAnduyareward(dicAnduyar,newheroget);
        }
    }
	
	void NotifyTurnCard(Packet stPacket)
	{		
		S2CMsgNotifyTurnCard msg = (S2CMsgNotifyTurnCard)PackUtil.Unpack(typeof(S2CMsgNotifyTurnCard), stPacket);
		
        // Stores the server time at which this notification is handled, not any value taken from
        // the message.
        UnitySystemConf.SystemData.m_uiTurnCardCDServerTime = CTools.Instance().GetSeverTime();
	}
	
    void ExitGame()
    {
        CSystemTip.Instance.ResetView();

        string MsgText1 = DataHelper.LanguageFormat("ExitSupport", string.Empty);
        SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, MsgText1, OnExitGame, null);
        data.strCmd = DataHelper.LanguageFormat("Downloadinfo6", string.Empty);
        Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true, eUIPrioType.Prio_Default);
        
    }

    void OnExitGame(object obj)
    {
        // Application.Quit has no effect in the Unity editor, only in a built player.
        Application.Quit();
    }
}

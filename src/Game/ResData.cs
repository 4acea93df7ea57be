/*
 * Holds four public static lists of resource name strings, built once when the class is first used
 * and shared by every caller. Because the fields are mutable lists, adding or removing an entry
 * anywhere changes what all later readers see.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Game
{
    public class ResData
    {
        /// <summary>
        /// Entries keep their declared order; the region markers and the mix of leading and
        /// trailing commas have no effect on the contents.
        /// </summary>
        public static List<string> preUIRes = new List<string>()
        {
            #region common
            "common_jm_levelup",
            "common_guanka_guangzhu",
            "common_ui_useEXP"
            ,"common_ui_nuqi_press",
            "UI_Gunskill_yinji",
            "common_ui_zhan",
            "common_ui_vip",
			"common_ui_huodong","common_ui_icon_xing","common_ui_shouchong"
            ,"common_ui_shouchong_shanguang"
            ,"common_ui_7day_maincitybutton",
            "common_ui_herobar_maincitybutton",
            "common_ui_baoshi_xing",
            "common_ui_jinbi_liuguang",
            "common_ui_baoshi_liuguang",
            "common_ui_tili_liuguang",
            "common_ui_SquareButton_during",
            "common_ui_SquareButton",
			
            #endregion
        };


        /// <summary>
        /// Some names are also in other lists: common_ui_nuqi_press is in preUIRes too, and
        /// common_guanka_guangzhu is in both preUIRes and mapList. Code that merges lists will
        /// therefore see those names more than once.
        /// </summary>
        public static List<string> preFightRes = new List<string>()
        {
            "common_ui_fightshow",			
			"common_ui_nuqi_new01",
			"common_ui_nuqi_new02",
			"common_ui_nuqi_press",
            "common_yanchen",
            "common_jm_liuxing_chusheng",
			"Gunskill_nuqi_guiji"
			,"Gunskill_nuqi_light"
            ,"common_ui_beatgame_bgeffect"
             , "common_ui_beatgame_start"
             , "common_ui_beatgame_downtimeeff"
               , "common_ui_beatgame_restor"
			,"common_ui_beatgame_bgeffect2"
			, "common_yanchen01"
            , "Death_glow_sjh01"
            
            ,"common_ui_yanhua"
            ,"common_beijing"
            ,"Gunskill_nuqi_full"
            ,"common_ui_gunskillready"
            ,"common_ui_beatgame_restorlight"
            ,"common_ui_beatgame_downtimeeff_textidlel"
            ,"last_mon_kill_glow",
            "BattleDrop_baoxiang",
            "BaoxiangDropStartLight",
            "BaoxiangDropEndLight",
            "BaoxiangDropTrace"
            ,"Bullet_attack_aoe",
            "esfog_dissolve",
            "Battle_TiBuChuChang"
        };


        /// <summary>
        /// Like the other lists, this is a plain List&lt;string&gt; with no duplicate check, so a
        /// name added twice is stored twice.
        /// </summary>
        public static List<string> mapList = new List<string>()
        {
            "map_baoxiang_02_keep",
            "map_baoxiang_02_open",
            "MapPoint_blood",
            "MapPoint_challenge",
            "MapPoint_hard",
            "MapPoint_normal",
            "MapPoint_hard_4",
            "MapPoint_normal_4",
            "common_ui_cloud",
            "common_guanka_guangzhu",
            "common_ui_jingying",
            "common_ui_CircleButtonFlash"
        };

        /// <summary>
        /// Six entries. Repeats are allowed here as in the other lists.
        /// </summary>
        public static List<string> preLuaFightRes = new List<string>()
		{
			"fire_yetong_at1",			
			"fire_yetong_at2_a"
			,"fire_qianye_at6_a"
			,"fire_mon_daluer_at2",
            "fire_nvzhu_at1",
			"fire_nanzhu_at1"
		};
    }
}

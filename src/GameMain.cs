/*
 * Starts the game in a fixed order. Every data table is loaded first, then the Mgr object is
 * created and its UI set up. GameAllEx and SdkConector then get their own GameObjects, and the
 * login server frame is opened before the loading circle is hidden.
 */
using UnityEngine;

// The game's entry point, called by GameEntry once the game's bundle is loaded: creates the game's
// managers and opens the first screen.
public class GameMain
{
    public void StartUp()
    {
        Debug.Log("GameMain.StartUp");
        LoadTables();
        new GameObject("Mgr").AddComponent<Mgr>();
        Mgr.UI.Init();
        Mgr.Instance.initServer.ReUpdateVersion(null);
        GameObject gameAll = new GameObject("GameAllEx");
        // Unity throws if the "GameAll" tag is not defined in the project's tag list.
        gameAll.tag = "GameAll";
        gameAll.AddComponent<GameAllEx>();
        new GameObject("SdkConector").AddComponent<SdkConector>();
        Mgr.UI.Active(FrameID.FRAME_LOGINSERVER);
        UICircle.Instance.HideCircle();
    }

    /// <summary>
    /// Each table's Init runs once, in this order, before any manager or frame is created.
    /// </summary>
    static void LoadTables()
    {
        CData_Readme.GetInstance().Init();
        CData_Recharge.GetInstance().Init();
        CData_RechargeConduit.GetInstance().Init();
        CData_ParameterConfig.GetInstance().Init();
        CData_AttributeName.GetInstance().Init();
        CData_LanguageChange.GetInstance().Init();
        CData_Item.GetInstance().Init();
        CData_Hero.GetInstance().Init();
        CData_Skill.GetInstance().Init();
        CData_Vip.GetInstance().Init();
        CData_Lords.GetInstance().Init();
        CData_PlayerHead.GetInstance().Init();
        CData_HeroShowPos.GetInstance().Init();
        CData_WorldCamera.GetInstance().Init();
        CData_EctypeCfg.GetInstance().Init();
        CData_EctypeStoryCfg.GetInstance().Init();
        CData_ShopActiveOpenTime.GetInstance().Init();
        CData_HolidayDate.GetInstance().Init();
        CData_NewServerDate.GetInstance().Init();
        CData_MonthReward.GetInstance().Init();
        CData_BuyPrice.GetInstance().Init();
        CData_Tutorial.GetInstance().Init();
        CData_UIButtonCloseList.GetInstance().Init();
        CData_Present.GetInstance().Init();
        CData_Exp.GetInstance().Init();
        CData_Pet.GetInstance().Init();
        CData_Gunskill.GetInstance().Init();
    }
}

using System;
using UnityEngine;
using Xunit;

public class TmpPanelsCheck
{
    [Fact]
    public void PanelsOpenAndAnswer()
    {
        GameRun.StartInCity();
        int n = 0;
        foreach (FrameID id in Enum.GetValues(typeof(FrameID)))
        {
            if (Mgr.UI.GetFrame(id) != null) n++;
        }
        Console.WriteLine("registered " + n + " of " + Enum.GetValues(typeof(FrameID)).Length);
        Assert.NotNull(CPVPEnter.Instance());
        Assert.Equal(-1, CPVPEnter.Instance().m_nPVPActTyp);
        Console.WriteLine("unionpvp in time " + Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsInActTime());
        Console.WriteLine("newserver in week " + Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).IsInWeek());
        Console.WriteLine("monthsign " + CBusAct.Instance().CheckMonthRewardRedPoint());
        UI_CityMainLogic.Instance().OpenLead(null);
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_ROlEFRAME));
        Mgr.UI.DeActive(FrameID.FRAME_ROlEFRAME);
        Mgr.UI.Active(FrameID.FRAME_FOCUSUI);
        Assert.True(CTutorialFocus.findBaseFrame("UI_CityMain"));
        Assert.True(CTutorialFocus.GetInstance().Focus("UI_CityMain", "MissionEnter"));
        CTutorialFocus.GetInstance().ShowTalkArrow(true, "Tap", 1, "");
        CTutorialFocus.GetInstance().ShowSkipBtn(0);
        Console.WriteLine(StandIn.Show());
        CTutorialFocus.GetInstance().ResetView();
        Assert.True(CTutorialFocus.TutorOpenFrame("UI_Poster"));
        Assert.True(Mgr.UI.Actived(FrameID.FRAME_POSTER));
        foreach (FrameID id in Enum.GetValues(typeof(FrameID)))
        {
            UIBasePanel p = Mgr.UI.GetFrame(id); if (p != null && p.GetType().Assembly.Location.Length > 0 && System.IO.File.Exists("/work/main/src/Panels/" + p.GetType().Name + ".cs") && !Mgr.UI.Actived(id)) { Console.WriteLine("open " + id); Mgr.UI.Active(id); }
        }
        StandIn.Frame();
        GameRun.Stop();
    }
}

/*
 * Drives the login screen through a running game. Each test starts GameRun, optionally seeding
 * saved preferences first, clicks controls by their path under the login root and reads labels and
 * marks off the visible child objects. Panel2 holds the area buttons and Panel1 the server buttons
 * of the chosen area; the helpers find both through their visible children. The tests cover the
 * area list, recent servers, falling back when the saved server is gone, logging in, a refused
 * connection and the debug-log preference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LoginTests : IDisposable
{
    /// <summary>
    /// xUnit calls Dispose after every test, so each test starts its own run and stops it here.
    /// </summary>
    public void Dispose()
    {
        GameRun.Stop();
    }

    private const string Root = "UIRoot/UI_LoginServer/";

    /// <summary>
    /// Inactive children are skipped, so the counts asserted below are those of the visible buttons
    /// only.
    /// </summary>
    private static List<GameObject> Children(string path)
    {
        List<GameObject> list = new List<GameObject>();
        foreach (Transform child in GameObject.Find(Root + path).transform)
        {
            if (child.gameObject.activeSelf)
            {
                list.Add(child.gameObject);
            }
        }
        return list;
    }

    private static GameObject ServerButton(string name)
    {
        // First throws when no visible server button carries that name, which fails the test
        // rather than returning null.
        return Children("Panel1").First(b => b.transform.FindChild("Label_ServerNameC").GetComponent<UILabel>().text == name);
    }

    /// <summary>
    /// A mark is a child object of the button, and it counts as set when that child is active.
    /// </summary>
    private static bool Marked(GameObject button, string mark)
    {
        return button.transform.FindChild(mark).gameObject.activeSelf;
    }

    [Fact]
    public void ServersAreListedByAreaWithTheirMarks()
    {
        GameRun.Start();
        GameRun.Click(Root + "Button_ChangeServer");
        // 11 servers make two areas; the recommended server 11 is current, in area 2.
        Assert.Equal(2, Children("Panel2").Count);
        GameObject current = ServerButton("Server 11");
        // Area 2 holds only server 11, the one left over after the first area of ten.
        Assert.Single(Children("Panel1"));
        Assert.True(Marked(current, "Sprite_Recommend") && Marked(current, "Sprite_checkon"));

        // Sends OnClick straight to the first enabled area button, as a tap would. The area it
        // opens lists ten servers.
        Children("Panel2").First(a => a.GetComponent<UIButton>().isEnabled).SendMessage("OnClick");
        Assert.Equal(10, Children("Panel1").Count);
        Assert.True(Marked(ServerButton("Server 10"), "Sprite_maintenance"));
        Assert.False(Marked(ServerButton("Server 3"), "Sprite_maintenance"));

        // Choosing a server writes its name onto the label of the change-server button.
        ServerButton("Server 3").SendMessage("OnClick");
        Assert.Equal("Server 3", GameObject.Find(Root + "Button_ChangeServer/Label_ServerName").GetComponent<UILabel>().text);
    }

    [Fact]
    public void MyServersListsTheRecentServersSaved()
    {
        // The callback runs before the game starts, so the screen reads this slash-separated list
        // of server ids. The names are sorted before comparing, so the display order is not
        // checked.
        GameRun.Start(() => PlayerPrefs.SetString("MyServerID", "3/7/12/"));
        GameRun.Click(Root + "Button_ChangeServer");
        GameRun.Click(Root + "Button_MyServer");
        // Server 12 is not in the list any more and is left out.
        Assert.Equal(new[] { "Server 3", "Server 7" }, Children("Panel1").Select(b => b.transform.FindChild("Label_ServerNameC").GetComponent<UILabel>().text).OrderBy(n => n));
    }

    [Fact]
    public void AnUnknownSavedServerFallsBackToTheLastServerAndSavesThatOne()
    {
        // The saved id 99 matches no server, so the screen falls back to the last server, 11.
        // After a successful login, 11 replaces the saved id and becomes the only recent-server
        // entry, "11/".
        GameRun.Start(() => PlayerPrefs.SetInt("ServerID", 99));
        Assert.Equal("Server 11", GameObject.Find(Root + "Button_ChangeServer/Label_ServerName").GetComponent<UILabel>().text);
        StandIn.Input("type " + Root + "Input1 dave");
        GameRun.Click(Root + "Button_LoginIn");
        // Until polls until the city frame is active. StandIn.Show() is only the message printed
        // if the wait fails.
        Assert.True(GameRun.Until(() => Mgr.UI.Actived(FrameID.FRAME_CITYMAIN)), StandIn.Show());
        Assert.Equal(11, PlayerPrefs.GetInt("ServerID"));
        Assert.Equal("11/", PlayerPrefs.GetString("MyServerID"));
    }

    [Fact]
    public void LoginByTypedNameFillsTheRoleAndOpensTheCity()
    {
        GameRun.Start();
        Assert.Equal("1.02.03", GameObject.Find(Root + "Label_Version").GetComponent<UILabel>().text);
        StandIn.Input("type " + Root + "Input1 alice");
        GameRun.Click(Root + "Button_LoginIn");
        // A second click while logging in starts no second login.
        GameRun.Click(Root + "Button_LoginIn");
        Assert.True(GameRun.Until(() => Mgr.UI.Actived(FrameID.FRAME_CITYMAIN)), StandIn.Show());
        // After login the login screen object is gone: Find returns null, which converts to false.
        Assert.False(GameObject.Find("UIRoot/UI_LoginServer"));
        Assert.True(UnitySystemConf.SystemData.isLogin);
        Assert.Equal("alice", UnitySystemConf.SystemData.m_strName);
        // Login also sets the dialog id to 1 and the loading screen's scene type to the main city,
        // and saves the typed name under AccoundID.
        Assert.Equal((short)1, UnitySystemConf.SystemData.shDialogID);
        Assert.Equal(SceneType.mainCity, UISceneLoading.Instance.m_SceneType);
        Assert.Equal("alice", PlayerPrefs.GetString("AccoundID"));
    }

    [Fact]
    public void ARefusedConnectionLeavesTheScreenUsable()
    {
        GameRun.Start();
        GameRun.Server.Stop();
        StandIn.Input("type " + Root + "Input1 carol");
        GameRun.Click(Root + "Button_LoginIn");
        // The failed connect's callback has run (a failed connect keeps isLogin set).
        Assert.True(GameRun.Until(() => GameRun.Log.Contains("SDK OnConnectCallBackRet 1")));
        // The login screen stays up and the socket reports no connection, so the same screen can
        // be used again.
        Assert.True(GameObject.Find("UIRoot/UI_LoginServer"));
        Assert.False(UnitySystemConf.GameBaseAll.mjfSorket.IsConnet());

        // With the server back, choosing the server again and logging in goes through.
        GameRun.Server.Start();
        // The second attempt picks server 11 through the list again. The name typed before the
        // failure is still the one logged in.
        GameRun.Click(Root + "Button_ChangeServer");
        ServerButton("Server 11").SendMessage("OnClick");
        GameRun.Click(Root + "Button_LoginIn");
        Assert.True(GameRun.Until(() => Mgr.UI.Actived(FrameID.FRAME_CITYMAIN)), StandIn.Show());
        Assert.Equal("carol", UnitySystemConf.SystemData.m_strName);
    }

    [Fact]
    public void TheSavedDebugLogPreferenceListsErrorsOnScreen()
    {
        // A saved DebugLog of "1" makes messages logged with Debug.LogError show up in the
        // on-screen mline text.
        GameRun.Start(() => PlayerPrefs.SetString("DebugLog", "1"));
        Debug.LogError("something broke");
        Assert.Contains("something broke", UnitySystemConf.GameBaseAll.mline);
    }
}

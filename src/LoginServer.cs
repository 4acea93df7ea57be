/*
 * Login screen that picks a game server, lists servers in pages of ten called areas, and starts
 * login. Creat runs Initialization once, which wires the buttons and calls RefServerList(true).
 * That call chooses the current server from PlayerPrefs, the recommended flag or the list's last
 * entry, without building any lists. The area and server lists are built by RefServerList(false)
 * from the change-server button. Every server choice goes through ShowCurServer, which sets the
 * area, the maintenance flag and the socket. Creat loads a recent-servers list from PlayerPrefs,
 * and Close saves it as a slash-separated string.
 */
using NetWork;
using System;
using System.Collections.Generic;
using UnityEngine;

internal class LoginServer : UIBasePanel
{
	/// <summary>
	/// Instance returns this. The constructor overwrites it, so it points at the newest panel
	/// built.
	/// </summary>
	private static LoginServer _Script;

	public GameObject m_UIView;

	public UI_LoginServerUI m_UIInfo;

	private int m_nCurServerID;

	/// <summary>
	/// Servers per area page. It is also the size at which SaveMyServerList drops the oldest recent
	/// entry.
	/// </summary>
	private int m_nOneAreaServerNum = 10;

	private int m_nAreaInfoNum;

	/// <summary>
	/// Area button to its 1-based area number.
	/// </summary>
	public Dictionary<GameObject, int> m_GetAreaBtnInfos = new Dictionary<GameObject, int>();

	/// <summary>
	/// Server button to the server ID it selects.
	/// </summary>
	public Dictionary<GameObject, int> m_GetServerBtnInfos = new Dictionary<GameObject, int>();

	public string _keepeffSelSvr = "common_ui_buttonflash";

	/// <summary>
	/// 1-based number of the area whose servers ShowUI lists; the matching area button is disabled.
	/// </summary>
	private int m_nCurAreaNo = 1;

	private int m_nServerInfoNum;

	/// <summary>
	/// Makes the enter-battle sound play only on the first direct login attempt.
	/// </summary>
	private bool isStartGame;

	private GameObject effSelSvr;

	public int nRecommendID;

	private bool m_bIsMaintenance;

	private int nMaxAreaNum;

	/// <summary>
	/// Number of server buttons currently shown; SortServerBtn uses it for layout.
	/// </summary>
	private int nCurMaxServerNum;

	/// <summary>
	/// Set on the first change-server click, so the lists are built once before the version check.
	/// </summary>
	private bool bInitArea;

	/// <summary>
	/// Recently used server IDs, with the most recent last.
	/// </summary>
	public List<int> MyServerList = new List<int>();

	public LoginServer(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
		LoginServer._Script = this;
		this.bHistory = false;
	}

	public override void Active(object arg)
	{
		base.Active(arg);
	}

	protected override void ActiveComplete()
	{
		this.Creat();
		base.ActiveComplete();
		// The notice frame opens each time this panel finishes activating, and Close destroys it
		// again.
		Mgr.UI.Active(FrameID.FRAME_NOTICE, null, true, eUIPrioType.Prio_Default);
	}

	public int GetServerID()
	{
		return this.m_nCurServerID;
	}

	public static LoginServer Instance()
	{
		if (LoginServer._Script == null)
		{
			// Creates the panel lazily if no instance was constructed yet.
			LoginServer._Script = new LoginServer(FrameID.FRAME_LOGINSERVER, Enum_PrefabName.UI_LoginServer, eUIPrioType.Prio_Default);
		}
		return LoginServer._Script;
	}

	public void Creat()
	{
		// Binding and the first server choice happen only on first creation. The recent list is
		// reloaded on every call.
		if (!base.BeCreate)
		{
			this.m_UIView = this.FrameObj;
			this.Initialization();
		}
		this.GetMyServerList();
		if (SdkConector.g_useAndroidAndIos)
		{
			Debug.Log("ARC showFBButton getShowGuestState: " + SdkConector.getShowGuestState());
			this.showFBButton(SdkConector.getShowGuestState());
		}
	}

	private void Initialization()
	{
		this.m_UIInfo = this.m_UIView.GetComponent<UI_LoginServerUI>();
		UIEventListener.Get(this.m_UIInfo.m_Button_ChangeID).onClick = new UIEventListener.VoidDelegate(this.OnBtnChangeID);
		UIEventListener.Get(this.m_UIInfo.m_Button_ChangeServer).onClick = new UIEventListener.VoidDelegate(this.OnBtnChangeServer);
		UIEventListener.Get(this.m_UIInfo.m_Button_LoginIn).onClick = new UIEventListener.VoidDelegate(this.OnBtnLoginIn);
		UIEventListener.Get(this.m_UIInfo.m_Button_Notice).onClick = new UIEventListener.VoidDelegate(this.OnBtnNotice);
		UIEventListener.Get(this.m_UIInfo.m_Button_MyServer).onClick = new UIEventListener.VoidDelegate(this.OnBtnMyServer);
		UIEventListener.Get(this.m_UIInfo.m_Button_FaceBook).onClick = new UIEventListener.VoidDelegate(this.OnBtnFaceBook);
		UIEventListener.Get(this.m_UIInfo.m_Button_Guest).onClick = new UIEventListener.VoidDelegate(this.OnBtnGuest);
		UIEventListener.Get(this.m_UIInfo.m_Button_Cancel).onClick = new UIEventListener.VoidDelegate(this.OnBtnFBCancel);
		this.m_UIInfo.m_Button_Server.SetActive(false);
		this.m_UIInfo.m_Button_ServerBig.SetActive(false);
		// The manual account input appears only on intranet builds.
		this.m_UIInfo.m_Input1.gameObject.SetActive(Mgr.Instance.bIntranet);
		this.m_UIInfo.m_Button_ChangeID.SetActive(false);
		this.RefServerList(true);
	}

	public void showFBButton(bool active)
	{
		// True shows the Facebook and guest buttons and hides login and cancel; false does the
		// reverse. Creat passes the SDK guest-state flag on mobile builds.
		this.m_UIInfo.m_Button_LoginIn.SetActive(!active);
		this.m_UIInfo.m_Button_Cancel.SetActive(!active);
		this.m_UIInfo.m_Button_FaceBook.SetActive(active);
		this.m_UIInfo.m_Button_Guest.SetActive(active);
	}

	public void RefServerList(bool bInit = false)
	{
		// The recommendation is refreshed first, so the fallback below uses the current list.
		this.InitRecommendID();
		this.m_nAreaInfoNum = 0;
		int serverId = 0;
		// The server is chosen once. The saved ID wins, then the recommended one. If neither
		// names a listed server, ShowCurServer falls back to the last one in the list.
		if (this.m_nCurServerID == 0)
		{
			if (PlayerPrefs.HasKey(JsonHashIDs.ServerID))
			{
				serverId = PlayerPrefs.GetInt(JsonHashIDs.ServerID);
			}
			else
			{
				serverId = this.nRecommendID;
			}
			this.m_nCurServerID = serverId;
		}
		// A non-zero m_nCurServerID from an earlier pick is kept and only shown again.
		this.ShowCurServer(this.m_nCurServerID);
		// The first call, from Initialization, skips the area and server buttons. They are built
		// when the player opens the server list.
		if (!bInit)
		{
			this.ShowArea();
			this.ShowUI();
		}
		this.ShowVer();
		// Removes the previous login-button effect before loading a fresh one, so repeated
		// refreshes do not stack effects.
		UnityEngine.Object.Destroy(this.effSelSvr);
		Game.ResourceManager.Instance.AddTaskLoad(this._keepeffSelSvr, new Action<UnityEngine.Object>(this.PlayEffSelSvr));
	}

	private void PlayEffSelSvr(UnityEngine.Object obj)
	{
		// Nothing is shown if the effect failed to load.
		if (obj == null)
		{
			return;
		}
		this.effSelSvr = (UnityEngine.Object.Instantiate(obj, this.m_UIInfo.m_Button_LoginIn.transform.position, Quaternion.identity) as GameObject);
		// Puts the effect ahead of the login label in render order, then parents it to the button
		// and scales it.
		ChangeRenderQueue.SetGoBeforeTarget(this.effSelSvr, this.m_UIInfo.m_Label_LoginIn);
		this.effSelSvr.transform.parent = this.m_UIInfo.m_Button_LoginIn.transform;
		this.effSelSvr.transform.localScale = new Vector3(0.95f, 1.1f, 1f);
	}

	private void ShowVer()
	{
		string localVersion = InitServerConfig.LocalVersion;
		string firstPart = string.Empty;
		string middlePart = string.Empty;
		string lastPart = string.Empty;
		// Example: "10203" gives 1, 02 and 03, shown as 1.02.03. The middle covers characters 1 to
		// Length-3 and the last part is the final two. A version of 3 characters or fewer shows
		// "..".
		if (localVersion.Length > 3)
		{
			firstPart = localVersion.Substring(0, 1);
			middlePart = localVersion.Substring(1, localVersion.Length - 3);
			lastPart = localVersion.Substring(localVersion.Length - 2, 2);
		}
		this.m_UIInfo.m_Label_Version.text = firstPart + "." + middlePart + "." + lastPart;
	}

	private void SaveMyServerList()
	{
		// The current server is also saved alone, as the next default for RefServerList.
		PlayerPrefs.SetInt(JsonHashIDs.ServerID, this.m_nCurServerID);
		for (int i = 0; i < this.MyServerList.Count; i++)
		{
			// Removes the first copy of the current ID, so adding it again moves it to the end.
			if (this.MyServerList[i] == this.m_nCurServerID)
			{
				this.MyServerList.Remove(this.MyServerList[i]);
				break;
			}
		}
		// With 10 or more entries, the oldest one at index 0 is dropped before appending.
		if (this.MyServerList.Count >= this.m_nOneAreaServerNum)
		{
			this.MyServerList.Remove(this.MyServerList[0]);
		}
		this.MyServerList.Add(this.m_nCurServerID);
		// Duplicates are skipped before writing. Each ID is followed by a slash, so [3, 7] is
		// saved as "3/7/".
		Dictionary<int, int> uniqueIds = new Dictionary<int, int>();
		for (int j = 0; j < this.MyServerList.Count; j++)
		{
			if (!uniqueIds.ContainsKey(this.MyServerList[j]))
			{
				uniqueIds.Add(this.MyServerList[j], this.MyServerList[j]);
			}
		}
		string savedList = string.Empty;
		foreach (int serverId in uniqueIds.Keys)
		{
			savedList += serverId;
			savedList += "/";
		}
		PlayerPrefs.SetString(JsonHashIDs.MyServerID, savedList);
	}

	private void GetMyServerList()
	{
		this.MyServerList.Clear();
		string savedList = PlayerPrefs.GetString(JsonHashIDs.MyServerID);
		// The trailing slash yields an empty last piece, which is skipped. A missing key gives an
		// empty string and an empty list. int.Parse throws on any non-numeric piece.
		string[] pieces = savedList.Split(new char[]
		{
			'/'
		});
		for (int i = 0; i < pieces.Length; i++)
		{
			if (!string.IsNullOrEmpty(pieces[i]))
			{
				this.MyServerList.Add(int.Parse(pieces[i]));
			}
		}
	}

	public void Close()
	{
		// The recent list is saved before the panel and notice frame are destroyed.
		this.SaveMyServerList();
		base.Destory();
		Mgr.UI.Destory(FrameID.FRAME_NOTICE);
	}

	private void ShowArea()
	{
		UIButton myServerButton = this.m_UIInfo.m_Button_MyServer.GetComponent<UIButton>();
		if (myServerButton != null)
		{
			myServerButton.isEnabled = true;
		}
		foreach (GameObject areaBtn in this.m_GetAreaBtnInfos.Keys)
		{
			UnityEngine.Object.Destroy(areaBtn);
		}
		this.m_GetAreaBtnInfos.Clear();
		int count = Mgr.Instance.initServer.serverConfig.GetGameServerList().Count;
		// Rounds up. 23 servers give 23/10 = 2 plus 1 for the remainder, so 3 areas; 20 servers
		// give exactly 2.
		this.nMaxAreaNum = count / this.m_nOneAreaServerNum + ((count % this.m_nOneAreaServerNum <= 0) ? 0 : 1);
		for (int i = 0; i < this.nMaxAreaNum; i++)
		{
			this.AddAreaBtn(i);
		}
	}

	private void AddAreaBtn(int nIndex)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.m_UIInfo.m_Button_ServerBig);
		gameObject.transform.parent = this.m_UIInfo.m_Panel2.transform;
		gameObject.transform.localScale = Vector3.one;
		float topY = 115f;
		// y = 115 - rowsFromLast*75, so the last area sits at the top. With 3 areas, indices 0, 1
		// and 2 get y = -35, 40 and 115.
		int rowsFromLast = this.nMaxAreaNum - this.m_nAreaInfoNum - 1;
		gameObject.transform.localPosition = new Vector3(0f, topY - rowsFromLast * 75f, 0f);
		gameObject.SetActive(true);
		// Incremented first, so the area numbers stored and compared below are 1-based.
		this.m_nAreaInfoNum++;
		UIButton button = gameObject.GetComponent<UIButton>();
		if (button != null)
		{
			button.isEnabled = (this.m_nAreaInfoNum != this.m_nCurAreaNo);
		}
		this.m_GetAreaBtnInfos.Add(gameObject, this.m_nAreaInfoNum);
		UILabel rangeLabel = gameObject.transform.FindChild("Label_ServerBig").GetComponent<UILabel>();
		// Area n covers servers 10n-9 to 10n; area 2, for example, shows "11 - 20". The range
		// replaces %d in the loginnum text.
		int firstServerNo = this.m_nAreaInfoNum * 10 - 9;
		string range = firstServerNo.ToString() + " - " + this.m_nAreaInfoNum * 10;
		CData_AttributeName_Element loginNumText = DataHelper.GetValue_ByIndex_AttributeName("loginnum");
		if (rangeLabel != null)
		{
			rangeLabel.text = SystemTextManager.ModifyString(loginNumText.m_Name, "%d", new object[]
			{
				range
			});
		}
		UIEventListener.Get(gameObject).onClick = new UIEventListener.VoidDelegate(this.OnAreaBtnCloose);
	}

	public void OnAreaBtnCloose(GameObject go)
	{
		// An unknown button falls back to area 1.
		int areaNo = 1;
		if (this.m_GetAreaBtnInfos.ContainsKey(go))
		{
			areaNo = this.m_GetAreaBtnInfos[go];
		}
		this.m_nCurAreaNo = areaNo;
		foreach (GameObject areaBtn in this.m_GetAreaBtnInfos.Keys)
		{
			UIButton button = areaBtn.GetComponent<UIButton>();
			if (button != null)
			{
				// Only the chosen area's button is disabled, which marks it as current.
				button.isEnabled = (areaBtn != go);
			}
		}
		this.ShowUI();
		// The My Server button is enabled again because an area list is now shown.
		UIButton myServerButton = this.m_UIInfo.m_Button_MyServer.GetComponent<UIButton>();
		if (myServerButton != null)
		{
			myServerButton.isEnabled = true;
		}
	}

	public void ShowCurServer(int nServerID)
	{
		List<GameServerObj> gameServerList = Mgr.Instance.initServer.serverConfig.GetGameServerList();
		int count = gameServerList.Count;
		int listIndex = 0;
		Dictionary<int, GameServerObj> gameServerDic = Mgr.Instance.initServer.serverConfig.GetGameServerDic();
		// For a known server, the area comes from its list position: index 23 gives 23/10 + 1 =
		// area 3. If the ID is in the dictionary but not in the list, the index stays 0 and the
		// area is 1.
		if (gameServerDic.ContainsKey(nServerID))
		{
			for (int i = 0; i < count; i++)
			{
				if (gameServerList[i].ser_id == nServerID)
				{
					listIndex = i;
					break;
				}
			}
			this.m_nCurAreaNo = listIndex / this.m_nOneAreaServerNum + 1;
			this.m_UIInfo.m_Label_ServerName.text = gameServerDic[nServerID].ser_name;
			int recommendFlags = int.Parse(gameServerDic[nServerID].ser_recommend);
			// Bit 2 of ser_recommend marks maintenance and bit 1 marks recommended. int.Parse
			// throws if the field is not numeric.
			this.m_bIsMaintenance = (recommendFlags & 2) > 0;
			// The socket is initialized for the chosen server on every selection, before login.
			GameAllEx.Instance.InitSocket(nServerID);
		}
		else if (gameServerList.Count > 0)
		{
			// An unknown ID falls back to the last listed server and overwrites m_nCurServerID,
			// leaving the area number unchanged. An empty list changes nothing.
			int index = count - 1;
			this.m_UIInfo.m_Label_ServerName.text = gameServerList[index].ser_name;
			int ser_id = gameServerList[index].ser_id;
			this.m_nCurServerID = ser_id;
			if (gameServerDic.ContainsKey(ser_id))
			{
				int recommendFlags = int.Parse(gameServerDic[ser_id].ser_recommend);
				this.m_bIsMaintenance = (recommendFlags & 2) > 0;
			}
			GameAllEx.Instance.InitSocket(gameServerList[index].ser_id);
		}
	}

	private void ShowUI()
	{
		foreach (GameObject serverBtn in this.m_GetServerBtnInfos.Keys)
		{
			UnityEngine.Object.Destroy(serverBtn);
		}
		this.m_GetServerBtnInfos.Clear();
		this.m_nServerInfoNum = 0;
		// Position is 1-based. Area a takes positions (a-1)*10+1 to a*10, so area 2 takes 11 to
		// 20.
		int position = 1;
		using (List<GameServerObj>.Enumerator enumerator = Mgr.Instance.initServer.serverConfig.GetGameServerList().GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameServerObj server = enumerator.Current;
				if (position <= this.m_nCurAreaNo * this.m_nOneAreaServerNum && position > (this.m_nCurAreaNo - 1) * this.m_nOneAreaServerNum)
				{
					this.AddServerBtn(server);
				}
				position++;
			}
		}
		this.nCurMaxServerNum = this.m_GetServerBtnInfos.Count;
		this.SortServerBtn();
		// Refilling the account label here replaces any text in it with the saved account ID.
		this.ShowUserName();
	}

	private void InitRecommendID()
	{
		// Picks the first server with bit 1 set. If none has it, nRecommendID keeps its previous
		// value, which starts at 0.
		using (List<GameServerObj>.Enumerator enumerator = Mgr.Instance.initServer.serverConfig.GetGameServerList().GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameServerObj server = enumerator.Current;
				int recommendFlags = int.Parse(server.ser_recommend);
				if ((recommendFlags & 1) > 0)
				{
					this.nRecommendID = server.ser_id;
					break;
				}
			}
		}
	}

	private void SortServerBtn()
	{
		int order = 1;
		foreach (GameObject serverBtn in this.m_GetServerBtnInfos.Keys)
		{
			// The first button enumerated gets the highest slot and the last gets slot 0. Slots
			// fill two columns at x -180 and 170, with rows stepping down 75 from y 200. With 3
			// buttons, slots 2, 1 and 0 land at (-180,125), (170,200) and (-180,200).
			int slot = this.nCurMaxServerNum - order;
			serverBtn.transform.localPosition = new Vector3((float)(-180 + slot % 2 * 350), (float)(200 - slot / 2 * 75), 0f);
			order++;
		}
	}

	private void AddServerBtn(GameServerObj item)
	{
		// Parsed first, so a non-numeric ser_recommend throws before any button is created.
		int recommendFlags = int.Parse(item.ser_recommend);
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.m_UIInfo.m_Button_Server);
		gameObject.transform.parent = this.m_UIInfo.m_Panel1.transform;
		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.SetActive(true);
		UILabel nameLabel = gameObject.transform.FindChild("Label_ServerNameC").GetComponent<UILabel>();
		if (nameLabel != null)
		{
			nameLabel.text = item.ser_name;
		}
		UISprite checkSprite = gameObject.transform.FindChild("Sprite_checkon").GetComponent<UISprite>();
		if (checkSprite != null)
		{
			// The check mark and the recent tag both mark the currently chosen server.
			checkSprite.gameObject.SetActive(item.ser_id == this.m_nCurServerID);
		}
		// Recommended servers show the new and recommend tags; all others show the hot tag.
		bool isRecommended = (recommendFlags & 1) > 0;
		UISprite hotSprite = gameObject.transform.FindChild("Sprite_HotServer").GetComponent<UISprite>();
		if (hotSprite != null)
		{
			hotSprite.gameObject.SetActive(!isRecommended);
		}
		UISprite newSprite = gameObject.transform.FindChild("Sprite_newServer").GetComponent<UISprite>();
		if (newSprite != null)
		{
			newSprite.gameObject.SetActive(isRecommended);
		}
		UISprite recommendSprite = gameObject.transform.FindChild("Sprite_Recommend").GetComponent<UISprite>();
		if (recommendSprite != null)
		{
			recommendSprite.gameObject.SetActive(isRecommended);
		}
		bool isMaintenance = (recommendFlags & 2) > 0;
		UISprite maintenanceSprite = gameObject.transform.FindChild("Sprite_maintenance").GetComponent<UISprite>();
		if (maintenanceSprite != null)
		{
			maintenanceSprite.gameObject.SetActive(isMaintenance);
		}
		UISprite havePlayerSprite = gameObject.transform.FindChild("Sprite_haveplayer").GetComponent<UISprite>();
		if (havePlayerSprite != null)
		{
			// The have-player tag is always hidden.
			havePlayerSprite.gameObject.SetActive(false);
		}
		UISprite recentSprite = gameObject.transform.FindChild("Sprite_Recently").GetComponent<UISprite>();
		if (recentSprite != null)
		{
			recentSprite.gameObject.SetActive(item.ser_id == this.m_nCurServerID);
		}
		this.m_GetServerBtnInfos.Add(gameObject, item.ser_id);
		this.m_nServerInfoNum++;
		UIEventListener.Get(gameObject).onClick = new UIEventListener.VoidDelegate(this.OnServerBtnCloose);
	}

	public void OnServerBtnCloose(GameObject go)
	{
		// An unknown button yields ID 0. Unless 0 is a listed ID, ShowCurServer then replaces it
		// with the last server.
		int serverId = 0;
		if (this.m_GetServerBtnInfos.ContainsKey(go))
		{
			serverId = this.m_GetServerBtnInfos[go];
		}
		this.m_nCurServerID = serverId;
		this.ShowCurServer(this.m_nCurServerID);
		// Clears the logged-in flag, so OnBtnLoginIn accepts a new attempt for the new server.
		UnitySystemConf.SystemData.isLogin = false;
		UnitySystemConf.SystemData.shDialogID = -1;
	}

	private void OnBtnChangeServer(GameObject go)
	{
		// The first click builds the lists at once. Every click then re-checks the version, and
		// OnCheckVersionComplete rebuilds the lists.
		if (!this.bInitArea)
		{
			this.bInitArea = true;
			this.RefServerList(false);
		}
		Mgr.Instance.initServer.ReUpdateVersion(new OnMsgDelegate(this.OnCheckVersionComplete));
	}

	private void OnCheckVersionComplete(object obj)
	{
		this.RefServerList(false);
	}

	private void OnBtnChangeID(GameObject go)
	{
	}

	private void OnBtnLoginIn(GameObject go)
	{
		// The maintenance tip is shown but does not stop the code below.
		if (this.m_bIsMaintenance)
		{
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10092, null);
		}
		// Ignores the click while a login is already flagged.
		if (UnitySystemConf.SystemData.isLogin)
		{
			return;
		}
		// Mobile non-intranet builds with SDK type -1 or 2 log in through the SDK. All others log
		// in directly with GetName and an empty password.
		if (SdkConector.g_useAndroidAndIos && !Mgr.Instance.bIntranet && (SdkConector.g_nSDKType == -1 || SdkConector.g_nSDKType == 2))
		{
			SdkConector.SdkLoginEx();
		}
		else
		{
			if (!this.isStartGame)
			{
				MusicPlayer.StartPlayMusic("Sounds/UI/enterbattle", false, 1f, true);
				this.isStartGame = true;
			}
			string name = this.GetName();
			string pw = string.Empty;
			GameAllEx.Instance.StartLogin(name, pw, false);
		}
	}

	private void OnBtnNotice(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRAME_NOTICE, null, true, eUIPrioType.Prio_Default);
	}

	private void OnBtnMyServer(GameObject go)
	{
		foreach (GameObject areaBtn in this.m_GetAreaBtnInfos.Keys)
		{
			UIButton button = areaBtn.GetComponent<UIButton>();
			if (button != null)
			{
				button.isEnabled = true;
			}
		}
		// Disabling this button marks the recent list as the active view, with every area button
		// enabled.
		UIButton myServerButton = go.GetComponent<UIButton>();
		if (myServerButton != null)
		{
			myServerButton.isEnabled = false;
		}
		foreach (GameObject serverBtn in this.m_GetServerBtnInfos.Keys)
		{
			UnityEngine.Object.Destroy(serverBtn);
		}
		this.m_GetServerBtnInfos.Clear();
		this.m_nServerInfoNum = 0;
		// With no recent servers, the server panel is left empty.
		if (this.MyServerList.Count <= 0)
		{
			return;
		}
		Dictionary<int, GameServerObj> gameServerDic = Mgr.Instance.initServer.serverConfig.GetGameServerDic();
		for (int i = 0; i < this.MyServerList.Count; i++)
		{
			// Saved IDs that are no longer in the server config are skipped.
			if (gameServerDic.ContainsKey(this.MyServerList[i]))
			{
				this.AddServerBtn(gameServerDic[this.MyServerList[i]]);
			}
		}
		this.nCurMaxServerNum = this.m_GetServerBtnInfos.Count;
		this.SortServerBtn();
	}

	private void OnBtnFaceBook(GameObject go)
	{
		SdkConector.SdkLogin();
	}

	private void OnBtnGuest(GameObject go)
	{
		SdkConector.SdkLoginEx();
	}

	private void OnBtnFBCancel(GameObject go)
	{
		SdkConector.SdkLogout();
	}

	public string GetName()
	{
		string result = string.Empty;
		// Uses the label text if it is set. Otherwise it loads the saved account ID and writes it
		// into the label too. Returns empty if neither exists.
		if (this.m_UIInfo.m_Label1.text != string.Empty)
		{
			result = this.m_UIInfo.m_Label1.text;
		}
		else
		{
			string accountId = string.Empty;
			if (PlayerPrefs.HasKey(JsonHashIDs.AccoundID))
			{
				accountId = PlayerPrefs.GetString(JsonHashIDs.AccoundID);
				if (accountId != string.Empty)
				{
					this.m_UIInfo.m_Label1.text = accountId;
					result = accountId;
				}
			}
		}
		return result;
	}

	public void ShowUserName()
	{
		// Cleared first, so a missing or empty saved ID leaves the label blank.
		this.m_UIInfo.m_Label1.text = string.Empty;
		string accountId = string.Empty;
		if (PlayerPrefs.HasKey(JsonHashIDs.AccoundID))
		{
			accountId = PlayerPrefs.GetString(JsonHashIDs.AccoundID);
			if (accountId != string.Empty)
			{
				this.m_UIInfo.m_Label1.text = accountId;
			}
		}
	}
}

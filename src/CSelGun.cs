using LitJson;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Full-screen panel for choosing one of four guns for the current PvP mode, or for the vortex
/// stage outside PvP.
/// </summary>
internal class CSelGun : UIBasePanel
{
	public GameObject m_UIView;

	/// <summary>
	/// Static, so the last-built panel's view is what every instance reads and writes.
	/// </summary>
	public static UI_SelGunUI m_UIinfo;

	public Dictionary<GameObject, int> m_GetGunBtnInfos = new Dictionary<GameObject, int>();

	private int m_nGunInfoNum;

	private int m_nCurGunID;

	public CSelGun(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
		this.bFullScreenUI = true;
	}

	public override void Active(object arg)
	{
		base.Active(arg);
	}

	protected override void InitView()
	{
		this.m_UIView = this.FrameObj;
		CSelGun.m_UIinfo = this.m_UIView.GetComponent<UI_SelGunUI>();
		CSelGun.m_UIinfo.m_Button_Gun.SetActive(false);
		UIEventListener.Get(CSelGun.m_UIinfo.m_Button_Close).onClick = new UIEventListener.VoidDelegate(this.OnClose);
		UIEventListener.Get(CSelGun.m_UIinfo.m_Button_confirm).onClick = new UIEventListener.VoidDelegate(this.OnConfirm);
	}

	public void OnClose(GameObject go)
	{
		// Buttons are destroyed and the counter is reset so the next open rebuilds all four from
		// position zero.
		base.DeActive();
		foreach (GameObject current in this.m_GetGunBtnInfos.Keys)
		{
			UnityEngine.Object.Destroy(current);
		}
		this.m_nGunInfoNum = 0;
		this.m_GetGunBtnInfos.Clear();
	}

	public void OnConfirm(GameObject go)
	{
		// -1 means no PvP mode is active. The choice is then stored only when the stage difficulty
		// equals 26.
		if (CPVPEnter.Instance().m_nPVPActTyp == -1)
		{
			if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == 26)
			{
				UnitySystemConf.SystemData.m_CurVortexGunID = this.m_nCurGunID;
			}
		}
		else
		{
			switch ((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
			{
			case PVPActType.PVPRankDef:
				UnitySystemConf.SystemData.m_GurPVPDefGunID = this.m_nCurGunID;
				break;
			case PVPActType.PVPRankAtt:
				UnitySystemConf.SystemData.m_GurPVPSelGun = this.m_nCurGunID;
				break;
			case PVPActType.PVPMoreHero:
				UnitySystemConf.SystemData.m_PVPMoreHeroGunID = this.m_nCurGunID;
				break;
			case PVPActType.UnionPVPDef:
				// This mode keeps the gun as a byte. IDs 1..4 fit.
				UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucGunID = (byte)this.m_nCurGunID;
				break;
			case PVPActType.UnionPVPAtt:
				UnitySystemConf.SystemData.m_CurUnionPVPAttGunID = this.m_nCurGunID;
				break;
			case PVPActType.UnionPvpFinalAtt:
				UnitySystemConf.SystemData.m_CurFinalAttGunID = this.m_nCurGunID;
				break;
			}
		}
		// Confirming always closes the panel, including when it is reached through OnSelGun.
		this.OnClose(null);
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		this.ShowUI();
	}

	public void ShowUI()
	{
		// Only the two rank modes reload the saved gun. Other modes keep whatever m_nCurGunID held
		// from the last selection.
		switch ((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
		{
		case PVPActType.PVPRankDef:
			this.m_nCurGunID = UnitySystemConf.SystemData.m_GurPVPDefGunID;
			break;
		case PVPActType.PVPRankAtt:
			this.m_nCurGunID = UnitySystemConf.SystemData.m_GurPVPSelGun;
			break;
		}
		// Gun IDs are 1..4, and the loop index is shifted by one.
		for (int i = 0; i < 4; i++)
		{
			this.AddGunBtn(i + 1);
		}
	}

	private void AddGunBtn(int nGunID)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(CSelGun.m_UIinfo.m_Button_Gun);
		gameObject.transform.parent = CSelGun.m_UIinfo.m_GameObject_GunListPanel.transform;
		gameObject.transform.localScale = Vector3.one;
		// x = -420 + n*280, giving -420, -140, 140 and 420 for the four buttons.
		gameObject.transform.localPosition = new Vector3((float)(-(float)(420 - this.m_nGunInfoNum * 280)), 0f, 0f);
		gameObject.SetActive(true);
		// The count is raised before the dictionary add at the end. Buttons are built in ID order
		// from a zero count, so the stored value equals nGunID.
		this.m_nGunInfoNum++;
		string text = string.Empty;
		CData_Gunskill_Element value_ByGunID = CData_Gunskill.GetInstance().GetValue_ByGunID(nGunID);
		if (!value_ByGunID.GetError())
		{
			text = value_ByGunID.m_GunPic;
		}
		UISprite component = gameObject.transform.FindChild("m_Sprite_Gun").GetComponent<UISprite>();
		if (component != null)
		{
			component.spriteName = text;
		}
		UISprite component2 = gameObject.transform.FindChild("Sprite_NoGun").GetComponent<UISprite>();
		if (component2 != null)
		{
			// Level 0 or below marks an unowned gun and shows the "no gun" overlay.
			component2.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) <= 0);
		}
		UILabel component3 = gameObject.transform.FindChild("Label_Gun").GetComponent<UILabel>();
		if (component3 != null)
		{
			component3.text = GunSkillData.GetInstance().GetGunNameByID(nGunID);
		}
		UILabel component4 = gameObject.transform.FindChild("m_Label_GunLevel").GetComponent<UILabel>();
		if (component4 != null)
		{
			component4.text = GunSkillData.GetInstance().GetGunLvByID(nGunID).ToString();
		}
		UILabel component5 = gameObject.transform.FindChild("Label_GunDec").GetComponent<UILabel>();
		CData_Skill_Element value_BySkillID = CData_Skill.GetInstance().GetValue_BySkillID(value_ByGunID.m_GunskillID);
		if (component5 != null && !value_BySkillID.GetError())
		{
			string text2 = value_BySkillID.m_SkillTipText;
			// Tip text stores line breaks as the literal "/n".
			text2 = text2.Replace("/n", "\n");
			int gunLvByID = GunSkillData.GetInstance().GetGunLvByID(nGunID);
			if (gunLvByID > 0)
			{
				// The damage line is wrapped in NGUI colour tags and added only for owned guns.
				text2 = text2 + "\n" + "[ffb93c]" + GunSkillData.GetInstance().GetGunHurtDespByIDAndGunLv(nGunID, gunLvByID) + "[-]";
			}
			component5.text = text2;
		}
		UILabel component6 = gameObject.transform.FindChild("m_Label_GunLevel").GetComponent<UILabel>();
		if (component6 != null)
		{
			component6.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) > 0);
		}
		UILabel component7 = gameObject.transform.FindChild("Label_GunLevelN").GetComponent<UILabel>();
		if (component7 != null)
		{
			component7.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) > 0);
		}
		UISprite component8 = gameObject.transform.FindChild("m_Sprite_GunEvoLogo").GetComponent<UISprite>();
		CData_Gunskill_Element value_ByGunID2 = CData_Gunskill.GetInstance().GetValue_ByGunID(nGunID);
		if (component8 != null && !value_ByGunID2.GetError())
		{
			// The evolution logo appears once the level reaches the table's m_EvolutionLv.
			component8.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) >= value_ByGunID2.m_EvolutionLv);
		}
		UISprite component9 = gameObject.transform.FindChild("Sprite_SelGunOn").GetComponent<UISprite>();
		if (component9 != null)
		{
			component9.gameObject.SetActive(this.m_nCurGunID == nGunID);
		}
		UIEventListener.Get(gameObject).onClick = new UIEventListener.VoidDelegate(this.OnSelGun);
		this.m_GetGunBtnInfos.Add(gameObject, this.m_nGunInfoNum);
	}

	private void OnSelGun(GameObject go)
	{
		// The dictionary value is the gun ID (see AddGunBtn). Unowned guns cannot be picked.
		int num = this.m_GetGunBtnInfos[go];
		if (GunSkillData.GetInstance().GetGunLvByID(num) <= 0)
		{
			return;
		}
		foreach (GameObject current in this.m_GetGunBtnInfos.Keys)
		{
			UISprite component = current.transform.FindChild("Sprite_SelGunOn").GetComponent<UISprite>();
			if (component != null)
			{
				component.gameObject.SetActive(current == go);
			}
		}
		this.m_nCurGunID = num;
		// OnConfirm saves the choice and closes this panel. The open team panels are refreshed
		// afterwards.
		this.OnConfirm(null);
		SelHeroFrame panel = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
		if (panel != null && panel.actived)
		{
			panel.SetGun(true);
		}
		CSelHeroMorePvP panel2 = Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP);
		if (panel2 != null && panel2.actived)
		{
			panel2.SetGun(true);
		}
		CUnionPvpFinalEditTeam panel3 = Mgr.UI.GetPanel<CUnionPvpFinalEditTeam>(FrameID.FRAME_UNIONPVPFINALEDITTEAM);
		if (panel3 != null && panel3.Actived)
		{
			panel3.SetGun(num);
		}
	}
}

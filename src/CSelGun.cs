/*
 * Shows four gun buttons, for gun IDs 1 to 4, so the player can pick a gun for the current PVP
 * mode, or for the world map when its difficulty is 26. ActiveComplete builds the buttons through
 * ShowUI and AddGunBtn. Each button is keyed in m_GetGunBtnInfos by its gun ID. Clicking an owned
 * gun marks it and stores it in UnitySystemConf.SystemData through OnConfirm. It then closes the
 * panel and tells any open team-editing panel. OnClose destroys the buttons and resets the
 * counter, so the next opening starts again at position 0.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

internal class CSelGun : UIBasePanel
{
	public GameObject m_UIView;

	/// <summary>
	/// Static, so it holds the component of whichever instance ran InitView last; AddGunBtn clones
	/// m_Button_Gun from it.
	/// </summary>
	public static UI_SelGunUI m_UIinfo;

	/// <summary>
	/// Maps each cloned button to the value of m_nGunInfoNum after its increment. This equals its
	/// gun ID because ShowUI adds IDs 1 to 4 starting from a counter of 0.
	/// </summary>
	public Dictionary<GameObject, int> m_GetGunBtnInfos = new Dictionary<GameObject, int>();

	/// <summary>
	/// Count of buttons placed so far. It sets the next button's x position and must be 0 before
	/// ShowUI runs, which OnClose ensures.
	/// </summary>
	private int m_nGunInfoNum;

	/// <summary>
	/// Gun shown as selected and written out by OnConfirm. ShowUI reloads it only for the two
	/// ranked PVP modes; otherwise the previous value is kept.
	/// </summary>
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
		// The template stays hidden; only its clones are shown.
		CSelGun.m_UIinfo.m_Button_Gun.SetActive(false);
		UIEventListener.Get(CSelGun.m_UIinfo.m_Button_Close).onClick = new UIEventListener.VoidDelegate(this.OnClose);
		UIEventListener.Get(CSelGun.m_UIinfo.m_Button_confirm).onClick = new UIEventListener.VoidDelegate(this.OnConfirm);
	}

	public void OnClose(GameObject go)
	{
		base.DeActive();
		// Destroys every cloned button and empties the map, so a reopened panel does not stack new
		// buttons on old ones or reuse stale keys.
		foreach (GameObject gunBtn in this.m_GetGunBtnInfos.Keys)
		{
			UnityEngine.Object.Destroy(gunBtn);
		}
		this.m_nGunInfoNum = 0;
		this.m_GetGunBtnInfos.Clear();
	}

	public void OnConfirm(GameObject go)
	{
		// A PVP type of -1 means no PVP activity. The pick is then saved only when the world map
		// difficulty is 26, and is otherwise discarded.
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
				// The byte cast keeps gun IDs 1 to 4 unchanged.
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
		// Confirming always closes the panel, whether or not a value was stored.
		this.OnClose(null);
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		this.ShowUI();
	}

	public void ShowUI()
	{
		// Other PVP types fall through and keep the current m_nCurGunID.
		switch ((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
		{
		case PVPActType.PVPRankDef:
			this.m_nCurGunID = UnitySystemConf.SystemData.m_GurPVPDefGunID;
			break;
		case PVPActType.PVPRankAtt:
			this.m_nCurGunID = UnitySystemConf.SystemData.m_GurPVPSelGun;
			break;
		}
		for (int i = 0; i < 4; i++)
		{
			this.AddGunBtn(i + 1);
		}
	}

	private void AddGunBtn(int nGunID)
	{
		GameObject gunBtn = (GameObject)UnityEngine.Object.Instantiate(CSelGun.m_UIinfo.m_Button_Gun);
		gunBtn.transform.parent = CSelGun.m_UIinfo.m_GameObject_GunListPanel.transform;
		gunBtn.transform.localScale = Vector3.one;
		// x = -(420 - n*280), so the four buttons land at -420, -140, 140 and 420.
		gunBtn.transform.localPosition = new Vector3(-(420 - this.m_nGunInfoNum * 280), 0f, 0f);
		gunBtn.SetActive(true);
		this.m_nGunInfoNum++;
		string gunPic = string.Empty;
		// On a lookup error the sprite name stays empty.
		CData_Gunskill_Element gunData = CData_Gunskill.GetInstance().GetValue_ByGunID(nGunID);
		if (!gunData.GetError())
		{
			gunPic = gunData.m_GunPic;
		}
		UISprite gunSprite = gunBtn.transform.FindChild("m_Sprite_Gun").GetComponent<UISprite>();
		if (gunSprite != null)
		{
			gunSprite.spriteName = gunPic;
		}
		UISprite noGunSprite = gunBtn.transform.FindChild("Sprite_NoGun").GetComponent<UISprite>();
		if (noGunSprite != null)
		{
			// The no-gun overlay shows for guns at level 0 or below.
			noGunSprite.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) <= 0);
		}
		UILabel nameLabel = gunBtn.transform.FindChild("Label_Gun").GetComponent<UILabel>();
		if (nameLabel != null)
		{
			nameLabel.text = GunSkillData.GetInstance().GetGunNameByID(nGunID);
		}
		UILabel levelLabel = gunBtn.transform.FindChild("m_Label_GunLevel").GetComponent<UILabel>();
		if (levelLabel != null)
		{
			levelLabel.text = GunSkillData.GetInstance().GetGunLvByID(nGunID).ToString();
		}
		UILabel descLabel = gunBtn.transform.FindChild("Label_GunDec").GetComponent<UILabel>();
		CData_Skill_Element skillData = CData_Skill.GetInstance().GetValue_BySkillID(gunData.m_GunskillID);
		if (descLabel != null && !skillData.GetError())
		{
			string tipText = skillData.m_SkillTipText;
			// Turns the two literal characters /n from the table into real line breaks. For guns
			// above level 0, the damage text is appended inside the NGUI colour tag
			// [ffb93c]...[-].
			tipText = tipText.Replace("/n", "\n");
			int gunLv = GunSkillData.GetInstance().GetGunLvByID(nGunID);
			if (gunLv > 0)
			{
				tipText = tipText + "\n" + "[ffb93c]" + GunSkillData.GetInstance().GetGunHurtDespByIDAndGunLv(nGunID, gunLv) + "[-]";
			}
			descLabel.text = tipText;
		}
		UILabel levelLabelAgain = gunBtn.transform.FindChild("m_Label_GunLevel").GetComponent<UILabel>();
		if (levelLabelAgain != null)
		{
			// The level label and its caption show only when the level is above 0.
			levelLabelAgain.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) > 0);
		}
		UILabel levelCaptionLabel = gunBtn.transform.FindChild("Label_GunLevelN").GetComponent<UILabel>();
		if (levelCaptionLabel != null)
		{
			levelCaptionLabel.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) > 0);
		}
		UISprite evoLogoSprite = gunBtn.transform.FindChild("m_Sprite_GunEvoLogo").GetComponent<UISprite>();
		CData_Gunskill_Element evoGunData = CData_Gunskill.GetInstance().GetValue_ByGunID(nGunID);
		if (evoLogoSprite != null && !evoGunData.GetError())
		{
			// The evolution logo appears once the gun level reaches the table's m_EvolutionLv.
			evoLogoSprite.gameObject.SetActive(GunSkillData.GetInstance().GetGunLvByID(nGunID) >= evoGunData.m_EvolutionLv);
		}
		UISprite selectedSprite = gunBtn.transform.FindChild("Sprite_SelGunOn").GetComponent<UISprite>();
		if (selectedSprite != null)
		{
			selectedSprite.gameObject.SetActive(this.m_nCurGunID == nGunID);
		}
		UIEventListener.Get(gunBtn).onClick = new UIEventListener.VoidDelegate(this.OnSelGun);
		this.m_GetGunBtnInfos.Add(gunBtn, this.m_nGunInfoNum);
	}

	private void OnSelGun(GameObject go)
	{
		// The stored value is the gun ID. A gun at level 0 or below ignores the click.
		int gunID = this.m_GetGunBtnInfos[go];
		if (GunSkillData.GetInstance().GetGunLvByID(gunID) <= 0)
		{
			return;
		}
		foreach (GameObject gunBtn in this.m_GetGunBtnInfos.Keys)
		{
			UISprite selectedSprite = gunBtn.transform.FindChild("Sprite_SelGunOn").GetComponent<UISprite>();
			if (selectedSprite != null)
			{
				selectedSprite.gameObject.SetActive(gunBtn == go);
			}
		}
		this.m_nCurGunID = gunID;
		// OnConfirm saves the pick and closes the panel, destroying the buttons. gunID was read
		// beforehand, so it is still valid for the notifications below.
		this.OnConfirm(null);
		// Each open team panel refreshes its gun display; the final-edit panel receives the ID
		// directly.
		SelHeroFrame selHeroFrame = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
		if (selHeroFrame != null && selHeroFrame.actived)
		{
			selHeroFrame.SetGun(true);
		}
		CSelHeroMorePvP morePvpPanel = Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP);
		if (morePvpPanel != null && morePvpPanel.actived)
		{
			morePvpPanel.SetGun(true);
		}
		CUnionPvpFinalEditTeam finalEditTeamPanel = Mgr.UI.GetPanel<CUnionPvpFinalEditTeam>(FrameID.FRAME_UNIONPVPFINALEDITTEAM);
		if (finalEditTeamPanel != null && finalEditTeamPanel.Actived)
		{
			finalEditTeamPanel.SetGun(gunID);
		}
	}
}

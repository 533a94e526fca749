using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using static TestScene;

public class UpgradeTests
{
	// A clickable NGUI control: the component on an object with its collider.
	static T Clickable<T>(GameObject parent, string name) where T : Component
	{
		T control = Widget<T>(parent, name);
		control.gameObject.AddComponent<BoxCollider>();
		return control;
	}

	// Gives every label, sprite and button field of a screen component its own widget object.
	static void FillWidgets(Component screen)
	{
		foreach (FieldInfo f in screen.GetType().GetFields())
			if (typeof(UIWidget).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(UIButton))
				f.SetValue(screen, Child(screen.gameObject, f.Name).AddComponent(f.FieldType));
	}

	// The kept managers (game centre, data, application), on slot 1 of a fresh save folder.
	static DataManager BootManagers()
	{
		Engine.Reset();
		string dir = Path.Combine(Path.GetTempPath(), "upgradetests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		DataManager data = TestScene.Boot(dir);
		ApplicationManager.IS_DLC1_SELECTED = false;
		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT1;
		return data;
	}

	// The rig room (RigRoomController) as the scene holds it: the attribute rows (five ItemAttrib
	// steps each, of the row's attribute), team panels and rig tiles, and the controller on its own
	// object with the tag the tiles look for. The rows gather their steps in Start, which the
	// controller's Start relies on, so the screen objects come up before the controller's.
	static RigRoomController BuildRigRoomController(out GameObject root)
	{
		root = new GameObject("RigRoomScreen");
		root.SetActive(false);
		RigAttributeHandler[] rows = new RigAttributeHandler[6];
		DataManager.RIG_ATTRIBUTES[] attributes = { DataManager.RIG_ATTRIBUTES.ARMOR, DataManager.RIG_ATTRIBUTES.TOTAL_DAMAGE,
			DataManager.RIG_ATTRIBUTES.SPEED, DataManager.RIG_ATTRIBUTES.RELOAD_SPEED, DataManager.RIG_ATTRIBUTES.FIELD_EFFECT,
			DataManager.RIG_ATTRIBUTES.EFFECT_RELOAD };
		for (int r = 0; r < 6; r++)
		{
			rows[r] = Widget<RigAttributeHandler>(root, "AttribRow" + r);
			for (int i = 0; i < 5; i++)
			{
				ItemAttrib item = Widget<ItemAttrib>(rows[r].gameObject, "Item" + i);
				item.AttribType = attributes[r];
				item.btnBack = Widget<UISprite>(item.gameObject, "Back");
				item.upgradeIcon = Widget<UISprite>(item.gameObject, "Icon");
			}
		}
		GameObject controller = new GameObject("RigRoom");
		controller.tag = "RigRoomController";
		controller.SetActive(false);
		RigRoomController room = controller.AddComponent<RigRoomController>();
		FillWidgets(room);
		room.ArmorUpgradesHandler = rows[0];
		room.TotalDamageUpgradesHandler = rows[1];
		room.SpeedUpgradesHandler = rows[2];
		room.ReloadSpeedsHandler = rows[3];
		room.FieldEffectHandler = rows[4];
		room.EffectReloadHandler = rows[5];
		room.FieldEffectStats = new UILabel[4];
		for (int i = 0; i < 4; i++)
			room.FieldEffectStats[i] = Widget<UILabel>(root, "FieldEffectStat" + i);
		room.TeamSelections = new OfficersTeamSelection[3];
		room.TeamInfo = new OfficersTeamInfoSection[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject team = Child(root, "Team0" + (i + 1));
			room.TeamSelections[i] = Widget<OfficersTeamSelection>(team, "Selection");
			room.TeamSelections[i].btnActive = Child(team, "Active");
			room.TeamSelections[i].btnInactive = Child(team, "Inactive");
			room.TeamSelections[i].Background = Widget<UISprite>(team, "Background");
			room.TeamInfo[i] = Widget<OfficersTeamInfoSection>(team, "Info");
			FillWidgets(room.TeamInfo[i]);
			room.TeamInfo[i].Avtive = Child(team, "InfoActive");
			room.TeamInfo[i].Inactive = Child(team, "InfoInactive");
		}
		room.rigs = new RigUnitController[10];
		for (int i = 0; i < 10; i++)
		{
			room.rigs[i] = Widget<RigUnitController>(root, "Rig" + i);
			FillWidgets(room.rigs[i]);
			room.rigs[i].COID = i;
		}
		return room;
	}

	static RigRoomController OpenRigRoom()
	{
		GameObject sounds = new GameObject("AudioManagerRigRoom");
		sounds.AddComponent<AudioSource>();
		sounds.AddComponent<AudioManagerRigRoom>();
		GameObject screen;
		RigRoomController room = BuildRigRoomController(out screen);
		screen.SetActive(true);
		room.gameObject.SetActive(true);
		Engine.Step();
		return room;
	}

	static string[] Steps(RigAttributeHandler row)
	{
		return Array.ConvertAll(row.GetComponentsInChildren<ItemAttrib>(), a => a.btnBack.spriteName);
	}

	// The selected rig's rows show its saved steps as bought and the next as ready. A tapped
	// ready step shows its value and cost; confirming buys it with nitrus, step after step, until
	// the nitrus falls short of the cost. A bought step, or a rig not owned, buys nothing. The
	// levels and the balance stand after a restart.
	[Fact]
	public void RigRoomBuysAttributeStepsWithNitrus()
	{
		DataManager data = BootManagers();
		string dir = Engine.PersistentDataPath;
		data.Set_Rig_Attribute(1, DataManager.RIG_ATTRIBUTES.ARMOR, 2);
		data.NitrousPerSlot = 45;
		RigRoomController room = OpenRigRoom();
		ItemAttrib[] armor = room.ArmorUpgradesHandler.GetComponentsInChildren<ItemAttrib>();

		// URANA is not owned: its ready step is not bought.
		room.rigs[3].gameObject.SendMessage("SelectCOUnit");
		room.SendMessage("SelectAttribUpgrade", armor[0].gameObject, SendMessageOptions.RequireReceiver);
		room.SendMessage("ConfirmAttribUpgrade", null, SendMessageOptions.RequireReceiver);
		Assert.Equal(0, data.GetRigCurrentLevel_Attrib(3, DataManager.RIG_ATTRIBUTES.ARMOR));
		// REI's field effect shows its own stats, not KALI's chain.
		room.rigs[7].gameObject.SendMessage("SelectCOUnit");
		Assert.Equal("Range : 20", room.FieldEffectStats[0].text);

		room.rigs[1].gameObject.SendMessage("SelectCOUnit");
		Assert.Equal("SHAKTI", room.Selected_Rig_Title.text);
		Assert.Equal(new[] { "unlockedBG", "unlockedBG", "ClickBG", "activeBG", "activeBG" }, Steps(room.ArmorUpgradesHandler));
		Assert.Equal("ClickBG", Steps(room.SpeedUpgradesHandler)[0]);
		room.SendMessage("SelectAttribUpgrade", armor[0].gameObject, SendMessageOptions.RequireReceiver);
		Assert.Equal(string.Empty, room.SelecteAttibuteCost.text);

		room.SendMessage("SelectAttribUpgrade", armor[2].gameObject, SendMessageOptions.RequireReceiver);
		Assert.Equal("borderThin", armor[2].btnBack.spriteName);
		Assert.Equal("ARMOR", room.SelectAttribTitle.text);
		Assert.Equal("0.6", room.SelecteAttibuteAmount.text);
		Assert.Equal("20", room.SelecteAttibuteCost.text);
		room.SendMessage("ConfirmAttribUpgrade", null, SendMessageOptions.RequireReceiver);
		Assert.Equal("25", room.NitusAmount.text);
		room.SendMessage("SelectAttribUpgrade", armor[3].gameObject, SendMessageOptions.RequireReceiver);
		room.SendMessage("ConfirmAttribUpgrade", null, SendMessageOptions.RequireReceiver);
		Assert.Equal("5", room.NitusAmount.text);
		// The last step costs 40.
		room.SendMessage("SelectAttribUpgrade", armor[4].gameObject, SendMessageOptions.RequireReceiver);
		room.SendMessage("ConfirmAttribUpgrade", null, SendMessageOptions.RequireReceiver);
		Assert.Equal(5, data.NitrousPerSlot);
		Assert.Empty(Engine.Exceptions);

		Engine.Reset();
		TestScene.Boot(dir);
		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT1;
		room = OpenRigRoom();
		room.rigs[1].gameObject.SendMessage("SelectCOUnit");
		Assert.Equal(new[] { "unlockedBG", "unlockedBG", "unlockedBG", "unlockedBG", "ClickBG" }, Steps(room.ArmorUpgradesHandler));
		Assert.Equal("5", room.NitusAmount.text);
		Assert.Empty(Engine.Exceptions);
	}

	// The tower upgrade screen (UpgradeUI) as the scene holds it: per tower a "TowerUpgrade_0N" group
	// with its level panel (upgrade button, cost label and cost group) and its progress stars, then the
	// attachment row, the command-centre specials and the confirmation box.
	static TowerUpgradeUI BuildTowerUpgradeScreen()
	{
		new GameObject("AudioManagerTowerUpgrade").AddComponent<AudioManagerTowerUpgrade>();
		GameObject root = new GameObject("UpgradeUI");
		root.SetActive(false);
		TowerUpgradeUI ui = root.AddComponent<TowerUpgradeUI>();
		ui.TowerUpgradeLeves = new TowerUpgradeLevelUpgrade[6];
		ui.towerProgress = new TowerProgress[6];
		ui.AttachmentImages = new UISprite[6];
		ui.AttachmentLockImages = new UISprite[6];
		ui.lblAttachmentCost = new UILabel[6];
		ui.UnlockButtons = new UIImageButton[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject tower = Child(root, "TowerUpgrade_0" + (i + 1));
			TowerUpgradeLevelUpgrade level = Widget<TowerUpgradeLevelUpgrade>(tower, "LevelUpgrade");
			level.btnUpgrade = Clickable<UIImageButton>(level.gameObject, "BtnUpgrade");
			level.CostGroup = Child(level.gameObject, "CostGroup");
			level.lblUpgradeCost = Widget<UILabel>(level.CostGroup, "lblCost");
			level.bar01_current = Widget<UISprite>(level.gameObject, "ArmorBar").gameObject.AddComponent<ProgressBarAnimation>();
			ui.TowerUpgradeLeves[i] = level;
			TowerProgress progress = Widget<TowerProgress>(tower, "Progress");
			progress.towerTypeForUpgrade = (DataManager.TOWER_TYPE)i;
			progress.progressStars = new UISprite[5];
			for (int s = 0; s < 5; s++)
				progress.progressStars[s] = Widget<UISprite>(progress.gameObject, "Star" + s);
			ui.towerProgress[i] = progress;
			ui.AttachmentImages[i] = Widget<UISprite>(tower, "Attachment");
			ui.AttachmentLockImages[i] = Widget<UISprite>(tower, "AttachmentLock");
			ui.lblAttachmentCost[i] = Widget<UILabel>(tower, "lblAttachmentCost");
			ui.UnlockButtons[i] = Clickable<UIImageButton>(tower, "BtnUnlock");
		}
		ui.infoBox = Child(root, "InfoBox");
		ui.infoBox.SetActive(false);
		ui.infoBoxConfirmMsg = Widget<UILabel>(ui.infoBox, "lblConfirm");
		ui.CommandCenterToggleMsgBox = Child(root, "CommandCenterMsgBox");
		ui.CommandCenterToggleMsgBoxInfo = Widget<UILabel>(ui.CommandCenterToggleMsgBox, "lblInfo");
		ui.ScrollPanel = Child(root, "ScrollPanel");
		ui.CommandCenterImpactDrive = Clickable<UISprite>(root, "BTN_Impulse").gameObject;
		ui.lblAvailableNitrus = Widget<UILabel>(root, "lblAvailableNitrus");
		ui.Tute_Message1 = Child(root, "Tute_Message1");
		ui.Tute_Message2 = Child(root, "Tute_Message2");
		ui.TimeGateCheck = Widget<UISprite>(root, "TimeGateCheck");
		ui.HealingCheck = Widget<UISprite>(root, "HealingCheck");
		ui.ImpactDriveCheck = Widget<UISprite>(root, "ImpactDriveCheck");
		ui.scaleMenu = Child(root, "Menu").transform;
		return ui;
	}

	// The rig room (rig_GUI) as the scene holds it: the team buttons, the ten rig checkboxes named
	// "RIG01".."RIG10" with their team-number label and background, the special-attack level boxes,
	// the team summaries and the select/buy/upgrade buttons.
	static RIGUIController BuildRigRoom()
	{
		GameObject root = new GameObject("RigUI");
		root.SetActive(false);
		RIGUIController rigRoom = root.AddComponent<RIGUIController>();
		for (int i = 0; i < 3; i++)
		{
			rigRoom.Teams[i] = Clickable<UICheckbox>(root, "Team" + (i + 1));
			rigRoom.Teams[i].gameObject.AddComponent<UIButton>();
			TeamHolder holder = Widget<TeamHolder>(root, "TeamHolder" + (i + 1));
			holder.TeamCO_Sprite = Widget<UISprite>(holder.gameObject, "CO");
			holder.TeamCO_SP_Sprite = Widget<UISprite>(holder.gameObject, "CO_SP");
			holder.TeamCO_SPupgrade_Label = Widget<UILabel>(holder.gameObject, "CO_SPupgrade");
			holder.TeamCO_FE_Label = Widget<UILabel>(holder.gameObject, "CO_FE");
			holder.TeamRIG_Sprite = Widget<UISprite>(holder.gameObject, "RIG");
			holder.TeamRIG_SP_Sprite = Widget<UISprite>(holder.gameObject, "RIG_SP");
			holder.TeamRIG_SPupgrade_Label = Widget<UILabel>(holder.gameObject, "RIG_SPupgrade");
			rigRoom.TeamInfo[i] = holder;
		}
		for (int i = 0; i < 10; i++)
		{
			rigRoom.RIGs[i] = Clickable<UICheckbox>(root, "RIG" + (i + 1).ToString("D2"));
			rigRoom.RIGs[i].gameObject.AddComponent<UIButton>();
			Widget<UILabel>(rigRoom.RIGs[i].gameObject, "TeamNo");
			Widget<UISprite>(rigRoom.RIGs[i].gameObject, "Background").spriteName = "RIG" + (i + 1).ToString("D2");
		}
		rigRoom.RIG_SPupgradeLevels = new UICheckbox[6];
		for (int i = 0; i < 6; i++)
		{
			rigRoom.RIG_SPupgradeLevels[i] = Clickable<UICheckbox>(root, "SPupgrade" + (i + 1));
			rigRoom.RIG_SPupgradeLevels[i].gameObject.AddComponent<UIButton>();
			Widget<UISprite>(rigRoom.RIG_SPupgradeLevels[i].gameObject, "Background");
		}
		rigRoom.RIG_AttrLbls = new UILabel[8];
		for (int i = 0; i < 8; i++)
			rigRoom.RIG_AttrLbls[i] = Widget<UILabel>(root, "lblAttr" + i);
		rigRoom.RIG_Sprite = Widget<UISprite>(root, "RIG_Sprite");
		rigRoom.BtnSelect = Clickable<UIImageButton>(root, "BtnSelect");
		rigRoom.BtnBuy = Clickable<UIImageButton>(root, "BtnBuy");
		rigRoom.BtnUpgrade = Clickable<UIImageButton>(root, "BtnUpgrade");
		return rigRoom;
	}

	[Fact]
	public void RigSpecialAttackUpgradeSavesLevelAndShowsIt()
	{
		DataManager data = BootManagers();
		data.SetNitrous(30);
		RIGUIController rigRoom = BuildRigRoom();
		rigRoom.gameObject.SetActive(true);
		Engine.Step();

		// Team 1 holds rig 0 (DOZER), which is owned: it can be upgraded, from its first level box.
		Assert.Equal("DOZER", rigRoom.RIG_AttrLbls[0].text);
		Assert.True(rigRoom.BtnUpgrade.gameObject.activeSelf);
		Assert.True(rigRoom.RIG_SPupgradeLevels[0].enabled);
		Assert.False(rigRoom.RIG_SPupgradeLevels[1].collider.enabled);

		rigRoom.gameObject.SendMessage("UpgradeSpecialAttack");
		rigRoom.gameObject.SendMessage("UpgradeSpecialAttack");

		// Two levels bought, the third box is next; the team summary shows the level. The code
		// charges nothing for it.
		Assert.False(rigRoom.RIG_SPupgradeLevels[0].enabled);
		Assert.False(rigRoom.RIG_SPupgradeLevels[1].enabled);
		Assert.True(rigRoom.RIG_SPupgradeLevels[1].collider.enabled);
		Assert.True(rigRoom.RIG_SPupgradeLevels[2].enabled);
		Assert.False(rigRoom.RIG_SPupgradeLevels[3].collider.enabled);
		Assert.Equal("2", rigRoom.TeamInfo[0].TeamRIG_SPupgrade_Label.text);

		data.Load(false);
		data.LoadPlayerDataNitrus();
		Assert.Equal(2, data.GetHeroUpgrade(ApplicationManager.HERO_TYPE.RIGG, 0));
		Assert.Equal(0, data.GetHeroUpgrade(ApplicationManager.HERO_TYPE.RIGG, 1));
		Assert.Equal(30, data.NitrousPerSlot);

		// Four more presses reach the top level, 6; one more press past it keeps 6 saved and shown.
		for (int i = 0; i < 5; i++)
			rigRoom.gameObject.SendMessage("UpgradeSpecialAttack");
		Assert.Equal("6", rigRoom.TeamInfo[0].TeamRIG_SPupgrade_Label.text);
		data.Load(false);
		Assert.Equal(6, data.GetHeroUpgrade(ApplicationManager.HERO_TYPE.RIGG, 0));

		// With team 1 on CO 10 and rig 10 (id 9), the reopened room's team summary shows
		// their sprites "CO10" and "RIG10".
		data.SetTeams(ApplicationManager.HERO_TYPE.CO, 0, 9);
		data.SetTeams(ApplicationManager.HERO_TYPE.RIGG, 0, 9);
		rigRoom = BuildRigRoom();
		rigRoom.gameObject.SetActive(true);
		Engine.Step();
		Assert.Equal("CO10", rigRoom.TeamInfo[0].TeamCO_Sprite.spriteName);
		Assert.Equal("RIG10", rigRoom.TeamInfo[0].TeamRIG_Sprite.spriteName);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TowerUpgradeSpendsNitrusSavesLevelAndShowsIt()
	{
		DataManager data = BootManagers();
		data.SetNitrous(30);
		TowerUpgradeUI ui = BuildTowerUpgradeScreen();
		ui.gameObject.SetActive(true);
		Engine.Step();

		TowerUpgradeLevelUpgrade rocket = ui.TowerUpgradeLeves[(int)DataManager.TOWER_TYPE.ROCKET];
		TowerUpgradeLevelUpgrade commandCenter = ui.TowerUpgradeLeves[(int)DataManager.TOWER_TYPE.COMMAND_CENTER];
		Assert.Equal("30", ui.lblAvailableNitrus.text);
		Assert.Equal("12", rocket.lblUpgradeCost.text);
		Assert.True(commandCenter.btnUpgrade.isEnabled);

		// The rocket's upgrade button, then the confirmation box's button.
		ui.gameObject.SendMessage("UpgradeToNextLevel", rocket.btnUpgrade.gameObject, SendMessageOptions.RequireReceiver);
		Assert.True(ui.infoBox.activeSelf);
		ui.gameObject.SendMessage("ConfirmUpgrade");
		ui.gameObject.SendMessage("UpgradeToNextLevel", rocket.btnUpgrade.gameObject, SendMessageOptions.RequireReceiver);
		ui.gameObject.SendMessage("ConfirmUpgrade");
		Engine.Run(30);

		// Two steps at 12 and 18 nitrus; the next costs 27, more than the 0 left.
		Assert.False(ui.infoBox.activeSelf);
		Assert.Equal("0", ui.lblAvailableNitrus.text);
		Assert.Equal("27", rocket.lblUpgradeCost.text);
		Assert.Equal(0.2f, rocket.bar01_current.GetComponent<UISprite>().fillAmount, 3);
		Assert.Equal(0f, ui.TowerUpgradeLeves[(int)DataManager.TOWER_TYPE.CANNON].bar01_current.GetComponent<UISprite>().fillAmount, 3);
		Assert.False(rocket.btnUpgrade.isEnabled);
		Assert.False(commandCenter.btnUpgrade.isEnabled);
		Assert.Equal("Star_bronse", ui.towerProgress[(int)DataManager.TOWER_TYPE.ROCKET].progressStars[0].spriteName);
		Assert.Equal("Star_empty", ui.towerProgress[(int)DataManager.TOWER_TYPE.CANNON].progressStars[0].spriteName);

		data.Load(false);
		data.LoadPlayerDataNitrus();
		Assert.Equal(2, data.GetTowerUpgradeLevel((int)DataManager.TOWER_TYPE.ROCKET));
		Assert.Equal(0, data.GetTowerUpgradeLevel((int)DataManager.TOWER_TYPE.CANNON));
		Assert.Equal(0, data.NitrousPerSlot);
		Assert.Empty(Engine.Exceptions);
	}
}

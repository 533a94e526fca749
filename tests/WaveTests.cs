using System;
using System.IO;
using UnityEngine;
using Xunit;

public class WaveTests
{
	// The kept managers as the boot leaves them, with slot 1 played and a fresh save.
	static DataManager BootManagers()
	{
		string dir = Path.Combine(Path.GetTempPath(), "wavetests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Engine.PersistentDataPath = dir;

		GameObject managers = new GameObject("ApplicationManager");
		DataManager data = managers.AddComponent<DataManager>();
		ApplicationManager app = managers.AddComponent<ApplicationManager>();
		app.dataManager = data;
		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT1;
		return data;
	}

	// The battle's game manager as a level scene carries it: GameManager2D, WaveData and
	// WaveManager on one object. The level's map prefab and HUD are not in the repository, so
	// GameManager2D's own Awake and Start stop early; WaveManager reads what it needs after them.
	static int EnemiesCountedForLevel(int level, bool bossBattle)
	{
		Engine.Reset();
		BootManagers();
		ApplicationManager.CurrentLevel = level;
		ApplicationManager.isBossBattle = bossBattle;
		LevelInfo.LevelID = level + 1;

		GameObject gameManager = new GameObject("GameManager");
		gameManager.AddComponent<GameManager2D>();
		gameManager.AddComponent<WaveData>();
		WaveManager waves = gameManager.AddComponent<WaveManager>();
		waves.CreepMakers = new GameObject[0];
		Engine.Step();

		foreach (Exception e in Engine.Exceptions)
			Assert.DoesNotContain("Wave", e.ToString());
		return ApplicationManager.current.EnemyCountForLevel;
	}

	// WaveManager counts the enemies of the plan WaveData holds for the level played:
	// Level_#1's 82 creeps; a boss battle plays level 21's plan whatever the current level; and
	// every campaign and DLC1 level the game can start has a plan WaveManager reads.
	[Fact]
	public void WaveManager_CountsThePlayedLevelsPlanFromWaveData()
	{
		try
		{
			Assert.Equal(82, EnemiesCountedForLevel(0, false));
			Assert.Equal(EnemiesCountedForLevel(21, false), EnemiesCountedForLevel(3, true));
			for (int level = 0; level < ApplicationManager.TeamsAllowedPerLevel.Length; level++)
				Assert.True(EnemiesCountedForLevel(level, false) > 0, "level " + level);
		}
		finally
		{
			ApplicationManager.isBossBattle = false;
			ApplicationManager.CurrentLevel = 0;
		}
	}

	static BoxCollider Trigger(string name, Vector3 position)
	{
		BoxCollider box = new GameObject(name).AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.transform.position = position;
		return box;
	}

	// DLC1 map: with no DLC1 level done, a map two ahead stays locked and its play does
	// nothing; the centre trigger over "Map_01" focuses map 23, and play starts Level_#23.
	[Fact]
	public void Dlc1Map_LaterMapStaysLocked_FirstMapStartsLevel23()
	{
		Engine.Reset();
		try
		{
			ApplicationManager.IS_DLC1_SELECTED = true;
			DataManager data = BootManagers();
			TestScene.BuyFullGame();
			Assert.True(data.IsGameUnlocked);

			GameObject handlerObject = new GameObject("CampaignHandlerDLC1");
			CampaignHandlerDLC1 handler = handlerObject.AddComponent<CampaignHandlerDLC1>();

			BoxCollider centre = Trigger("PlayButtonAction", Vector3.zero);
			CampaignDLC1PlayButtonAction action = centre.gameObject.AddComponent<CampaignDLC1PlayButtonAction>();
			action.CampainHandlerObject = handlerObject;
			action.BtnPlay = new GameObject("BtnPlay");
			action.BtnPlayLocked = new GameObject("BtnPlayLocked");
			action.BtnPlay.SetActive(false);

			BoxCollider map = Trigger("Map_03", Vector3.zero);
			Engine.Run(3);

			Assert.False(action.BtnPlay.activeSelf);
			Assert.True(handler.isMapUnlocked);
			handlerObject.SendMessage("StartLevel");
			Engine.Step();
			Assert.Empty(Engine.LevelsRequested);

			map.gameObject.name = "Map_01";
			Engine.Run(2);

			Assert.True(action.BtnPlay.activeSelf);
			Assert.False(handler.isMapUnlocked);
			handlerObject.SendMessage("StartLevel");
			Assert.Equal(22, ApplicationManager.CurrentLevel);
			Assert.Equal(23, LevelInfo.LevelID);
			Assert.Equal(ApplicationManager.TeamsAllowedPerLevel[22], ApplicationManager.NumerOfTeamsAllowed);
			Assert.Equal(new[] { "LoadingUI" }, Engine.LevelsRequested);
			Assert.Empty(Engine.Exceptions);
		}
		finally
		{
			ApplicationManager.IS_DLC1_SELECTED = false;
		}
	}

	static T Widget<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	// Officers' den: the CO tiles show owned COs and the team's badge; pressing an owned
	// tile offers it, and selecting it for the team saves it and moves the badge.
	[Fact]
	public void OfficersDen_TileOffersOwnedCO_SelectingMovesTeamBadge()
	{
		Engine.Reset();
		DataManager data = BootManagers();
		int teamCO = data.GetTeamArray(ApplicationManager.HERO_TYPE.CO)[0];
		int otherCO = teamCO == 1 ? 2 : 1;

		OfficersDenController den = Widget<OfficersDenController>("OfficersDen");
		den.TeamSelections = new OfficersTeamSelection[1];
		den.TeamSelections[0] = Widget<OfficersTeamSelection>("Team01");
		den.TeamSelections[0].btnActive = new GameObject("btnActive");
		den.TeamSelections[0].btnInactive = new GameObject("btnInactive");
		den.TeamSelections[0].Background = Widget<UISprite>("Background");
		OfficersTeamInfoSection info = Widget<OfficersTeamInfoSection>("TeamInfo01");
		info.Avtive = new GameObject("Active");
		info.Inactive = new GameObject("Inactive");
		info.SelectedCOImage = Widget<UISprite>("SelectedCOImage");
		info.SelectedRigImage = Widget<UISprite>("SelectedRigImage");
		info.COName = Widget<UILabel>("COName");
		info.RigName = Widget<UILabel>("RigName");
		info.COPassiveEffectName = Widget<UILabel>("COPassiveEffectName");
		info.COFieldEffectLevel = Widget<UILabel>("COFieldEffectLevel");
		den.TeamInfo = new OfficersTeamInfoSection[] { info };
		den.Selected_CO_Title = Widget<UILabel>("Title");
		den.Selected_CO_Desc = Widget<UILabel>("Desc");
		den.Selected_FieldEffect = Widget<UILabel>("FieldEffect");
		den.Selected_PassiveEffect = Widget<UILabel>("PassiveEffect");
		den.Selected_FieldEffect_Desc = Widget<UILabel>("FieldEffectDesc");
		den.Selected_PassiveEffect_Desc = Widget<UILabel>("PassiveEffectDesc");
		den.Selected_COSelectBtn = Widget<UIButton>("SelectBtn");
		den.ExperienceBar = Widget<UISlider>("ExperienceBar");
		den.FieldEffectBar = Widget<UISlider>("FieldEffectBar");
		den.PassiveEffectBar = Widget<UISlider>("PassiveEffectBar");
		den.ExperienceAmount = Widget<UILabel>("ExperienceAmount");
		den.SelectedCO_ExperiencetillNextLevel = Widget<UILabel>("TillNextLevel");
		den.Officers = new OfficersCoUnitController[10];
		for (int i = 0; i < den.Officers.Length; i++)
		{
			OfficersCoUnitController tile = Widget<OfficersCoUnitController>("CO" + i);
			tile.COID = i;
			tile.Background = Widget<UISprite>("Background");
			tile.TeamNumberBackground = Widget<UISprite>("TeamNumberBackground");
			tile.UI_TeamNumber = Widget<UILabel>("TeamNumber");
			den.Officers[i] = tile;
		}
		Engine.Step();

		Assert.Equal("1", den.Officers[teamCO].UI_TeamNumber.text);
		Assert.Equal(den.Officers[teamCO].Background.color, den.Officers[otherCO].Background.color);
		Assert.NotEqual(den.Officers[teamCO].Background.color, den.Officers[9].Background.color);

		den.Officers[otherCO].SendMessage("SelectCOUnit");
		Assert.True(den.Selected_COSelectBtn.gameObject.activeSelf);
		den.SendMessage("SelectTheCOForCurrentTeam");

		Assert.Equal(otherCO, data.GetTeamArray(ApplicationManager.HERO_TYPE.CO)[0]);
		Assert.Equal("1", den.Officers[otherCO].UI_TeamNumber.text);
		Assert.Equal(string.Empty, den.Officers[teamCO].UI_TeamNumber.text);
		Assert.Empty(Engine.Exceptions);
	}
}

using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using static TestScene;

public class BattleOutcomeTests
{
	// The kept managers as the boot leaves them, on slot 1 and the given save folder.
	static DataManager BootManagers(string dir)
	{
		DataManager data = TestScene.Boot(dir);
		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT1;
		return data;
	}

	// Sets every unset public object field of a scene script as the inspector would, with a fresh
	// widget (one per team for arrays), and wires the HUD's own parts in turn.
	static void Wire(Component owner, Component c, Transform parent, int teams, int depth)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			object value = f.GetValue(c);
			if ((type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) || (value != null && !(value is Array && ((Array)value).Length == 0)))
				continue;
			Array parts = Array.CreateInstance(type, f.FieldType.IsArray ? teams : 1);
			for (int i = 0; i < parts.Length; i++)
			{
				if (type.IsInstanceOfType(owner))
				{
					parts.SetValue(owner, i);
					continue;
				}
				GameObject go = new GameObject(f.Name);
				go.transform.parent = parent;
				go.AddComponent<BoxCollider>();
				if (type == typeof(GameObject))
					parts.SetValue(go, i);
				else if (type == typeof(Transform))
					parts.SetValue(go.transform, i);
				else
				{
					Component part = go.AddComponent(type);
					parts.SetValue(part, i);
					if (depth > 0)
						Wire(owner, part, go.transform, teams, depth - 1);
				}
			}
			f.SetValue(c, f.FieldType.IsArray ? parts : parts.GetValue(0));
		}
	}

	// A walking creep prefab with the parts its scripts look for; its stats come from
	// CreepDataHolder by prefabID.
	static GameObject CreepPrefab(int prefabID)
	{
		CreepAI2DShooting creep = TestScene.CreepPrefab<CreepAI2DShooting>("Creep", prefabID);
		creep.tag = "tag_Creep";
		creep.creepName = "Creep";
		creep.deathExplosionPrefab = Engine.NewPrefab("Explosion");
		creep.deathExplosionPrefab.AddComponent<Animator>();
		creep.deathExplosionPrefab.AddComponent<UnitExplosion>();
		TestScene.Sight(creep);
		return creep.gameObject;
	}

	static T Trigger<T>(string name, Vector3 at, float radius) where T : MonoBehaviour
	{
		GameObject go = new GameObject(name);
		go.transform.position = at;
		CircleCollider2D circle = go.AddComponent<CircleCollider2D>();
		circle.isTrigger = true;
		circle.radius = radius;
		return go.AddComponent<T>();
	}

	// A level scene as it is loaded: camera, A* map, the battle managers, one spawn point with the
	// creep prefab where the level's assets hold it, an invincibility gate in front of it and the
	// exit across the map, and the HUD holder the game manager turns on. The map art and the rig
	// prefabs are not in the repository.
	static GameManager2D Level(string dir, int level, int prefabID)
	{
		Engine.Reset();
		BootManagers(dir);
		// Past the free levels the full game has been bought.
		if (level >= 3)
			TestScene.BuyFullGame();
		ApplicationManager.CurrentLevel = level;
		LevelInfo.LevelID = level + 1;
		new GameObject("AudioManager").AddComponent<AudioManager>();

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 1f;

		TestScene.Map();

		GameObject creeps = new GameObject("CreepDataHolder");
		creeps.SetActive(false);
		CreepDataHolder holder = creeps.AddComponent<CreepDataHolder>();
		holder.creepsIDsForLevel = new int[] { prefabID };
		GameObject[] prefabs = (GameObject[])typeof(CreepDataHolder).GetField("creepPrefabHolder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(holder);
		prefabs[prefabID] = CreepPrefab(prefabID);
		creeps.SetActive(true);

		CreepTarget exit = Trigger<CreepTarget>("ExitPoint", new Vector3(3.5f, 0.5f, 0), 0.3f);
		exit.pointMoveDirection = CreepTarget.ExitPointMoveDirection.Up_Right;
		Trigger<CreepInvincibilityEndGate>("InvincibilityGate", new Vector3(-2.5f, 0.5f, 0), 0.3f);
		CreepMaker maker = Trigger<CreepMaker>("CreepMaker", new Vector3(-3.5f, 0.5f, 0), 0.05f);
		maker.targetPosition = exit.transform;
		maker.exitPoint = exit.transform;

		GameObject placement = new GameObject("TowerPlacementHandler");
		placement.tag = "tag_TowerPlacementHandler";
		placement.AddComponent<TowerPlacementHandler2D>();
		new GameObject("TeamManager").AddComponent<TeamManager2D>();
		new GameObject("COPassiveSkillManager").AddComponent<COPassiveSkillManager2D>();

		GameObject gameObject = new GameObject("GameManager");
		gameObject.SetActive(false);
		GameManager2D game = gameObject.AddComponent<GameManager2D>();
		gameObject.AddComponent<WaveData>();
		gameObject.AddComponent<WaveManager>().CreepMakers = new GameObject[] { maker.gameObject };
		game.HUD_NormalHoder = new GameObject("HUD_Normal");
		game.HUD_MobileHolder = new GameObject("HUD_Mobile");
		game.HUD_MobileHolder.SetActive(false);
		game.HUD_Controller = game.HUD_ControllerMobile = Child(game.HUD_MobileHolder, "HUD_Controller");
		HUDUIController hud = game.HUD_Controller.AddComponent<HUDUIController>();
		hud.gameManager = gameObject;
		Wire(hud, hud, hud.transform, ApplicationManager.TeamsAllowedPerLevel[level], 1);
		foreach (COSkillController portrait in hud.COSkillIndicators)
			portrait.COHolder.AddComponent<UISprite>();
		hud.NitrusDestination._Rotation.gameObject.AddComponent<Animator>();
		// The tower HUD's panels belong to tower building; here it stays closed.
		hud._TowerHUD2D.gameObject.SetActive(false);
		hud.RightGroup.AddComponent<TweenPosition>();
		hud.LeftGroup.AddComponent<TweenPosition>();
		hud.GameWonBtn.SetActive(false);
		hud.GameLostBtn.SetActive(false);
		// The win screen's bonus lines: the first one's fade starts the chain of bonuses.
		hud.MissionSuccessLivesNitusAward.gameObject.SetActive(false);
		TweenAlpha fade = hud.MissionSuccessLivesNitusAward.gameObject.AddComponent<TweenAlpha>();
		fade.eventReceiver = hud.gameObject;
		fade.callWhenFinished = "NitrusBonus1";
		hud.MissionSuccessVaultNitusAward.gameObject.AddComponent<TweenAlpha>();
		StarAnimContoller stars = hud.MissionSuccessStars.AddComponent<StarAnimContoller>();
		stars.starObjs = new GameObject[] { Child(hud.MissionSuccessStars, "Star1"), Child(hud.MissionSuccessStars, "Star2"), Child(hud.MissionSuccessStars, "Star3") };
		gameObject.SetActive(true);
		Engine.Run(3);
		return game;
	}

	static HUDUIController Hud(GameManager2D game)
	{
		return game.HUD_ControllerMobile.GetComponent<HUDUIController>();
	}

	// Only the two known gaps of a scene built without assets may have thrown: the level's map
	// prefab in GameManager2D.Awake and the rig prefabs the team manager tells the game started.
	static void AssertOnlyMissingAssetErrors()
	{
		foreach (Exception e in Engine.Exceptions)
			Assert.True(e.StackTrace.Contains("GameManager2D.Awake") || e.StackTrace.Contains("TeamManager2D.InformRigsThatGameHasStarted"), e.ToString());
	}

	static string NewSaveDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "battleoutcome-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	// Win: Play starts Level_#18's one wave; its creep comes from the spawn point, is shot
	// down past the gate (coins for the kill), and clearing the last wave with all 20 hearts wins
	// 3 stars, the one-time 20-heart, star and vault nitrus, which the win screen adds up, and the
	// next level, keeping the team's experience: all read back from the slot's save.
	[Fact]
	public void LastWaveCleared_WinsStarsAndExperienceSavedInSlot()
	{
		string dir = NewSaveDir();
		GameManager2D game = Level(dir, 17, 0);
		HUDUIController hud = Hud(game);
		DataManager data = ApplicationManager.current.dataManager;
		int nitrus = data.NitrousPerSlot + GameManager2D.AwardedNitrusPerLevel[17] + 3 * 5 + 1;
		int co = data.GetTeamArray(ApplicationManager.HERO_TYPE.CO)[0];
		Assert.Equal("20", hud.lblHearts.text);

		hud.SendMessage("StartBattle");
		// The team's rig hits a creep: 100 raw experience is 10 points.
		game.SetExperiencePoints(0, co, 100f);
		CreepAI2DBase creep = null;
		for (int frame = 0; frame < 600 && (creep == null || creep.IsInvincible()); frame++)
		{
			Engine.Step();
			creep = game.GetCreepByID("0-1");
		}
		Assert.NotNull(creep);
		Assert.False(creep.IsInvincible());
		creep.TakeDamage("Cannon|T1", 100000f, GameManager2D.UsedWeapon.ShortRange);
		Engine.Run(360);

		Assert.Equal(GameManager2D.GameState.Won, GameManager2D.Game_State);
		Assert.Equal((ApplicationManager.LevelStartCoins[17] + 10).ToString(), hud.lblCoins.text);
		Assert.True(hud.GameWonBtn.activeSelf);
		Assert.Equal(nitrus.ToString(), hud.lblNitrous.text);
		AssertOnlyMissingAssetErrors();

		Engine.Reset();
		DataManager reloaded = BootManagers(dir);
		Assert.Equal(3, reloaded.GetStarsPerLevelOnSlot(17));
		Assert.Equal(18, reloaded.LastLevelPlayed_OnSlot);
		Assert.Equal(10, reloaded.GetExperiencePoints(co));
		Assert.Equal(nitrus, reloaded.NitrousPerSlot);
	}

	// Loss: on Level_#1 the spawn point, asked as the wave manager asks it, sends two
	// Demirage bosses (10 hearts each) that walk out of the exit; the hearts run out, the level is
	// lost, and the slot gains no stars, no progress and no nitrus.
	[Fact]
	public void HeartsRunOut_LevelLostNothingGained()
	{
		string dir = NewSaveDir();
		GameManager2D game = Level(dir, 0, 12);
		HUDUIController hud = Hud(game);
		DataManager data = ApplicationManager.current.dataManager;
		int nitrusBefore = data.NitrousPerSlot;
		int lastLevelBefore = data.LastLevelPlayed_OnSlot;

		game.GetComponent<WaveManager>().CreepMakers[0].GetComponent<CreepMaker>().GenerateCreep(12, 2, 0.5f, false);
		for (int frame = 0; frame < 1800 && !hud.GameLostBtn.activeSelf; frame++)
			Engine.Step();

		Assert.Equal(GameManager2D.GameState.Lost, GameManager2D.Game_State);
		Assert.Equal("0", hud.lblHearts.text);
		Assert.Equal(80, ApplicationManager.current.EnemyCountForLevel);
		Assert.True(hud.GameLostBtn.activeSelf);
		Assert.False(hud.GameWonBtn.activeSelf);
		AssertOnlyMissingAssetErrors();

		Engine.Reset();
		DataManager reloaded = BootManagers(dir);
		Assert.Equal(0, reloaded.GetStarsPerLevelOnSlot(0));
		Assert.Equal(lastLevelBefore, reloaded.LastLevelPlayed_OnSlot);
		Assert.Equal(nitrusBefore, reloaded.NitrousPerSlot);
	}
}

using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SpecialBattleTests
{
	// The kept managers as the boot leaves them (game centre included), with slot 1 played and a
	// fresh save.
	static DataManager BootManagers()
	{
		string dir = Path.Combine(Path.GetTempPath(), "specialtests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		DataManager data = TestScene.Boot(dir);
		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT1;
		return data;
	}

	static GameObject Child(Component owner, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = owner.transform;
		return go;
	}

	// The scene's links of plain objects and widgets: every public field still empty gets an object
	// of its type under the owner (widgets carry a collider, as NGUI buttons do), and each linked
	// object gets the given scripts.
	static void LinkFields(MonoBehaviour owner, params Type[] scripts)
	{
		foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(owner) != null)
				continue;
			if (f.FieldType == typeof(GameObject))
			{
				GameObject go = Child(owner, f.Name);
				foreach (Type script in scripts)
					go.AddComponent(script);
				f.SetValue(owner, go);
			}
			else if (f.FieldType == typeof(Transform))
				f.SetValue(owner, Child(owner, f.Name).transform);
			else if (f.FieldType == typeof(Collider))
				f.SetValue(owner, Child(owner, f.Name).AddComponent<BoxCollider>());
			else if (f.FieldType == typeof(UILabel) || f.FieldType == typeof(UISprite) || f.FieldType == typeof(UISlider) || f.FieldType == typeof(UIAnchor))
			{
				GameObject go = Child(owner, f.Name);
				go.AddComponent<BoxCollider>();
				f.SetValue(owner, go.AddComponent(f.FieldType));
			}
		}
	}

	// A level scene's game manager of the given kind with what its Start reads: the camera, the
	// tower placement handler and the HUD's labels and buttons (the engine's screen is a phone's, so
	// the mobile HUD is the one used). The HUD prefab is not written, so
	// the HUD script's own set-up is left off; the game manager's calls into it still run.
	static T BattleScene<T>(int level) where T : GameManager2D
	{
		Engine.Reset();
		BootManagers();
		// Past the free levels the full game has been bought.
		if (level >= 3)
			TestScene.BuyFullGame();
		ApplicationManager.CurrentLevel = level;
		LevelInfo.LevelID = level + 1;
		new GameObject("AudioManager").AddComponent<AudioManager>();
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().orthographicSize = 7.75f;
		GameObject placement = new GameObject("TowerPlacementHandler");
		placement.tag = "tag_TowerPlacementHandler";
		placement.AddComponent<COPassiveSkillManager2D>();
		placement.AddComponent<TowerPlacementHandler2D>();

		GameObject holder = new GameObject("HUD_MobileHolder");
		holder.SetActive(false);
		HUDUIController hud = Child(holder.transform, "HUD").AddComponent<HUDUIController>();
		hud.enabled = false;
		LinkFields(hud);
		hud.COSkillIndicators = new COSkillController[3];
		for (int i = 0; i < hud.COSkillIndicators.Length; i++)
		{
			GameObject skill = Child(hud, "COSkill" + i);
			skill.SetActive(false);
			hud.COSkillIndicators[i] = skill.AddComponent<COSkillController>();
			LinkFields(hud.COSkillIndicators[i]);
		}
		hud.TowerHUDRaycastRestriction = Child(hud, "Restriction").AddComponent<RestrictRaycast>();

		GameObject gameManager = new GameObject("GameManager");
		gameManager.SetActive(false);
		T gm = gameManager.AddComponent<T>();
		gm.HUD_MobileHolder = holder;
		gm.HUD_ControllerMobile = hud.gameObject;
		return gm;
	}

	// The level's map prefab is not in the repository, so GameManager2D.Awake stops at loading it
	// (after its own set-up); nothing else may have failed.
	static void AssertOnlyTheMapIsMissing()
	{
		foreach (Exception e in Engine.Exceptions)
			Assert.True(e.StackTrace.Contains("GameManager2D.Awake"), e.ToString());
	}

	static TowerBase2D Base(string id, float x)
	{
		GameObject go = new GameObject("Base_" + id);
		go.SetActive(false);
		go.transform.position = new Vector3(x, 0f, 0f);
		go.AddComponent<BoxCollider2D>();
		TowerBase2D towerBase = go.AddComponent<TowerBase2D>();
		towerBase.BaseID = id;
		towerBase.TowerPlacementPosition = go;
		go.SetActive(true);
		return towerBase;
	}

	// The tutorial level as its scene holds it: the tutorial game manager linked to the handler of
	// message boxes, barriers, build spots and the drag hint prefab (a finger under it).
	static GameTutorialHandler TutorialScene(GameManager2DTutorial gm)
	{
		GameObject handler = new GameObject("TutorialHandler");
		handler.SetActive(false);
		GameTutorialHandler tutorial = handler.AddComponent<GameTutorialHandler>();
		tutorial.BARRIER = Child(tutorial, "Barriers").AddComponent<BarrierHandler>();
		LinkFields(tutorial.BARRIER);
		TowerBase2D[] bases = new TowerBase2D[7];
		for (int i = 0; i < bases.Length; i++)
			bases[i] = Base("B" + i, i * 2f - 6f);
		tutorial.base_CommandCenter_Build = bases[0];
		tutorial.base_FirstTower = bases[1];
		tutorial.base_SecondTower = bases[2];
		tutorial.base_ThirdTower = bases[3];
		tutorial.base_FourthTower = bases[4];
		tutorial.base_FifithTower = bases[5];
		tutorial.base_SixthTower = bases[6];
		tutorial._TowerBases = Child(tutorial, "Bases").AddComponent<TutorialTowerBaseHandler>();
		tutorial._TowerBases.allBases = bases;

		tutorial.DragRig = Engine.NewPrefab("DragRig");
		RigMovementTutorial drag = tutorial.DragRig.AddComponent<RigMovementTutorial>();
		GameObject finger = Child(drag, "Finger");
		finger.AddComponent<SpriteRenderer>();
		drag.Finger = finger.AddComponent<FingerScaling>();
		drag.Finger.RigMovementTut = drag;
		LinkFields(tutorial, typeof(TutorialMessageZoomHandler));
		tutorial.rigPosition.position = new Vector3(-4f, 0f, 0f);
		tutorial.rigEndPosition.position = new Vector3(4f, 0f, 0f);
		tutorial.bottomRightAnchor.transform.localPosition = new Vector3(640f, -400f, 0f);
		tutorial.topLeftAnchor.transform.localPosition = new Vector3(-640f, 400f, 0f);

		gm.TutorialHandlerMobile = tutorial;
		handler.SetActive(true);
		gm.gameObject.SetActive(true);
		return tutorial;
	}

	// The tutorial level steps through its messages as the player does what each asks:
	// the intro, the drag hint, the command centre spot, then one build spot at a time.
	[Fact]
	public void Tutorial_StepsForwardAsThePlayerBuilds()
	{
		GameManager2DTutorial gm = BattleScene<GameManager2DTutorial>(0);
		GameTutorialHandler tutorial = TutorialScene(gm);
		Engine.Run(40);
		Assert.True(tutorial.IntroMessage.activeSelf);
		Assert.Equal(GameTutorialHandler.TutorialStates.Initial, tutorial._States);
		Assert.All(tutorial._TowerBases.allBases, b => Assert.False(b.GetComponent<Collider2D>().enabled));

		// Intro OK: the rig is shown, then the steering step with the drag hint from rig to goal.
		tutorial.SendMessage("OK_Intro");
		Engine.Run(95);
		Assert.Equal(GameTutorialHandler.TutorialStates.Message_02, tutorial._States);
		Assert.True(tutorial.Message_002.activeSelf);
		Assert.False(tutorial.BARRIER.IntroBarrier.activeSelf);
		RigMovementTutorial hint = (RigMovementTutorial)UnityEngine.Object.FindObjectOfType(typeof(RigMovementTutorial));
		Engine.Run(30);
		Assert.InRange(hint.transform.position.x, -3.9f, 3.9f);

		// The rig's move order (GameManager2DTutorial.MoveGroundUnitToNewPosition in Message_02):
		// the hint goes, and 2 s later only the command centre spot is open.
		tutorial.Set_Message_003();
		Assert.False(hint.gameObject.activeSelf);
		Engine.Run(125);
		Assert.Equal(GameTutorialHandler.TutorialStates.Message_04, tutorial._States);
		Assert.True(tutorial.base_CommandCenter_Build.GetComponent<Collider2D>().enabled);
		Assert.False(tutorial.base_FirstTower.GetComponent<Collider2D>().enabled);

		// Its spot clicked (UserClicked_TowerBase in Message_04 opens the build menu there), and
		// the command centre built (Towercontrol2D.Start reports the build, then itself): the
		// first tower spot alone opens.
		tutorial.Set_Message_005();
		Assert.True(gm.AllowedToPlaceTower);
		GameObject commandCentre = new GameObject("CommandCentre");
		commandCentre.SetActive(false);
		tutorial.base_CommandCenter_Build.DisableCollider(null);
		gm.TowerConstructed((int)GameManager2D.Towers.TowerControl);
		Assert.Equal(GameTutorialHandler.TutorialStates.Message_05, tutorial._States);
		Assert.True(ApplicationManager.current.dataManager.IsAchivementExists("T_Build_a_tower"));
		gm.AddCommandCenterIntoGame(commandCentre.AddComponent<Towercontrol2D>(), 3, 5);
		Assert.Equal(GameTutorialHandler.TutorialStates.Message_06, tutorial._States);
		Assert.True(tutorial.Message_004.activeSelf);
		Assert.True(tutorial.base_FirstTower.GetComponent<Collider2D>().enabled);
		Assert.False(tutorial.base_SecondTower.GetComponent<Collider2D>().enabled);

		// Each tower built moves on one spot; after the third the rest open, then the play step.
		tutorial.base_FirstTower.DisableCollider(null);
		gm.TowerConstructed((int)GameManager2D.Towers.TowerCannon);
		Assert.Equal(GameTutorialHandler.TutorialStates.Message_06_01, tutorial._States);
		Assert.True(tutorial.base_SecondTower.GetComponent<Collider2D>().enabled);
		Assert.False(tutorial.base_FirstTower.GetComponent<Collider2D>().enabled);
		tutorial.base_SecondTower.DisableCollider(null);
		gm.TowerConstructed((int)GameManager2D.Towers.TowerRocket);
		Assert.Equal(GameTutorialHandler.TutorialStates.Message_06_02, tutorial._States);
		tutorial.base_ThirdTower.DisableCollider(null);
		gm.TowerConstructed((int)GameManager2D.Towers.TowerCannon);
		Assert.Equal(GameTutorialHandler.TutorialStates.Message_06_03_01, tutorial._States);
		Assert.True(tutorial.base_SixthTower.GetComponent<Collider2D>().enabled);
		Assert.False(tutorial.base_ThirdTower.GetComponent<Collider2D>().enabled);
		Engine.Run(190);
		Assert.Equal(GameTutorialHandler.TutorialStates.Message_07, tutorial._States);
		Assert.False(tutorial.BARRIER.Barrier_Play.enabled);
		gm.PlayButtonClicked();
		Assert.Equal(GameTutorialHandler.TutorialStates.Message_08, tutorial._States);
		AssertOnlyTheMapIsMissing();
	}

	// An enemy tower as its prefab carries it: collider, health bar, the explosion prefab, and the
	// other parts its kind links, made by the given set-up. Left inactive for the scene to link.
	static T EnemyTower<T>(string id, Vector3 position, Action<T> parts) where T : CreepAI2DFixed
	{
		GameObject go = new GameObject(id);
		go.SetActive(false);
		go.tag = "tag_Creep";
		go.transform.position = position;
		go.AddComponent<BoxCollider2D>();
		GameObject bar = Child(go.transform, "HealthBar");
		bar.AddComponent<HealthBar>().healthSprite = Child(bar.transform, "Health");
		T tower = go.AddComponent<T>();
		tower.CreepID = id;
		tower.HealthBarGameObject = bar;
		tower.groundPositionTransform = tower.EnemyBase = tower.center = go.transform;
		tower.EnemyTowerExplosionPrefabOne = Engine.NewPrefab("Explosion");
		tower.EnemyTowerExplosionPrefabOne.AddComponent<UnitExplosion>();
		parts(tower);
		return tower;
	}

	// Enemy-base battle: the base stays shielded while an enemy tower stands; the tower's
	// fall pays its gold and opens the base, and the base's fall wins the level with its stars.
	[Fact]
	public void BaseBattle_TowerFallOpensBase_BaseFallWinsTheLevel()
	{
		GameManager2D gm = BattleScene<GameManager2D>(4);
		gm.Game_Mode = GameManager2D.GameMode.DESTROY_ENEMYBASE;
		HUDUIController hud = gm.HUD_ControllerMobile.GetComponent<HUDUIController>();
		hud._TowerHUD2D = Child(hud, "TowerHUD").AddComponent<TowerHUD2D>();
		hud._TowerHUD2D.enabled = false;
		hud.GameWonBtn.SetActive(false);
		hud.MissionSuccessStars.AddComponent<StarAnimContoller>().starObjs = new[] { new GameObject("Star1"), new GameObject("Star2"), new GameObject("Star3") };

		EnemyTowerMortar mortar = EnemyTower<EnemyTowerMortar>("ET_1", new Vector3(3f, 0f, 0f), t =>
		{
			t.Mortar = Child(t, "Mortar").AddComponent<MortarHandler>();
			LinkFields(t.Mortar);
		});
		EnemyControl enemyBase = EnemyTower<EnemyControl>("ET_2", new Vector3(6f, 0f, 0f), t =>
		{
			t.ProgressBar = Child(t, "Progress").transform;
			t.gateBarrier = Child(t, "Gate");
		});
		GameObject managerObject = new GameObject("BaseBattleManager");
		managerObject.SetActive(false);
		BaseBattleManager manager = managerObject.AddComponent<BaseBattleManager>();
		manager.EnemyBases = new[] { enemyBase };
		manager.EnemyTowers = new CreepAI2DFixed[] { mortar };
		manager.boostReload = new[] { 30 };
		gm.BaseBattleMnger = manager;
		foreach (GameObject go in new[] { gm.gameObject, mortar.gameObject, enemyBase.gameObject, managerObject })
			go.SetActive(true);
		TowerHumanBase humanBase = new GameObject("HumanBase").AddComponent<TowerHumanBase>();
		Engine.Run(130);
		DataManager data = ApplicationManager.current.dataManager;

		// The player's own base loses a creep's hit once.
		float humanBaseHealth = humanBase.GetTowerHealth();
		humanBase.TakeDamage("creep", 100f, GameManager2D.UsedWeapon.ShortRange);
		Assert.Equal(humanBaseHealth - 100f, humanBase.GetTowerHealth());
		int nitrous = data.NitrousPerSlot;
		int gold = ApplicationManager.Gold;

		Assert.False(enemyBase.GetComponent<Collider2D>().enabled);
		enemyBase.TakeDamage("cannon", 1e6f, GameManager2D.UsedWeapon.ShortRange);
		Assert.True(enemyBase.IsAlive());

		mortar.TakeDamage("cannon", 1e6f, GameManager2D.UsedWeapon.ShortRange);
		Assert.True(ApplicationManager.Gold > gold);
		Assert.True(enemyBase.GetComponent<Collider2D>().enabled);
		Assert.False(enemyBase.gateBarrier.activeSelf);
		Assert.False(hud.GameWonBtn.activeSelf);

		enemyBase.TakeDamage("cannon", 1e6f, GameManager2D.UsedWeapon.ShortRange);
		Engine.Step();
		Assert.False(enemyBase);
		Assert.Equal(3, data.GetStarsPerLevelOnSlot(4, true));
		Assert.Equal(5, data.LastLevelPlayed_OnSlot);
		Assert.True(data.NitrousPerSlot > nitrous);
		Assert.True(hud.GameWonBtn.activeSelf);
		AssertOnlyTheMapIsMissing();
	}
}

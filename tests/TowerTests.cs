using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using static TestScene;

public class TowerTests
{
	// Every widget and object field of an NGUI panel left empty gets a widget of its own, as the
	// panel's prefab has them wired.
	static void Wire(MonoBehaviour panel)
	{
		foreach (FieldInfo f in panel.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(panel) != null)
				continue;
			if (f.FieldType == typeof(GameObject))
				f.SetValue(panel, Child(panel.gameObject, f.Name));
			else if (typeof(UIWidget).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(UISlider) || f.FieldType == typeof(UIAnchor))
			{
				GameObject widget = Child(panel.gameObject, f.Name);
				widget.AddComponent<BoxCollider>();
				f.SetValue(panel, widget.AddComponent(f.FieldType));
			}
		}
	}

	static T Panel<T>(TowerHUD2D hud) where T : TowerHUDMain
	{
		GameObject go = Child(hud.TowerHUDParent, typeof(T).Name);
		go.SetActive(false);
		T panel = go.AddComponent<T>();
		panel._TowerHUD2D = hud;
		Wire(panel);
		return panel;
	}

	// A range preview the placement handler pools: its two area sprites are found by name.
	static GameObject Demo<T>(string name) where T : MonoBehaviour
	{
		GameObject prefab = Engine.NewPrefab(name);
		Child(prefab, "AreaSprite");
		Child(prefab, "AreaThreshold");
		Wire(prefab.AddComponent<T>());
		return prefab;
	}

	// The pulse cannon tower prefab: TowerCannon2D with its build and upgrade animations, and its
	// HandleCannon on a range trigger of radius 1 (the weapon scales it to its range), firing
	// CannonBullets from its nozzle. The laser attachment sits switched off until bought.
	static GameObject CannonTowerPrefab()
	{
		GameObject prefab = Engine.NewPrefab("TowerCannon");
		prefab.tag = "tag_Tower";
		prefab.AddComponent<BoxCollider2D>();
		TowerCannon2D tower = prefab.AddComponent<TowerCannon2D>();
		tower.spriteGameObjaect = Child(prefab, "Sprite");
		tower.spriteGameObjaect.AddComponent<SpriteRenderer>();
		tower.spriteGameObjaect.AddComponent<Animator>();
		tower.mainAttachmentSprite = Child(prefab, "Attachment");
		tower.mainAttachmentSprite.AddComponent<SpriteRenderer>();
		tower.L4_SpriteAttachment = Child(prefab, "L4");
		tower.L6_SpriteAttachment = Child(prefab, "L6");
		tower.TowerBurn = Child(prefab, "Burn").AddComponent<TowerBurnHandler>();
		GameObject spawn = Child(prefab, "Spawn");
		spawn.AddComponent<Animator>();
		tower.TowerSpawnAnim = spawn.AddComponent<TowerSpawnAnimation>();
		tower.TowerSpawnAnim.ParentTower = tower;
		GameObject upgrade = Child(prefab, "Upgrade");
		upgrade.AddComponent<Animator>();
		tower.TowerUpgradeAnim = upgrade.AddComponent<TowerUpgradeAnimation>();
		tower.TowerUpgradeAnim.ParentTower = tower;
		tower.SpecialUpgradeTower = Child(prefab, "Laser");
		tower.SpecialUpgradeTower.SetActive(false);
		tower.laser = tower.SpecialUpgradeTower.AddComponent<HandleLaser>();

		NozzlePositionCalculator nozzle = Child(prefab, "Nozzle").AddComponent<NozzlePositionCalculator>();
		nozzle.NorthPos = nozzle.NorthEastPos = nozzle.EastPos = nozzle.SouthEastPos = nozzle.SouthPos =
			nozzle.SouthWestPos = nozzle.WestPos = nozzle.NorthWestPos = Child(nozzle.gameObject, "Point").transform;
		GameObject bullet = Engine.NewPrefab("CannonBullet");
		bullet.AddComponent<CannonBullet>().bulletHitEffect = Engine.NewPrefab("BulletHit");
		GameObject range = Child(prefab, "CannonRange");
		CircleCollider2D circle = range.AddComponent<CircleCollider2D>();
		circle.isTrigger = true;
		circle.radius = 1f;
		tower.cannon = range.AddComponent<HandleCannon>();
		tower.cannon.ParentTower = tower;
		tower.cannon.nozzleCalculator = nozzle;
		tower.cannon.CannonBulletPrefab = bullet;
		return prefab;
	}

	// The second level's battle scene on a tablet, with the kept managers as the boot leaves them
	// (slot 1, a fresh save): camera, an A* map of 10 x 10 one-unit cells round the origin, GameManager2D
	// with its HUD and the tower placement handler, a command center standing, and one empty tower
	// base at the origin.
	static TowerBase2D Battle()
	{
		Engine.Reset();
		// A tablet's screen (9.7 inches): the normal HUD, not the small devices' one.
		Screen.width = 2048;
		Screen.height = 1536;
		Screen.dpi = 264f;
		TestScene.Boot(Path.Combine(Path.GetTempPath(), "towertests-" + Guid.NewGuid().ToString("N")));
		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT1;
		ApplicationManager.CurrentLevel = 1;
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		new GameObject("AudioManager").AddComponent<AudioManager>();
		new GameObject("COPassiveSkillManager2D").AddComponent<COPassiveSkillManager2D>();

		TestScene.Map();
		TestScene.CreepData();

		// The tower HUD with its seven panels, hidden until a base or tower is tapped.
		GameObject hudHolder = new GameObject("HUD_Normal");
		TowerHUD2D towerHud = Child(hudHolder, "TowerHUD").AddComponent<TowerHUD2D>();
		towerHud.tag = "tag_TowerHUDHandler";
		towerHud.TowerHUDParent = Child(towerHud.gameObject, "TowerHUDParent");
		towerHud.HUD_Barrier = Child(towerHud.gameObject, "HUD_Barrier");
		towerHud.ControlWarning = Child(towerHud.gameObject, "ControlWarning");
		towerHud.topLeftAnchor = Child(towerHud.gameObject, "TopLeft").AddComponent<UIAnchor>();
		towerHud.bottomRightAnchor = Child(towerHud.gameObject, "BottomRight").AddComponent<UIAnchor>();
		towerHud._BUILD = Panel<TowerHUDBuild>(towerHud);
		towerHud._CANNON = Panel<TowerHUDCannon>(towerHud);
		towerHud._ROCKET = Panel<TowerHUDRocket>(towerHud);
		towerHud._NITRO = Panel<TowerHUDNitro>(towerHud);
		towerHud._FACTORY = Panel<TowerHUDFactory>(towerHud);
		towerHud._FORTRESS = Panel<TowerHUDFortress>(towerHud);
		towerHud._CONTROL = Panel<TowerHUDControl>(towerHud);

		// The battle HUD controller: GameManager2D shows coins on it and reaches the tower HUD and
		// the raycast restriction through it. Its own Start (play button, team panels) belongs to
		// other jobs, so its object stays switched off.
		GameObject hudControllerObject = new GameObject("HUD_Controller");
		hudControllerObject.SetActive(false);
		HUDUIController hudController = hudControllerObject.AddComponent<HUDUIController>();
		Wire(hudController);
		hudController._TowerHUD2D = towerHud;
		COSkillController skill = Child(hudControllerObject, "COSkill").AddComponent<COSkillController>();
		Wire(skill);
		hudController.COSkillIndicators = new COSkillController[] { skill };
		hudController.TowerHUDRaycastRestriction = new GameObject("RaycastRestriction").AddComponent<RestrictRaycast>();
		Wire(hudController.TowerHUDRaycastRestriction);

		GameObject gameManager = new GameObject("GameManager");
		GameManager2D game = gameManager.AddComponent<GameManager2D>();
		// The level's map prefab is not in the repository: Awake's load of it fails, last, after
		// the manager is set up. That is the one failure allowed.
		Assert.Single(Engine.Exceptions);
		Engine.Exceptions.Clear();
		// The touch input: the tests call GameManager2D's tap handlers as it does.
		gameManager.AddComponent<UserInputManager>().enabled = false;
		game.HUD_NormalHoder = hudHolder;
		game.HUD_MobileHolder = new GameObject("HUD_Mobile");
		game.HUD_Controller = hudControllerObject;

		GameObject placement = new GameObject("TowerPlacementHandler") { tag = "tag_TowerPlacementHandler" };
		TowerPlacementHandler2D handler = placement.AddComponent<TowerPlacementHandler2D>();
		handler.TowerCannon = CannonTowerPrefab();
		handler.ShowTowerAndArea = Demo<TowerDemoAndArea>("ShowTowerAndArea");
		handler.ShowIntermediateDemo = Demo<TowerRangeNextArea>("ShowIntermediateDemo");
		handler.ShowCurrnetAreaGO = Demo<TowerRangeCurrentArea>("ShowCurrentArea");

		GameObject baseObject = new GameObject("TowerBase");
		baseObject.SetActive(false);
		baseObject.AddComponent<BoxCollider2D>();
		TowerBase2D towerBase = baseObject.AddComponent<TowerBase2D>();
		towerBase.BaseID = "B1";
		towerBase.TowerPlacementPosition = Child(baseObject, "Placement");
		towerBase.NearestExitPoint = Child(baseObject, "Exit").transform;
		baseObject.SetActive(true);

		// Towers are built only while a command center stands (as the placement handler counts it).
		game.NumberOfCommandCenter = 1;
		Engine.Step();
		Assert.Empty(Engine.Exceptions);
		return towerBase;
	}

	// A ranged creep prefab, with the given creep's data, and the parts its scripts look for; its
	// sight is too short to reach a tower, so it walks on.
	static CreepAI2DBase Creep(int prefabID, Vector3 at, Vector3 target)
	{
		CreepAI2DShooting prefab = TestScene.CreepPrefab<CreepAI2DShooting>("Creep02", prefabID);
		prefab.tag = "tag_Creep";
		prefab.creepName = "Vilesnout";
		TestScene.Sight(prefab).radius = 0.2f;
		return TestScene.Spawn(prefab, at, target);
	}

	// A cannon tower built on the battle's base, its build animation played to the end.
	static Tower2DFixed CannonTower()
	{
		TowerBase2D towerBase = Battle();
		GameManager2D.current.PlacingTower(towerBase.GetBasePosition, TowerCategory.CANNON, towerBase);
		Tower2DFixed tower = towerBase.InvolvedTower;
		Engine.Step();
		// The end of the build animation's clip.
		tower.TowerSpawnAnim.SendMessage("StopSpawnAnimation");
		return tower;
	}

	// A cannon tower built on a base finds a creep walking into its range through
	// HandleCannon's trigger and fires CannonBullets that lower the creep's health.
	[Fact]
	public void CannonTowerShootsACreepWalkingIntoItsRange()
	{
		Tower2DFixed tower = CannonTower();

		// The creep's spawn invincibility ends at the level's gate, before the tower's range.
		GameObject gate = new GameObject("InvincibilityEndGate");
		gate.transform.position = new Vector3(-3.5f, -1.5f, 0);
		gate.AddComponent<BoxCollider2D>().isTrigger = true;
		gate.AddComponent<CreepInvincibilityEndGate>();
		CreepAI2DBase creep = Creep(1, new Vector3(-4.5f, -1.5f, 0), new Vector3(4.5f, -1.5f, 0));
		float health = creep.GetCreepBaseHealth();
		for (int frame = 0; frame < 600 && creep.GetCreepCurrentHealth() == health; frame++)
			Engine.Step();

		Assert.True(creep.GetCreepCurrentHealth() < health, "creep not hit");
		// Hit by the range's edge: level 1's range, 3, reaches the creep's one-unit box, which walks
		// on while the bullet flies.
		Assert.True(Vector3.Distance(creep.GetTransform().position, tower.transform.position) < 4f, "hit out of range at " + creep.GetTransform().position);

		// Shehara Zane's boost halves the reload for as long as it lasts: over the next 8 s, the
		// creep still in range, it takes more hits (15 each) than the 11 an unboosted cannon lands.
		tower.AddEffect_SheharaZane_IncreaseRateOfFire(0.5f, 1f, 1f);
		health = creep.GetCreepCurrentHealth();
		Engine.Run(480);
		Assert.True(health - creep.GetCreepCurrentHealth() > 11 * 15f, "boosted hits: " + (health - creep.GetCreepCurrentHealth()) / 15f);
		Assert.Empty(Engine.Exceptions);
	}

	// A creep that appears inside the cannon's range (a drop-in, which the game announces
	// and the range's trigger also sees) is shot, and once it has walked out of range and stands
	// there, the cannon no longer fires at it.
	[Fact]
	public void CannonTowerLetsADropInCreepGoOnceItWalksOutOfRange()
	{
		Tower2DFixed tower = CannonTower();

		CreepAI2DMoving creep = (CreepAI2DMoving)Creep(1, new Vector3(1.5f, -1.5f, 0), new Vector3(4.5f, -1.5f, 0));
		Engine.Step();
		creep.StopInvincibility();
		GameManager2D.current.DropInCreepEnterScene(creep, GameManager2D.UnitMovementType.Ground);
		// It walks to its goal, past the range of 3, in about 6 s.
		Engine.Run(480);
		Assert.True(creep.GetCreepCurrentHealth() < creep.GetCreepBaseHealth(), "creep not hit");
		Assert.True(Vector3.Distance(creep.GetTransform().position, tower.transform.position) > 4f, "still in range at " + creep.GetTransform().position);

		float health = creep.GetCreepCurrentHealth();
		Engine.Run(180);
		Assert.Equal(health, creep.GetCreepCurrentHealth());
		Assert.Empty(Engine.Exceptions);
	}

	// Tapping the base opens the build panel; the cannon button, tapped once to preview and
	// again to build, takes its price (95). Tapping the built tower opens its panel: upgrading to
	// level 2 takes 124; selling gives back 90% of each price paid, cut to whole coins (85 + 111),
	// frees the base, and takes the tower out of a creep's attack range.
	[Fact]
	public void CannonTowerBuiltUpgradedAndSoldThroughTheHud()
	{
		TowerBase2D towerBase = Battle();
		TowerHUD2D hud = GameObject.FindWithTag("tag_TowerHUDHandler").GetComponent<TowerHUD2D>();
		UILabel coins = GameManager2D.current.HUD_Controller.GetComponent<HUDUIController>().lblCoins;
		Assert.Equal(750, ApplicationManager.Gold);

		GameManager2D.current.UserClicked_TowerBase(towerBase);
		hud._BUILD.SendMessage("Button_1_OnClcik");
		hud._BUILD.SendMessage("Button_1_OnClcik");
		Assert.Equal(655, ApplicationManager.Gold);
		Assert.Equal("655", coins.text);
		Tower2DFixed tower = towerBase.InvolvedTower;
		Assert.True(towerBase.TowerEngaged);
		Engine.Step();
		tower.TowerSpawnAnim.SendMessage("StopSpawnAnimation");
		Engine.Step();

		Tower2D selected = null;
		GameManager2D.current.UserClicked_GameUnits(tower.gameObject, tower.transform.position, ref selected);
		hud._CANNON.SendMessage("Button_1_OnClcik");
		hud._CANNON.SendMessage("Button_1_OnClcik");
		Assert.Equal(2, tower.LevelNumber);
		Assert.Equal(531, ApplicationManager.Gold);
		Engine.Step();
		tower.TowerUpgradeAnim.SendMessage("StopUpgradeAnimation");
		// A creep's attack range over the tower holds it, and drops it when the tower is sold.
		GameObject creepRange = new GameObject("AttackRange");
		creepRange.transform.position = tower.transform.position;
		creepRange.AddComponent<CircleCollider2D>().isTrigger = true;
		CreepAttackRange range = creepRange.AddComponent<CreepAttackRange>();
		range.unitsICanAttackMovement = GameManager2D.UnitAttackTargetMovementType.GroundAndAir;
		range.unitsCreepCanAttack = CreepAI2DBase.CreepAttackTargets.TowersAndUnits;
		Engine.Run(2);
		Assert.Same(tower, range.GetTowerInRange());

		GameManager2D.current.UserClicked_GameUnits(tower.gameObject, tower.transform.position, ref selected);
		hud._CANNON.SendMessage("Button_3_OnClcik");
		hud._CANNON.SendMessage("Button_3_OnClcik");
		Engine.Run(2);
		Assert.Null(range.GetTowerInRange());

		Assert.Equal(531 + 85 + 111, ApplicationManager.Gold);
		Assert.Equal("727", coins.text);
		Assert.False(tower);
		Assert.False(towerBase.TowerEngaged);
		Assert.Empty(Engine.Exceptions);
	}

	// The blast of Nemesis' field effect, on its instant-kill roll, kills a
	// creep however resistant (creep 8 takes 35% less).
	[Fact]
	public void NemesisBlastInstantKillKillsAResistantCreep()
	{
		Battle();
		CreepAI2DMoving creep = (CreepAI2DMoving)Creep(8, new Vector3(2.5f, 2.5f, 0), new Vector3(3.5f, 2.5f, 0));
		Engine.Step();
		creep.StopInvincibility();

		GameObject blast = new GameObject("NemesisBlast");
		blast.transform.position = creep.GetTransform().position;
		blast.AddComponent<CircleCollider2D>().isTrigger = true;
		TowerGroundExplosionNemesis explosion = blast.AddComponent<TowerGroundExplosionNemesis>();
		explosion.blastPrefab = Engine.NewPrefab("Blast");
		explosion.Init(2f, 10f, "Nemesis|R1", GameManager2D.UsedWeapon.RigFieldEffect, 100f, 2f);
		Engine.Step();

		Assert.False(creep.IsAlive());
		Assert.Empty(Engine.Exceptions);
	}

	// The Proto Sniper prefab: its level 1 and 3 parts, an animator whose events reach it, its range
	// trigger (sized by the unit) and the beam it fires from its attack points.
	static GameObject SniperPrefab()
	{
		GameObject prefab = Engine.NewPrefab("ProtoSniper");
		prefab.AddComponent<Seeker>();
		prefab.AddComponent<AudioSource>();
		FactoryUnitSniper2D unit = prefab.AddComponent<FactoryUnitSniper2D>();
		unit.unitCategory = FactoryUnitBase2D.FactoryUnitCategory.Sniper;
		unit._AudioLoop = prefab.AddComponent<AudioLoop>();
		unit.unitLevel1 = Widget<FactoryUnitPartHolder>(prefab, "Level1");
		unit.unitLevel3 = Widget<FactoryUnitPartHolder>(prefab, "Level3");
		unit.anim = Widget<Animator>(prefab, "Body");
		unit.anim.gameObject.AddComponent<FactoryUnitAnimEventReceiver>().parentUnit = unit;
		unit.center = Child(prefab, "Center").transform;
		unit.unitSelectedIndicatorObj = Widget<SpriteRenderer>(prefab, "Selected");
		unit.updateLevel = Widget<FactoryUnitUpdateLevel>(prefab, "LevelBadge");
		unit.updateLevel.anim = unit.updateLevel.gameObject.AddComponent<Animator>();
		unit.attackPoint_N = unit.attackPoint_NW = unit.attackPoint_W = unit.attackPoint_SW = unit.attackPoint_S = Child(prefab, "AttackPoint").transform;
		GameObject range = Child(prefab, "AttackRange");
		range.AddComponent<CircleCollider2D>().isTrigger = true;
		range.AddComponent<FactoryUnitAttackRange>().parentUnit = unit;
		HealthBarOn(prefab);
		unit.electricShockPrefab = Engine.NewPrefab("ElectricShock");
		unit.electricShockPrefab.AddComponent<BoxCollider2D>();
		ElectricShock beam = unit.electricShockPrefab.AddComponent<ElectricShock>();
		beam.electricHitEffectPrefab = Engine.NewPrefab("ElectricHit");
		beam.electricHitEffectPrefab.AddComponent<SafeRemove>();
		beam.electricMuzzleFlash = Engine.NewPrefab("MuzzleFlash");
		return prefab;
	}

	// A war factory's HandleSnipers, at special upgrade 1, spawns its Proto Sniper at the base. A creep
	// appearing in the sniper's range takes level 1's long-range damage, 200, from the beam's first
	// hit and again when the attack animation ends.
	[Fact]
	public void ProtoSniperBeamHitsACreepForItsLevelsLongRangeDamage()
	{
		TowerBase2D towerBase = Battle();
		// The level's play button has been pressed.
		ApplicationManager.StartLevel = true;
		towerBase.UnitSpawnPosition = Child(towerBase.gameObject, "UnitSpawn");
		GameObject factory = new GameObject("TowerFactory");
		factory.SetActive(false);
		TowerFactory2D tower = factory.AddComponent<TowerFactory2D>();
		tower.towerBase = towerBase;
		tower.towerID = "F1";
		HandleSnipers snipers = new GameObject("HandleSnipers").AddComponent<HandleSnipers>();
		snipers.SniperPrefab = SniperPrefab();
		snipers.SniperGuardRangePrefab = Engine.NewPrefab("SniperGuardRange");
		snipers.SniperGuardRangePrefab.AddComponent<CircleCollider2D>().isTrigger = true;
		snipers.SniperGuardRangePrefab.AddComponent<SpriteRenderer>();
		snipers.SniperGuardRangePrefab.AddComponent<GuardRangeFactory2D>();
		snipers.SpawnSnipers(tower, 1, false);
		FactoryUnitSniper2D sniper = (FactoryUnitSniper2D)snipers.GetSniperGuardRange().GetGuardingUnits()[0];
		// It walks to its post, within 0.75 of the guard range's centre at the base.
		Engine.Run(240);

		// 2.1 from the centre: within the beam's range of 3 wherever the post is.
		CreepAI2DMoving creep = (CreepAI2DMoving)Creep(1, new Vector3(1.5f, -1.5f, 0), new Vector3(4.5f, -1.5f, 0));
		Engine.Step();
		creep.StopInvincibility();
		float health = creep.GetCreepCurrentHealth();
		for (int frame = 0; frame < 120 && creep.GetCreepCurrentHealth() == health; frame++)
			Engine.Step();
		Assert.Equal(health - 200f, creep.GetCreepCurrentHealth());
		// The attack animation ends while the beam lasts and sends its event.
		sniper.anim.SendMessage("AnimationCompleted", 2, SendMessageOptions.RequireReceiver);
		Assert.Equal(health - 400f, creep.GetCreepCurrentHealth());
		Assert.Empty(Engine.Exceptions);
	}
}

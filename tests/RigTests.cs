using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;
using static TestScene;

public class RigTests
{
	// The game's class whose code threw (the engine's own frames skipped).
	static Type ThrownIn(Exception e)
	{
		foreach (StackFrame frame in new StackTrace(e).GetFrames())
			if (frame.GetMethod().DeclaringType.Namespace != "UnityEngine")
				return frame.GetMethod().DeclaringType;
		return null;
	}

	static T Range<T>(GameObject parent, string name, float radius) where T : Component
	{
		GameObject go = Child(parent, name);
		CircleCollider2D circle = go.AddComponent<CircleCollider2D>();
		circle.isTrigger = true;
		circle.radius = radius;
		return go.AddComponent<T>();
	}

	// The Dozer prefab of Resources/RigPrefabs with the parts its scripts look for; the animator's
	// controller is not in the repository, so it is put in its idle state as the controller would.
	static void DozerPrefab()
	{
		GameObject prefab = Engine.NewPrefab("RigDozer");
		prefab.tag = "tag_Tower";
		prefab.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
		prefab.AddComponent<Seeker>();
		prefab.AddComponent<AudioSource>();
		RigDozer2D rig = prefab.AddComponent<RigDozer2D>();
		rig.towerType = Tower2D.TowerType.GroundUnit;
		rig.towerMovement = GameManager2D.UnitMovementType.Ground;
		rig._AudioLoop = prefab.AddComponent<AudioLoop>();
		rig.anim = Child(prefab, "Body").AddComponent<Animator>();
		rig.anim.Play("tag_Idle");
		rig.anim.gameObject.AddComponent<RigAnimEventReceiver>().parentUnit = rig;
		rig.center = Child(prefab, "Center").transform;
		rig.unitSelectedEffect = Child(prefab, "Selected").AddComponent<SpriteRenderer>();
		rig.rigAttackRange = Child(prefab, "AttackRange");
		rig.rigAttackRange.AddComponent<SpriteRenderer>();
		rig.rigRangeAttackArea = Range<RigAttackRange>(prefab, "RangeAttackArea", 1f);
		rig.rigRangeAttackArea.parentRig = rig;
		rig.meleeAttackRange = Range<RigAttackRange>(prefab, "MeleeAttackRange", 0.5f);
		rig.meleeAttackRange.parentRig = rig;
		rig.guardRangePrefab = Engine.NewPrefab("RigGuardRange");
		rig.guardRangePrefab.AddComponent<CircleCollider2D>().isTrigger = true;
		rig.guardRangePrefab.AddComponent<RigGuardRange>();
		HealthBarOn(prefab);
		GroundUnitEffectIconPoper icons = Child(prefab, "EffectIcons").AddComponent<GroundUnitEffectIconPoper>();
		icons.rigSpriteRender = Child(icons.gameObject, "Rig").AddComponent<SpriteRenderer>();
		icons.midSpriteRender = Child(icons.gameObject, "Mid").AddComponent<SpriteRenderer>();
		icons.coSpriteRender = Child(icons.gameObject, "CO").AddComponent<SpriteRenderer>();
		rig.effectIconPoper = icons;
		rig.unitExplosionPrefab = Engine.NewPrefab("UnitExplosion");
		rig.unitExplosionPrefab.AddComponent<Animator>();
		rig.unitExplosionPrefab.AddComponent<UnitExplosion>();
		rig.frontAttackPoint1 = rig.frontAttackPoint2 = Child(prefab, "FrontAttackPoint").transform;
		rig.backAttackPoint1 = rig.backAttackPoint2 = Child(prefab, "BackAttackPoint").transform;
		rig.dozerRigEffectApplicatorPrefab = DozerFieldPrefab();
		Engine.ResourcePrefabs["RigPrefabs/RigDozer"] = prefab;
	}

	// The Dozer's field, Malevolence: the fire bomb it throws, with its trail, and the blast the
	// bomb bursts into, whose sprite and trigger collider are sized to the field's area.
	static GameObject DozerFieldPrefab()
	{
		GameObject prefab = Engine.NewPrefab("RigDozerEffectApplicator");
		prefab.AddComponent<SpriteRenderer>();
		RigDozerEffectApplicator bomb = prefab.AddComponent<RigDozerEffectApplicator>();
		bomb.trail = Child(prefab, "Trail").AddComponent<ParticleSystem>();
		bomb.bombBlast = Engine.NewPrefab("BombBlast");
		bomb.rigDozerExplosion = Engine.NewPrefab("RigDozerEffectExplosion");
		RigDozerEffectExplosion blast = bomb.rigDozerExplosion.AddComponent<RigDozerEffectExplosion>();
		blast.sprite = Child(blast.gameObject, "Sprite");
		blast.fieldEffectColliderPrefab = FieldEffectColliderPrefab();
		blast.fieldEffect = Engine.NewPrefab("RigDozerEffect");
		return prefab;
	}

	// A CO field's trigger collider, which the applicator scales to the field's radius.
	static GameObject FieldEffectColliderPrefab()
	{
		GameObject prefab = Engine.NewPrefab("FieldEffectCollider");
		prefab.AddComponent<CircleCollider2D>().isTrigger = true;
		prefab.AddComponent<EffectApplicatorCollider>();
		return prefab;
	}

	// Shehara Zane's field: the applicator, its trigger collider (scaled to the field's radius) and
	// the boost it puts on each ground unit inside.
	static GameObject SheharaZaneFieldPrefab()
	{
		GameObject prefab = Engine.NewPrefab("SheharaZaneEffectApplicator");
		COSheharaZaneEffectApplicator applicator = prefab.AddComponent<COSheharaZaneEffectApplicator>();
		applicator.rotatingSprite = Child(prefab, "Rotating");
		applicator.fieldEffectColliderPrefab = FieldEffectColliderPrefab();
		applicator.fieldEffect = Engine.NewPrefab("SheharaZaneEffect");
		applicator.fieldEffect.AddComponent<COSheharaZaneEffect>();
		return prefab;
	}

	// Cuff Decker's field: the applicator with its sprite, its trigger collider and the effect it
	// puts on each ground unit inside.
	static GameObject CuffDeckerFieldPrefab()
	{
		GameObject prefab = Engine.NewPrefab("CuffDeckerEffectApplicator");
		COCuffDeckerEffectApplicator applicator = prefab.AddComponent<COCuffDeckerEffectApplicator>();
		applicator.sprite = Child(prefab, "Sprite");
		applicator.fieldEffectColliderPrefab = FieldEffectColliderPrefab();
		applicator.fieldEffect = Engine.NewPrefab("CuffDeckerEffect");
		applicator.fieldEffect.AddComponent<COCuffDeckerEffect>();
		return prefab;
	}

	// A battle level of 10 x 10 one-unit cells round the origin with a wall across the middle
	// (cell column 5, x 0..1, from y -3 to 3); its managers; team 1's spawn point; and the
	// special mission's fixed team: Dozer led by the given commander.
	static TeamManager2D BattleWithDozerTeam(Vector3 spawn, TeamManager2D.COIDs commander)
	{
		string dir = Path.Combine(Path.GetTempPath(), "rigtests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Engine.PersistentDataPath = dir;
		GameObject managers = new GameObject("ApplicationManager");
		DataManager data = managers.AddComponent<DataManager>();
		managers.AddComponent<ApplicationManager>().dataManager = data;
		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT1;
		new GameObject("AudioManager").AddComponent<AudioManager>();

		Pathfinding.GridGraph grid = TestScene.Map();
		for (int z = 2; z < 8; z++)
			grid.GetNode(5, z).walkable = false;

		GameObject level = new GameObject("GameManager2D");
		level.AddComponent<GameManager2D>();
		level.AddComponent<COPassiveSkillManager2D>();
		ApplicationManager.NumerOfTeamsAllowed = 1;

		GameObject position = new GameObject("Team01_Position");
		position.tag = "tag_Team01_Position";
		position.transform.position = spawn;
		GameObject mission = new GameObject("SpecialMissionRigCOList");
		mission.tag = "tag_SpecialMissionRIgCOList";
		SpecialMissionRigCOList team = mission.AddComponent<SpecialMissionRigCOList>();
		team.rigList = new int[] { (int)TeamManager2D.RigIDs.Dozer };
		team.coList = new int[] { (int)commander };

		DozerPrefab();
		GameObject teams = new GameObject("TeamManager2D");
		teams.SetActive(false);
		TeamManager2D manager = teams.AddComponent<TeamManager2D>();
		manager.SheharaZaneEffectApplicatorPrefab = SheharaZaneFieldPrefab();
		manager.CuffDeckerEffectApplicatorPrefab = CuffDeckerFieldPrefab();
		teams.SetActive(true);
		return manager;
	}

	// The battle HUD's team panel, whose health meter each hit on the rig updates.
	static void TeamPanel()
	{
		GameObject hud = new GameObject("HUD_Controller");
		hud.SetActive(false);
		COSkillController panel = Child(hud, "COSkill").AddComponent<COSkillController>();
		panel.HealthMeter = Widget<UISlider>(hud, "HealthMeter");
		hud.AddComponent<HUDUIController>().COSkillIndicators = new COSkillController[] { panel };
		GameManager2D.current.HUD_NormalHoder = new GameObject("HUD_Normal");
		GameManager2D.current.HUD_MobileHolder = new GameObject("HUD_Mobile");
		GameManager2D.current.HUD_Controller = GameManager2D.current.HUD_ControllerMobile = hud;
		GameManager2D.current.HandleHUD_visibility();
	}

	// The special mission's Dozer comes down at team 1's spawn point; sent to a place past
	// the wall it walks round the wall's end along the A* path and stops there. Its commander
	// Shehara Zane's passive skill lengthened its range (3 by 5% at level 0), and her field,
	// dropped on it, speeds it by half its base 1.2 units a second.
	[Fact]
	public void DozerWalksRoundTheWallAndSheharaZanesFieldSpeedsItUp()
	{
		Engine.Reset();
		TeamManager2D manager = BattleWithDozerTeam(new Vector3(-2.5f, -0.5f, 0), TeamManager2D.COIDs.SheharaZane);
		Engine.Step();
		RigDozer2D rig = (RigDozer2D)manager.GetTeamRig(0);
		Assert.NotNull(rig);
		Assert.Equal(3f * 1.05f, rig.rigRangeAttackArea.GetComponent<CircleCollider2D>().radius, 4);

		Vector3 target = new Vector3(2.5f, -0.5f, 0);
		manager.MoveAllRigsToANewLocation(new List<Vector3> { target });
		float farthest = 0f;
		for (int frame = 0; frame < 1200 && rig.currentAction == RigDozer2D.RigCurrentAction.MovingToLocation; frame++)
		{
			Engine.Step();
			farthest = Math.Max(farthest, Math.Abs(rig.transform.position.y + 0.5f));
		}
		Assert.Equal(RigDozer2D.RigCurrentAction.Idle, rig.currentAction);
		Assert.True(Vector3.Distance(rig.transform.position, target) <= 0.1f, "rig stopped at " + rig.transform.position);
		Assert.True(farthest > 2.5f, "rig did not go round the wall");

		Assert.True(manager.ApplyCOFieldEffect(0, target, null, true));
		Engine.Run(5);
		manager.MoveAllRigsToANewLocation(new List<Vector3> { new Vector3(3.5f, 3.5f, 0) });
		Vector3 last = rig.transform.position;
		float walked = 0f;
		for (int frame = 0; frame < 30; frame++)
		{
			Engine.Step();
			walked += Vector3.Distance(rig.transform.position, last);
			last = rig.transform.position;
		}
		// Half a second (25 fixed steps) at 1.2 * 1.5 units a second; unboosted it would be 0.6.
		Assert.InRange(walked, 0.85f, 0.9001f);
		// The level's HUD is not built, so GameManager2D's own start and its calls into the HUD
		// fail; nothing else may.
		foreach (Exception e in Engine.Exceptions)
			Assert.Equal(typeof(GameManager2D), ThrownIn(e));
	}

	// Cuff Decker's field (level 0: damage taken 50%, for 6 s), dropped on the Dozer,
	// halves a hit on it; once the field's time is up the same hit takes its whole amount again.
	[Fact]
	public void CuffDeckersFieldHalvesTheHitsOnTheRigInsideUntilItEnds()
	{
		Engine.Reset();
		TeamManager2D manager = BattleWithDozerTeam(new Vector3(-2.5f, -0.5f, 0), TeamManager2D.COIDs.CuffDecker);
		Engine.Step();
		RigDozer2D rig = (RigDozer2D)manager.GetTeamRig(0);
		TeamPanel();
		float health = rig.GetTowerHealth();
		rig.TakeDamage("Creep", 100f, GameManager2D.UsedWeapon.Melee);
		Assert.Equal(health - 100f, rig.GetTowerHealth(), 3);

		Assert.True(manager.ApplyCOFieldEffect(0, rig.transform.position, null, true));
		Engine.Run(5);
		Assert.NotNull(rig.GetComponentInChildren<COCuffDeckerEffect>());
		health = rig.GetTowerHealth();
		rig.TakeDamage("Creep", 100f, GameManager2D.UsedWeapon.Melee);
		Assert.Equal(health - 50f, rig.GetTowerHealth(), 3);

		Engine.Run(6 * 60);
		Assert.Null(rig.GetComponentInChildren<COCuffDeckerEffect>());
		health = rig.GetTowerHealth();
		rig.TakeDamage("Creep", 100f, GameManager2D.UsedWeapon.Melee);
		Assert.Equal(health - 100f, rig.GetTowerHealth(), 3);
		foreach (Exception e in Engine.Exceptions)
			Assert.Equal(typeof(GameManager2D), ThrownIn(e));
	}

	// The Dozer, worn down to nothing, blows up once; an attack animation that ends after
	// its death was dealt with does not blow it up again. (The HUD's team buttons are not built,
	// so reporting the team dead fails in GameManager2D and the wreck is not removed.)
	[Fact]
	public void DozerBlowsUpOnceWhenAnAttackAnimationEndsAfterItsDeath()
	{
		Engine.Reset();
		TeamManager2D manager = BattleWithDozerTeam(new Vector3(-2.5f, -0.5f, 0), TeamManager2D.COIDs.CuffDecker);
		Engine.Step();
		RigDozer2D rig = (RigDozer2D)manager.GetTeamRig(0);
		TeamPanel();
		rig.TakeDamage("Creep", 1e9f, GameManager2D.UsedWeapon.Melee);
		Engine.Step();
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(UnitExplosion)));
		// The first melee attack's animation ends late and sends its event.
		rig.anim.SendMessage("AnimationCompleted", 201, SendMessageOptions.RequireReceiver);
		Engine.Run(5);
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(UnitExplosion)));
		foreach (Exception e in Engine.Exceptions)
			Assert.Equal(typeof(GameManager2D), ThrownIn(e));
	}

	// On a phone set to German, whose numbers have a decimal comma: Shehara Zane's passive
	// skill lengthens the Dozer's range by 5%, and the Dozer's own field (level 0), thrown at a
	// place, bursts over its 2-unit area, as anywhere else.
	[Fact]
	public void DozersFieldBurstsOverItsAreaOnAPhoneWithADecimalComma()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Engine.Reset();
			TeamManager2D manager = BattleWithDozerTeam(new Vector3(-2.5f, -0.5f, 0), TeamManager2D.COIDs.SheharaZane);
			Engine.Step();
			RigDozer2D rig = (RigDozer2D)manager.GetTeamRig(0);
			Assert.Equal(3f * 1.05f, rig.rigRangeAttackArea.GetComponent<CircleCollider2D>().radius, 4);
			Assert.True(manager.ApplyRigFieldEffect(0, new Vector3(-2.5f, 1.5f, 0), null, true));
			// The throwing animation's event that lets the bomb go.
			rig.anim.SendMessage("AnimationCompleted", 4444, SendMessageOptions.RequireReceiver);
			Engine.Run(120);
			RigDozerEffectExplosion blast = (RigDozerEffectExplosion)UnityEngine.Object.FindObjectOfType(typeof(RigDozerEffectExplosion));
			Assert.NotNull(blast);
			Assert.Equal(2f / 0.37f, blast.sprite.transform.localScale.x, 3);
			foreach (Exception e in Engine.Exceptions)
				Assert.Equal(typeof(GameManager2D), ThrownIn(e));
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}
}

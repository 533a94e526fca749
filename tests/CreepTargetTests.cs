using UnityEngine;
using Xunit;
using static TestScene;

public class CreepTargetTests
{
	// A 10 x 10 battle map of one-unit cells round the origin, and the level's managers the
	// creeps and towers report to.
	static void BattleLevel()
	{
		TestScene.Map();
		new GameObject("GameManager2D").AddComponent<GameManager2D>();
		new GameObject("AudioManager").AddComponent<AudioManager>();
		TestScene.CreepData();
	}

	static CreepAttackRange Sight(GameObject creep, CreepAI2DBase parent, string name, GameManager2D.UnitAttackTargetMovementType movement, CreepAI2DBase.CreepAttackTargets targets)
	{
		GameObject go = Child(creep, name);
		go.AddComponent<CircleCollider2D>().isTrigger = true;
		CreepAttackRange sight = go.AddComponent<CreepAttackRange>();
		sight.parentCreep = parent;
		sight.unitsICanAttackMovement = movement;
		sight.unitsCreepCanAttack = targets;
		return sight;
	}

	// The parts the creep scripts look for, as a creep prefab carries them; the animator's
	// controller is not in the repository, so it is put in its walk state as the controller would.
	static T CreepPrefab<T>(string name, int prefabID) where T : CreepAI2DMoving
	{
		T creep = TestScene.CreepPrefab<T>(name, prefabID);
		creep.creepAttackingBehavior = CreepAI2DBase.CreepAttackingBehavior.AttackTillEnd;
		creep.attakingTargetTypes = CreepAI2DBase.CreepAttackTargets.TowersAndUnits;
		creep.creepsAttackTargetMovementType = GameManager2D.UnitAttackTargetMovementType.GroundAndAir;
		creep.anim.Play("tag_Walk");
		return creep;
	}

	// A built tower as the tower base places it: Tower2DFixed, the base every tower derives from.
	static Tower2DFixed FixedTower(string id, Vector3 at)
	{
		GameObject go = new GameObject("Tower_" + id);
		go.tag = "tag_Tower";
		go.transform.position = at;
		go.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
		Tower2DFixed tower = go.AddComponent<Tower2DFixed>();
		tower.towerID = id;
		tower.spriteGameObjaect = Child(go, "Sprite");
		return tower;
	}

	// A unit of a factory or fortress: a ground unit by type, flying or walking by movement.
	static Tower2DGroundUnit Unit(string id, Vector3 at, GameManager2D.UnitMovementType movement)
	{
		GameObject go = new GameObject("Unit_" + id);
		go.tag = "tag_Tower";
		go.transform.position = at;
		go.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
		go.AddComponent<Seeker>();
		go.SetActive(false);
		Tower2DGroundUnit unit = go.AddComponent<Tower2DGroundUnit>();
		unit.anim = Child(go, "Body").AddComponent<Animator>();
		go.SetActive(true);
		unit.towerID = id;
		unit.towerType = Tower2D.TowerType.GroundUnit;
		unit.towerMovement = movement;
		return unit;
	}

	// A Ragefist (CreepAI2DMeleeRange, creep 2: range 1.35) walking its path range-attacks
	// a fixed tower standing by it, however close; a flying unit just as close is passed over,
	// since units nearer than 30% of the range are left for melee and a flier is out of melee.
	// The creep's second look for targets comes 0.5 to 1 s in (the first, at once, finds its
	// sights still empty), by when it has walked 0.44 to 0.92 along the path GameManager2D
	// smooths: first 0.8 along (0.9, 0.4) to a corner at (-2.78, -3.18), then on towards
	// (-2.5, -3.5). The two stand by that corner, within 0.33 of the creep all that while: the
	// tower above its way, the flier below it.
	[Fact]
	public void RagefistRangeAttacksTheFixedTowerNotTheUnitTooCloseToIt()
	{
		Engine.Reset();
		BattleLevel();
		CreepAI2DMeleeRange prefab = CreepPrefab<CreepAI2DMeleeRange>("Creep03", 2);
		// Its melee sight holds walking units only (melee is only for units); its range sight all.
		prefab.creepMeleeSightRange = Sight(prefab.gameObject, prefab, "MeleeSight", GameManager2D.UnitAttackTargetMovementType.Ground, CreepAI2DBase.CreepAttackTargets.Units);
		prefab.creepRangeAttackSight = Sight(prefab.gameObject, prefab, "RangeSight", GameManager2D.UnitAttackTargetMovementType.GroundAndAir, CreepAI2DBase.CreepAttackTargets.TowersAndUnits);
		Tower2DFixed tower = FixedTower("T1", new Vector3(-2.9f, -3.12f, 0));
		Unit("U1", new Vector3(-2.9f, -3.45f, 0), GameManager2D.UnitMovementType.Air);

		CreepAI2DMeleeRange creep = TestScene.Spawn(prefab, new Vector3(-3.5f, -3.5f, 0), new Vector3(3.5f, -3.5f, 0));
		for (int frame = 0; frame < 70 && creep.currentAction != CreepAI2DMoving.Creep2DCurrentAction.Attacking; frame++)
			Engine.Step();

		Assert.Equal(CreepAI2DMoving.Creep2DCurrentAction.Attacking, creep.currentAction);
		Assert.Equal(2, creep.anim.GetInteger("AnimState"));
		// It turned to the tower, above its path.
		Assert.True(creep.anim.GetFloat("MoveDirectionY") > 0);
		Assert.True(Vector3.Distance(creep.GetTransform().position, tower.transform.position) < 1.35f * 0.3f);
	}

	// A Vilesnout (CreepAI2DShooting, creep 1) stops by a fixed tower in its sight and
	// shoots it.
	[Fact]
	public void VilesnoutStopsAndShootsAFixedTowerInSight()
	{
		Engine.Reset();
		BattleLevel();
		CreepAI2DShooting prefab = CreepPrefab<CreepAI2DShooting>("Creep02", 1);
		prefab.creepName = "Vilesnout";
		TestScene.Sight(prefab).isTrigger = true;
		FixedTower("T1", new Vector3(-2.5f, -2.5f, 0));

		CreepAI2DShooting creep = TestScene.Spawn(prefab, new Vector3(-3.5f, -3.5f, 0), new Vector3(3.5f, -3.5f, 0));
		for (int frame = 0; frame < 70 && creep.currentAction != CreepAI2DMoving.Creep2DCurrentAction.Attacking; frame++)
			Engine.Step();

		Assert.Equal(CreepAI2DMoving.Creep2DCurrentAction.Attacking, creep.currentAction);
		Assert.True(creep.anim.GetFloat("MoveDirectionY") > 0);
	}
}

using System;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;
using Xunit;

public class PathfindingTests
{
	// 10 x 10 cells of one unit centred on the origin; a wall fills cell column 5 (x 0..1) from
	// the bottom up to y = 3, so the only way from the left half to the right half is over its top.
	static GridGraph BattleMap()
	{
		GameObject go = new GameObject("A*");
		go.SetActive(false);
		AstarPath astar = go.AddComponent<AstarPath>();
		GridGraph grid = astar.astarData.gridGraph;
		grid.width = 10;
		grid.depth = 10;
		grid.nodeSize = 1;
		grid.center = Vector3.zero;
		go.SetActive(true);
		for (int z = 0; z < 8; z++)
			grid.GetNode(5, z).walkable = false;

		// The level's managers the creep reports to.
		new GameObject("GameManager2D").AddComponent<GameManager2D>();
		GameObject data = new GameObject("CreepDataHolder");
		data.SetActive(false);
		data.AddComponent<CreepDataHolder>().creepsIDsForLevel = new int[0];
		data.SetActive(true);
		return grid;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	// A ranged creep prefab with the parts its scripts look for.
	static GameObject CreepPrefab()
	{
		GameObject prefab = Engine.NewPrefab("Creep02");
		prefab.AddComponent<BoxCollider2D>();
		prefab.AddComponent<Seeker>();
		CreepAI2DShooting creep = prefab.AddComponent<CreepAI2DShooting>();
		creep.creepPrefabID = 1;
		creep.creepName = "Vilesnout";
		GameObject holder = Child(prefab, "ItemHolder");
		creep.itemHolder = holder.transform;
		GameObject body = Child(holder, "Body");
		creep.anim = body.AddComponent<Animator>();
		creep.creepSprite = body.AddComponent<SpriteRenderer>();
		creep.center = Child(holder, "Center").transform;
		HealthBar bar = Child(prefab, "HealthBar").AddComponent<HealthBar>();
		bar.healthSprite = Child(bar.gameObject, "Bar");
		bar.healthSprite.AddComponent<SpriteRenderer>();
		GameObject sight = Child(prefab, "Sight");
		sight.AddComponent<CircleCollider2D>();
		sight.AddComponent<CreepSight>().parentCreep = creep;
		return prefab;
	}

	// As CreepMaker releases a creep: a pooled copy of the prefab, told its target and exit.
	static CreepAI2DBase Spawn(Vector3 at, Vector3 target)
	{
		CreepAI2DBase creep = ((GameObject)ObjectPoolManager.CreatePooled(CreepPrefab(), at, Quaternion.identity)).GetComponent<CreepAI2DBase>();
		creep.DoInitWithPosition(target, target, "0-1", "0");
		return creep;
	}

	[Fact]
	public void CreepWalksAroundAWallToItsDestination()
	{
		Engine.Reset();
		BattleMap();
		Vector3 target = new Vector3(3.5f, -3.5f, 0);
		CreepAI2DBase creep = Spawn(new Vector3(-3.5f, -3.5f, 0), target);

		float highest = float.MinValue;
		for (int frame = 0; frame < 3600 && Vector3.Distance(creep.GetTransform().position, target) > 0.15f; frame++)
		{
			Engine.Step();
			highest = Math.Max(highest, creep.GetTransform().position.y);
		}

		Assert.True(Vector3.Distance(creep.GetTransform().position, target) <= 0.15f, "creep stopped at " + creep.GetTransform().position);
		// The straight way runs along y = -3.5; the way round passes above the wall's end at y = 3.
		Assert.True(highest > 3f, "creep did not go round the wall");
	}

	[Fact]
	public void CreepWithNoWayToItsDestinationStaysWhereItIs()
	{
		Engine.Reset();
		GridGraph grid = BattleMap();
		// Close the gap above the wall: the right half can no longer be reached.
		for (int z = 8; z < 10; z++)
			grid.GetNode(5, z).walkable = false;
		CreepAI2DBase creep = Spawn(new Vector3(-3.5f, -3.5f, 0), new Vector3(3.5f, -3.5f, 0));
		Vector3 start = creep.GetTransform().position;

		Engine.Run(120);

		Assert.Equal(start, creep.GetTransform().position);
	}
}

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
		GridGraph grid = TestScene.Map();
		for (int z = 0; z < 8; z++)
			grid.GetNode(5, z).walkable = false;

		// The level's managers the creep reports to.
		new GameObject("GameManager2D").AddComponent<GameManager2D>();
		TestScene.CreepData();
		return grid;
	}

	// A ranged creep prefab with the parts its scripts look for.
	static CreepAI2DShooting CreepPrefab()
	{
		CreepAI2DShooting creep = TestScene.CreepPrefab<CreepAI2DShooting>("Creep02", 1);
		creep.creepName = "Vilesnout";
		TestScene.Sight(creep);
		return creep;
	}

	static CreepAI2DBase Spawn(Vector3 at, Vector3 target)
	{
		return TestScene.Spawn(CreepPrefab(), at, target);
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

using UnityEngine;

/// <summary>
/// The rocket tower's heat seeker: a TowerHeatSeeker that flies at the speed its tower gives.
/// </summary>
public class RocketHeatSeeker : TowerHeatSeeker
{
	public void Init(CreepAI2DBase creep, float damageAmount, float speed, float areaOfEffect, string towerID)
	{
		movingSpeed = speed;
		Init(creep, damageAmount, areaOfEffect, towerID);
	}
}

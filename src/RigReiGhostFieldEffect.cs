/*
 * A temporary ground unit that creeps can engage in melee, but that ignores damage and cannot be
 * teleported. InitGhost sets an expiry time. Update withdraws all melee challenges and destroys
 * the unit once that time passes or RemoveGhost has been called. Melee positions come from the
 * pathfinding node nearest the unit: each neighbouring node is a slot, either holding a creep ID
 * or empty when free. The slots are rebuilt when a challenger arrives while no challenge is
 * accepted.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RigReiGhostFieldEffect : Tower2DGroundUnit 
{
	private bool removeUnit = false;
	private bool live = false;
	private float removeTime = 10000000.0f;

	private List<Vector3> meleeAttackPositionSlots = new List<Vector3>();
	private List<string> meleeAttackingCreepsSlots = new List<string>();
	
	protected override void Start () 
	{
		// Appends a random number from 1000 to 9999 to the base ID before the base setup runs.
		towerID = "ReiGhost_" + towerID + "_" + UnityEngine.Random.Range(1000, 10000).ToString();
		meleeChallangesReceived = new List<string>();
		base.Start();

		maximumBearableCreepWeight = 100;

	}


	public void InitGhost(float duration)
	{
		removeTime = Time.time + duration;
		live = true;
	}

	void Update () 
	{
		// The live check means expiry only applies after InitGhost has set removeTime.
		if(live == true && removeTime < Time.time)
		{
			RejectAllMeleeChallengesAndIssuesForMovingOrDying();
			DestroyTower();
		}

		if(removeUnit == true)
		{
			RejectAllMeleeChallengesAndIssuesForMovingOrDying();
			DestroyTower();
		}
	}
	
	/// <summary>
	/// The empty override means the ghost takes no damage.
	/// </summary>
	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{
	}
	
	public override Vector3 GetPointInsideTower()
	{
		Vector2 size = GetTowerBoxColliderSize();
		
		float width  = size.x / 2;
		float height = size.y / 2;
		
		return GetCenter() + new Vector3(UnityEngine.Random.Range(-width, width), 
		                                 UnityEngine.Random.Range(-height, height),
		                                 0);
	}


	
	private void CleanMeleeAttackPoints()
	{
		meleeAttackPositionSlots.Clear();
		meleeAttackingCreepsSlots.Clear();
	}
	
	
	private void SetupMeleeAttackPoints()
	{
		Pathfinding.NNInfo nearestInfo = AstarPath.active.GetNearest(transform.position);
		
		List<Pathfinding.Node> neighbourNodes = new List<Pathfinding.Node>();
		
		CleanMeleeAttackPoints();
		
		if(nearestInfo.node != null)
		{
			Pathfinding.Node nearestNodeOnGraph = nearestInfo.node;
			// Each connection of the nearest node is added to neighbourNodes. Its position becomes
			// a slot, with an empty string marking the slot as free.
			nearestNodeOnGraph.GetConnections(new Pathfinding.NodeDelegate(neighbourNodes.Add));
			for(int i = 0; i < neighbourNodes.Count; i++)
			{
				meleeAttackPositionSlots.Add((Vector3)neighbourNodes[i].position);
				meleeAttackingCreepsSlots.Add("");
			}
		}
	}
	
	
	
	
	private bool GetAvailableMeleeAttackPosition(ref Vector3 foundPos, string creepID)
	{
		List<int> availableSlots = new List<int>();
		
		for(int i = 0; i < meleeAttackingCreepsSlots.Count; i++)
		{
			if(meleeAttackingCreepsSlots[i].Length == 0)
			{
				availableSlots.Add(i);	
			}
		}
		
		if(availableSlots.Count > 0)
		{
			// Example: with slots 0 to 3 and slot 1 taken, the list is [0, 2, 3]. One entry is
			// picked at random, and the creep's ID is written into that slot.
			int randomSlot = UnityEngine.Random.Range(0, availableSlots.Count);
			foundPos = meleeAttackPositionSlots[availableSlots[randomSlot]];
			meleeAttackingCreepsSlots[availableSlots[randomSlot]] = creepID;
			return true;
		}

		return false;
	}
	
	public override bool MeleeChallengeReceived(string creepID, CreepAI2DBase creep, ref Vector3 attackPosition)
	{
		if(live == false || removeUnit == true)
		{
			return false;
		}
			
		// Slots are rebuilt only when no challenge is held, so creeps already placed keep their
		// positions.
		if(meleeChallangeAccepted == false)
		{
			SetupMeleeAttackPoints();
		}
		
		if(GetAvailableMeleeAttackPosition(ref attackPosition, creepID))
		{
			meleeChallangesReceived.Add(creepID);
			
			meleeChallangeAccepted = true;
			return true;
		}
		else
		{
			return false;
		}
	}
	
	protected override void RejectAllMeleeChallengesAndIssuesForMovingOrDying()
	{
		if(meleeChallangesReceived.Count > 0)
		{
			for(int i = 0; i < meleeChallangesReceived.Count; i++)
			{
				CreepAI2DBase creep = GameManager2D.current.GetCreepByID(meleeChallangesReceived[i]);
				if(creep != null && creep.IsAlive() == true)
				{
					creep.MeleeChallengerWithdrawChallenge(towerID);		
				}
			}
		}
		
		// This only resets the flag, so a later challenge rebuilds the slots.
		meleeChallangeAccepted = false;
	}
	
	public override void MeleeChallengerWithdrawChallenge(string creepID)
	{
		if(meleeChallangesReceived.Contains(creepID))
		{
			meleeChallangesReceived.Remove(creepID);
			
			int slotIndex = meleeAttackingCreepsSlots.IndexOf(creepID);
			if(slotIndex >= 0)
			{
				meleeAttackingCreepsSlots[slotIndex] = "";
			}
			
			// When the last challenger leaves, the next challenge reads the graph again.
			if(meleeChallangesReceived.Count == 0)
			{
				meleeChallangeAccepted = false;
			}
		}
	}

	public override bool CanBeTeleported()
	{
		return false;
	}

	public void RemoveGhost()
	{
		removeUnit = true;
	}

}

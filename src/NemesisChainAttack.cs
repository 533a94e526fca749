/*
 * Draws a beam from an anchor to a locked creep and jumps it from creep to creep, hitting each
 * creep once. InitJump starts the chain with the first hit. FixedUpdate re-aims the beam every
 * physics step. Each AnimationCompleted call either jumps to a new creep through CheckForTargets
 * and ShiftPosition or flags the beam for removal. attackedCreeps prevents repeat hits, and stage
 * makes sure the owning rig is sent back to idle only once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class NemesisChainAttack : MonoBehaviour {

	/// <summary>
	/// Divisor for the end-point marker's scale: a creep collider 0.25 wide gives the marker a
	/// scale of 0.25 / 0.5 = 0.5 on both axes.
	/// </summary>
	const float originalScale = 0.5f;
	
	string lockedCreepID;
	Transform anchorTrans;
	
    Transform trans;
    float angle;
    /// <summary>
    /// Collider width read in Awake. Dividing the target distance by it makes the beam span the
    /// gap: a width of 1 and a distance of 3 give an x scale of 3.
    /// </summary>
    float originalXScale;
	List<string> attackedCreeps = new List<string>();
	
	CreepAI2DBase lockedCreep;
	
	bool removeItem;
	float damageAmount;
	string damageCauser = string.Empty;
	
	float damageRange;
	
	public Transform endPoint;
	
	int stage;
	
	RigNemesis2D caller;
	
	private Vector3 startPos;
	private Vector3 endPos;
	
	public GameObject chainAttackEndPointPrefab;
	GameObject chainAttackEndPointRef = null;
	
	void Awake()
	{
		trans = gameObject.transform;
		originalXScale = gameObject.GetComponent<BoxCollider2D>().size.x;
	}
	
	/// <summary>
	/// Resets all chain state, so a pooled instance can be reused. It takes the end-point marker
	/// from the pool, sizes it to the target's collider and deals the first hit at once.
	/// </summary>
	public void InitJump(CreepAI2DBase targetCreep, Transform anchorTrans, float damageAmount, string damageCauser, float damageRange, RigNemesis2D creator)
	{
		attackedCreeps.Clear();
		stage = 0;
		removeItem = false;
		this.damageAmount = damageAmount;
		this.damageCauser = damageCauser;
		
		this.damageRange = damageRange;
		lockedCreep = targetCreep;
		lockedCreepID = lockedCreep.GetCreepID();
		trans.position = anchorTrans.position;
		this.anchorTrans = anchorTrans;
		attackedCreeps.Add(lockedCreepID);
		
		caller = creator;
		
		startPos = anchorTrans.position;
		endPos = lockedCreep.GetCenter();
		
		chainAttackEndPointRef = ObjectPoolManager.CreatePooled(chainAttackEndPointPrefab, endPos, Quaternion.identity);
		
		float colliderWidth = targetCreep.GetCreepBoxColliderSize().x;
		
		chainAttackEndPointRef.transform.localScale = new Vector3(colliderWidth / originalScale, colliderWidth / originalScale, 1f);
		
		lockedCreep.TakeDamage(damageCauser, damageAmount, GameManager2D.UsedWeapon.LongRange);
	}
	
	public void ShiftPosition(CreepAI2DBase targetCreep, Transform anchorTrans)
	{
		// This runs before stage++, so the caller is released on the first jump only.
		RemoveReferenceFromParent();
		removeItem = false;
		lockedCreep = targetCreep;
		// The new anchor is the previous creep's center transform, so the beam now links the last
		// two creeps.
		this.anchorTrans = anchorTrans;
		lockedCreepID = lockedCreep.GetCreepID();
		trans.position = endPoint.position;
		attackedCreeps.Add(lockedCreepID);
		lockedCreep.TakeDamage(damageCauser, damageAmount, GameManager2D.UsedWeapon.LongRange);
		stage++;
		
		startPos = anchorTrans.position;
		endPos = lockedCreep.GetCenter();
		
		float colliderWidth = targetCreep.GetCreepBoxColliderSize().x;
		
		chainAttackEndPointRef.transform.localScale = new Vector3(colliderWidth / originalScale, colliderWidth / originalScale, 1f);
		chainAttackEndPointRef.transform.position = endPos;
	}
	
	/// <summary>
	/// Used while the target is alive and in play: both ends are followed live, and the x scale and
	/// z rotation come from the gap between them.
	/// </summary>
	void FaceTarget()
	{
		trans.position = anchorTrans.position;
		startPos = anchorTrans.position;
		endPos = lockedCreep.GetCenter();
	    float distance = Vector3.Distance(trans.position, lockedCreep.GetCenter());
	    trans.localScale = new Vector3(distance/ originalXScale, trans.localScale.y, 1f);
	    angle = Mathf.Atan2(lockedCreep.GetCenter().y - trans.position.y,lockedCreep.GetCenter().x - trans.position.x) * Mathf.Rad2Deg;
	    trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		chainAttackEndPointRef.transform.position = endPos;
	}
	
	/// <summary>
	/// Fallback when the anchor or the target is gone. The start follows the anchor only if the
	/// anchor still exists. The end keeps the last recorded center once the creep is dead or out of
	/// play, so the beam holds its last shape.
	/// </summary>
	void FaceLastPosition()
	{
		// set Anchor when it could be null
		if(anchorTrans != null)
		{
			startPos = anchorTrans.position;
		}
		
		if(lockedCreep != null && lockedCreep.IsAlive() && GameManager2D.current.IsCreepInGameByCreepID(lockedCreepID))
		{
			endPos = lockedCreep.GetCenter();
		}
		trans.position = startPos;
		
		float distance = Vector3.Distance(trans.position, endPos);
		
		trans.localScale = new Vector3(distance / originalXScale, trans.localScale.y, 1f);
		// get the angle
		angle = Mathf.Atan2(endPos.y - trans.position.y, endPos.x - trans.position.x) * Mathf.Rad2Deg;
		// rotate to the angle
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		chainAttackEndPointRef.transform.position = endPos;
	}
	
	/// <summary>
	/// AnimationCompleted and CheckForTargets only set removeItem, so the beam is pooled here on
	/// the next physics step.
	/// </summary>
	void FixedUpdate()
	{
		if(removeItem)
		{
			Remove();
		}
		else if (lockedCreep != null && lockedCreep.IsAlive() && anchorTrans != null)
		{
			if(GameManager2D.current.IsCreepInGameByCreepID(lockedCreepID))
			{
				FaceTarget();
			}
			else
			{
				FaceLastPosition();
			}
			
		}
		else
		{
			FaceLastPosition();
		} 
	}
	
	public void Remove()
	{
		RemoveReferenceFromParent();
		
		stage = 0;
		attackedCreeps.Clear();
		removeItem = false;
		lockedCreep = null;
		if(chainAttackEndPointRef != null)
		{
			chainAttackEndPointRef.SendMessage("Remove");
			chainAttackEndPointRef = null;
		}
		ObjectPoolManager.DestroyPooled(gameObject);
	}
	
	void RemoveReferenceFromParent()
	{
		if(caller != null && caller.IsAlive() && stage == 0)
		{
			caller.GoBackToIdleStateFromChainAttack();
		}
	}
	
	/// <summary>
	/// Ignored once removal is flagged. A dead or missing target ends the chain instead of jumping.
	/// </summary>
	public void AnimationCompleted()
	{
		if(!removeItem)
		{
			if(lockedCreep != null && lockedCreep.IsAlive())
			{
				CheckForTargets();
			}
			else
			{
				removeItem = true;
			}
		}
	}
	
	/// <summary>
	/// Walks the playing creeps from last to first. It jumps to the first one that is alive, not
	/// yet hit, unshielded, not invincible, visible, of Ground or Air movement, and within
	/// damageRange of the beam's current start. With no match the beam is flagged for removal.
	/// </summary>
	void CheckForTargets()
	{
		var creeps = GameManager2D.current.GetPlayingCreepsDictionary;
		List<CreepAI2DBase> otherCreeps = new List<CreepAI2DBase>();
		CreepAI2DBase prevCreep = null;
		
		for(int i = creeps.Count -1; i >= 0; i--)
		{
			prevCreep = creeps.ElementAt(i).Value;
			if(prevCreep != null 
				&& prevCreep.IsAlive()
				&& !attackedCreeps.Contains(prevCreep.GetCreepID()) 
				&& !prevCreep.IsShieldActive() && !prevCreep.IsInvincible() && prevCreep.isVisible()
				&& Vector3.Distance(trans.position, prevCreep.GetTransform().position) < damageRange)
			{
				if(prevCreep.creepMovement == GameManager2D.UnitMovementType.Ground
					|| prevCreep.creepMovement == GameManager2D.UnitMovementType.Air)
				{
					ShiftPosition(prevCreep, lockedCreep.GetCenterTransform());
					
					return;
				}
				
			}
		}
		removeItem = true;
	}

	void OnDestroy()
	{
		attackedCreeps.Clear();
		attackedCreeps = null;
		lockedCreep = null;
		trans = null;
		endPoint = null;
		caller = null;
		chainAttackEndPointPrefab = null;
		chainAttackEndPointRef = null;
	}
}

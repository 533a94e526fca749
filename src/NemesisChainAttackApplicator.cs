/*
 * Moves a trailed projectile from creep to creep, damaging each one it reaches, up to six creeps
 * per launch. Init sets the first target. Update moves the projectile at 10 units per second and
 * calls DoDamage on arrival. DoDamage hits the creep, then CheckForTargets either picks the next
 * destination or pools the object. The owning rig is released back to idle on the first hit only.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class NemesisChainAttackApplicator : MonoBehaviour {
	
	TrailRenderer trail;
	
	float damageAmount;
	string damageCauser = string.Empty;
	
	float damageRange;
	
	CreepAI2DBase targetCreep;
	int moveState;
	Transform trans;
	
	/// <summary>
	/// Captured when a target is picked and not updated afterwards, so the projectile flies to
	/// where the creep was at that moment.
	/// </summary>
	Vector3 nextMoveToPosition = Vector3.zero;
	
	public GameObject hitEffectPrefab;
	
	RigNemesis2D caller;
	
	int stage;
	
	List<string> attackedCreeps = new List<string>();
	
	void Awake()
	{
		trail = gameObject.GetComponent<TrailRenderer>();
		
		trail.sortingLayerName = "CreepWeapons";
		
		trans = gameObject.transform;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		trans.position = Vector3.MoveTowards(trans.position, nextMoveToPosition, Time.deltaTime * 10f);
		
		if(Vector3.Distance(trans.position, nextMoveToPosition) <= 0.1f)
		{
			DoDamage();
		}
		
	}
	
	/// <summary>
	/// Relies on RemoveItem having cleared attackedCreeps before the object went back to the pool.
	/// </summary>
	public void Init(CreepAI2DBase creep, string damageCauser, float damageAmount, float damageRange, RigNemesis2D creator)
	{
		targetCreep = creep;
		this.damageCauser = damageCauser;
		this.damageAmount = damageAmount;
		this.damageRange = damageRange;
		this.caller = creator;
		EnableTrailRenderer();
		attackedCreeps.Add(creep.GetCreepID());
		nextMoveToPosition = targetCreep.GetCenter();

		stage = 0;
	}
	
	void RemoveReferenceFromParent()
	{
		if(stage == 0 && caller != null && caller.IsAlive())
		{
			caller.GoBackToIdleStateFromChainAttack();
		}
	}
	
	/// <summary>
	/// stage is 0 only on the first hit, so RemoveReferenceFromParent notifies the caller once. A
	/// target that died in flight ends the chain without damage.
	/// </summary>
	void DoDamage()
	{
		RemoveReferenceFromParent();
		stage++;
		ObjectPoolManager.CreatePooled(hitEffectPrefab, trans.position, Quaternion.identity);
		if(targetCreep != null && targetCreep.IsAlive())
		{
			targetCreep.TakeDamage(damageCauser, damageAmount, GameManager2D.UsedWeapon.LongRange);
			CheckForTargets();
		}
		else
		{
			RemoveItem();
		}
	}
	
	void CheckForTargets()
	{
		// The first target counts toward the limit, so at most six creeps are hit. Once the sixth
		// has been added and hit, 6 < 6 fails and the object is removed.
		if(attackedCreeps.Count < 6)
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
						targetCreep = prevCreep;
						attackedCreeps.Add(prevCreep.GetCreepID());
						nextMoveToPosition = targetCreep.GetCenter();
						return;
					}
					
				}
			}
		}
		
		RemoveItem();
	}
	
	void RemoveItem()
	{
		attackedCreeps.Clear();
		stage = 0;
		DisableTrailRenderer();
		ObjectPoolManager.DestroyPooled(gameObject);
	}
	
	void DisableTrailRenderer()
	{
		this.trail.enabled = false;
		this.trail.time = -1f;
	}
	
	void EnableTrailRenderer()
	{
		this.trail.enabled = true;
		this.trail.time = 0.5f;
	}

	void OnDestroy()
	{
		attackedCreeps.Clear();
		attackedCreeps = null;
		trail = null;
		targetCreep = null;
		trans = null;
		hitEffectPrefab = null;
	}
}

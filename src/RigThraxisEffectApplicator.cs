/*
 * Collects damage from repeated CauseDamageToCreeps calls and, every half second, deals the summed
 * amount to each alive moving creep inside its radius, then resets the total. Creeps are tracked
 * by ID and looked up through GameManager2D on each tick, so creeps that are gone by then are
 * skipped. Init sets the radius and owner ID, and Start sizes the sprite and spawns the collider.
 * Remove defers teardown to the next FixedUpdate.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RigThraxisEffectApplicator : EffectApplicator 
{
	private const float originalSpriteWidth = 1.78f;
	public GameObject sprite;

	private float effectRadius = 0.0f;

	
	private List<string> creepsInRange = new List<string>();
	public GameObject fieldEffectColliderPrefab;
	private EffectApplicatorCollider fieldEffCol = null; 

	private string towerID;
	public GameObject creepTakeDamageEffectPrefab;

	private float addedDamageAmount = 0.0f;

	float damgeGiveTimer = 0;

	bool removeOn = false;


	void Start () 
	{
		// The sprite is 1.78 wide at scale 1, so a radius of 3.56 gives a scale of 2.
		sprite.transform.localScale = new Vector3(effectRadius / originalSpriteWidth, effectRadius / originalSpriteWidth, 1.0f);

		fieldEffCol =  ((GameObject)Instantiate(fieldEffectColliderPrefab, transform.position, Quaternion.identity)).GetComponent<EffectApplicatorCollider>(); 
		fieldEffCol.Init(effectRadius, this);
		removeOn = false;
	}

	public void Init(float effectRadius, string towerID)
	{
		this.towerID = towerID;
		
		this.effectRadius = effectRadius;
		
		creepsInRange.Clear();

		addedDamageAmount = 0.0f;
		
		removeOn = false;
	}

	public float GetRadius()
	{
		return effectRadius;
	}

	public override void UnitEnterField(Collider2D other)
	{
		if(other.gameObject.CompareTag("tag_Creep"))
		{
			CreepAI2DBase creepBase = other.gameObject.GetComponent<CreepAI2DBase>();

			if(creepBase != null && creepBase.IsAlive() && creepBase.GetCreepType() == CreepAI2DBase.CreepType.MovingCreep && !creepsInRange.Contains(creepBase.GetCreepID()))
			{
				creepsInRange.Add(creepBase.GetCreepID());
			}
		}
	}
	
	public override void UnitExitField(Collider2D other)
	{
		if(other.gameObject.CompareTag("tag_Creep"))
		{
			CreepAI2DBase creepBase = other.gameObject.GetComponent<CreepAI2DBase>();
			if(creepsInRange.Contains(creepBase.GetCreepID()))
			{
				creepsInRange.Remove(creepBase.GetCreepID());
			}
		}
	}

	void FixedUpdate()
	{
		// The timer starts at 0, so the first physics step is already a tick; after that, ticks
		// come 0.5 s apart, and a tick with nothing collected deals no damage.
		damgeGiveTimer -= Time.fixedDeltaTime;

		if(damgeGiveTimer <= 0.0f)
		{
			damgeGiveTimer = 0.5f;

			if(addedDamageAmount > 0.0f)
			{
				DealDamage();
			}
		}

		if(removeOn == true)
		{
			// Teardown happens here rather than in Remove, after this step's damage check.
			RemoveObject();
		}

	}

	public void CauseDamageToCreeps(float damageAmount)
	{
		addedDamageAmount += damageAmount;
	}

	private void DealDamage()
	{	
		for(int i = 0; i < creepsInRange.Count; i++)
		{
			CreepAI2DBase creepBase = GameManager2D.current.GetCreepByID(creepsInRange[i]);
			
			if(creepBase != null && creepBase.IsAlive())
			{									
				ObjectPoolManager.CreatePooled(creepTakeDamageEffectPrefab, creepBase.GetCenter(), Quaternion.identity);
				// Example: three calls of 10 within one window give each creep in range 30 damage
				// on the next tick, credited to towerID.
				creepBase.TakeDamage(towerID, addedDamageAmount, GameManager2D.UsedWeapon.RigFieldEffect);
			}	
		}

		addedDamageAmount = 0.0f;
	}

	public void Remove()
	{
		removeOn = true;
	}

	private void RemoveObject()
	{
		removeOn = false;
		
		Destroy(fieldEffCol.gameObject);
		ObjectPoolManager.DestroyPooled(gameObject);
	}


	void OnDestroy() 
	{
		sprite = null;


		creepsInRange.Clear();
		creepsInRange = null;
		fieldEffectColliderPrefab = null;
		fieldEffCol = null;
		creepTakeDamageEffectPrefab = null;
	}


}

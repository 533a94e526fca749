/*
 * A short-lived pooled blast that damages each alive moving creep whose trigger enters it while it
 * is armed, once per entry. Init sizes the blast to the area of effect and arms it.
 * AnimationCompleted disarms and shrinks it, and the next FixedUpdate returns it to the pool.
 */
using UnityEngine;
using System;

public class RigHawkeyeTowerGroundBlastEffect : MonoBehaviour 
{
	private const float originalSpriteWidth = 0.37f;

	public GameObject sprite;


	private float damageAmount = 0.0f;
	private float areaOfEffect = 0.0f;
	private string damageCauser;

	private bool alive = false;
	private bool removeEffect = false;

	void Awake()
	{
		// The blast starts small until Init scales it; AnimationCompleted restores this size
		// before the object goes back to the pool.
		gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
	}
	
	void Start()
	{
	
	}
	
	public void Init(float areaOfEffect, float damageAmount, string damageCauser)
	{
		this.areaOfEffect = areaOfEffect;
		this.damageAmount = damageAmount;
		this.damageCauser = damageCauser;

		// The sprite is 0.37 wide at scale 1, so an area of 0.74 gives a scale of 2.
		gameObject.transform.localScale = new Vector3(areaOfEffect / originalSpriteWidth, areaOfEffect / originalSpriteWidth, 1.0f);

		alive = true;
		removeEffect = false;
	}

	public void AnimationCompleted()
	{
		alive = false;


		gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);


		removeEffect = true;

	}


	public void OnTriggerEnter2D(Collider2D coll)
	{
		// Entries after AnimationCompleted deal nothing, even while the object is still in the
		// scene.
		if(alive == true)
		{

			if(coll.gameObject.tag.Equals("tag_Creep"))
			{
				CreepAI2DBase creepBase = coll.gameObject.GetComponent<CreepAI2DBase>();

				if(creepBase.IsAlive() == true && creepBase.GetCreepType() == CreepAI2DBase.CreepType.MovingCreep)
				{
					creepBase.TakeDamage(damageCauser, damageAmount, GameManager2D.UsedWeapon.LongRange);
				}
			
			}	
		}
	}

	void FixedUpdate()
	{
		if(removeEffect == true)
		{
			removeEffect = false;
			ObjectPoolManager.DestroyPooled(gameObject);
		}
	}


	void OnDestroy() 
	{
		sprite = null;
	}


}

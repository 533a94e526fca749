/*
 * Creates a circular damage field at a landing point. Init scales the sprite to the area of
 * effect, spawns a separate collider object of that size, and plays the explosion sound. Each
 * eligible creep that enters through UnitEnterField gets a RigDozerEffect component and a pooled
 * visual. After AnimationCompleted is called, the next FixedUpdate destroys the collider object
 * and returns this object to the pool.
 */
using UnityEngine;

public class RigDozerEffectExplosion : EffectApplicator 
{
	private const float originalSpriteWidth = 0.37f;
	private const float originalScale = 0.4f;


	public GameObject sprite;


	private float damageAmount = 0.0f;
	private float areaOfEffect = 0.0f;
	private float effectDuration = 0.0f;
	private string damageCauser;

	public GameObject fieldEffect;
	public GameObject fieldEffectColliderPrefab;
	private EffectApplicatorCollider fieldEffCol = null;

	private bool removeEffect = false;


	void Start () 
	{
		
	}

	public void Init(float damageAmount, float areaOfEffect, float effectDuration, string damageCauser)
	{
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
		this.effectDuration = effectDuration;
		this.damageCauser = damageCauser;
		
		removeEffect = false;

		// The sprite is 0.37 units wide at scale 1, so an area of 1.11 gives a scale of 3.
		sprite.transform.localScale = new Vector3(areaOfEffect / originalSpriteWidth, areaOfEffect / originalSpriteWidth, 1.0f); 

		fieldEffCol =  ((GameObject)Instantiate(fieldEffectColliderPrefab, transform.position, Quaternion.identity)).GetComponent<EffectApplicatorCollider>(); 
		fieldEffCol.Init(areaOfEffect, this);

		AudioManager.current.AU_Dozer_MalevolenceExplosion();
	}

	public void AnimationCompleted()
	{
		removeEffect = true;

	}

	void FixedUpdate()
	{
		if(removeEffect == true)
		{
			removeEffect = false;
			Destroy(fieldEffCol.gameObject);
			ObjectPoolManager.DestroyPooled(gameObject);
		}
	}

	public override void UnitEnterField(Collider2D other)
	{
		if(other.gameObject.CompareTag("tag_Creep"))
		{
			CreepAI2DBase creepBase = other.gameObject.GetComponent<CreepAI2DBase>();

			if(creepBase.IsAlive() == true && creepBase.GetCreepType() == CreepAI2DBase.CreepType.MovingCreep)
			{
				// A creep already carrying a RigDozerEffect is skipped, so overlapping fields do
				// not stack their damage on it.
				if(other.gameObject.GetComponentInChildren<RigDozerEffect>() == null)
				{
					AttachEffect(other.gameObject);
				}


			}
		}
	}

	private void AttachEffect(GameObject obj)
	{
		CreepAI2DBase creep = obj.GetComponent<CreepAI2DBase>();

		// Invincible creeps get neither the damage component nor the visual.
		if(creep.IsInvincible() == false)
		{
			RigDozerEffect effect = obj.AddComponent<RigDozerEffect>();

			effect.Init(damageAmount, effectDuration, creep, damageCauser);

			GameObject visualEffect = ObjectPoolManager.CreatePooled(fieldEffect, creep.GetCenter(), Quaternion.identity);
			
			float size = creep.GetCreepBoxColliderSize().x;
			// The visual is scaled to the creep's collider width relative to 0.4 and parented to
			// the creep's center so it follows the creep; RigDozerEffect later removes it.
			visualEffect.transform.localScale = new Vector3(size / originalScale, size / originalScale, 1.0f);
			visualEffect.transform.parent = creep.GetCenterTransform();
			
			effect.SetEffectVisual(visualEffect);

		}

	}


	void OnDestroy() 
	{
		sprite = null;
		fieldEffect = null;
		fieldEffectColliderPrefab = null;
		fieldEffCol = null;
	}


}

using UnityEngine;

/// <summary>
/// A melee strike whose collider hits living creeps that enter it until the animation ends.
/// </summary>
public class KnucklesShortRangeAttack : EffectApplicator
{
	/// <summary>
	/// The trans.
	/// </summary>
	private Transform trans;

	/// <summary>
	/// relevant information about the visual sprite
	/// </summary>
	public GameObject sprite;

	/// <summary>
	/// Sprite widths used to turn the area into a scale; an area of 1 gives 2 normally and 1 for a
	/// field attack.
	/// </summary>
	private const float originalSpriteWidthNormal = 0.5f;

	private const float originalSpriteWidthFieldAttack = 1.0f;

	/// <summary>
	/// Holds the actual attack damage amount.
	/// </summary>
	private float damageAmount;
	
	/// <summary>
	/// Holds the actual attack's collider.
	/// </summary>
	private float areaOfEffect;
	

	
	/// <summary>
	/// The damage causer.
	/// </summary>
	private string damageCauser;
	
	/// <summary>
	/// The alive.
	/// </summary>
	private bool alive;
	
	/// <summary>
	/// The remove effect.
	/// </summary>
	private bool removeEffect;
	
	/// <summary>
	/// The melee hit effect prefab.
	/// </summary>
	public GameObject meleeHitEffectPrefab;

	/// <summary>
	/// The field effect collider prefab.
	/// </summary>
	public GameObject fieldEffectColliderPrefab;

	/// <summary>
	/// The field eff col.
	/// </summary>
	private EffectApplicatorCollider fieldEffCol;

	#region Init

	private void Start()
	{
	}

	/// <summary>
	/// Init the specified areaOfEffect and damageAmount.
	/// </summary>
	/// <param name="areaOfEffect">Area of effect.</param>
	/// <param name="damageAmount">Damage amount.</param>
	public void Init(float areaOfEffect, float damageAmount, string damageCauser, bool fieldEffectAttack)
	{
		this.areaOfEffect = areaOfEffect;
		this.damageAmount = damageAmount;
		this.damageCauser = damageCauser;
		
		// Init sets all state again, so a pooled strike does not keep values from its last use.
		trans = this.gameObject.transform;
		alive = true;
		removeEffect = false;

		// Adjust size
		if (fieldEffectAttack == true)
		{
			sprite.transform.localScale = new Vector3((areaOfEffect/originalSpriteWidthFieldAttack), (areaOfEffect/originalSpriteWidthFieldAttack), 1.0f);	
		}
		else
		{
			sprite.transform.localScale = new Vector3((areaOfEffect/originalSpriteWidthNormal), (areaOfEffect/originalSpriteWidthNormal), 1.0f);	
		}

		// create field effect collider
		GameObject pitHelper = Object.Instantiate(fieldEffectColliderPrefab, this.transform.position, Quaternion.identity) as GameObject;
		fieldEffCol = pitHelper.GetComponent<EffectApplicatorCollider>();
		// Each call creates a new collider that AnimationCompleted destroys, so Init and the
		// animation end must come in pairs.
		fieldEffCol.Init(areaOfEffect, this);
	}

	/// <summary>
	/// Animations the completed.
	/// </summary>
	public void AnimationCompleted()
	{
		// Cleared first so no trigger can deal damage after the animation ends.
		alive = false;

		// Remove dis thing, fam
		Object.Destroy(fieldEffCol.gameObject);

		removeEffect = true;
	}

	/// <summary>
	/// Us the enter field.
	/// </summary>
	/// <param name="other">Other.</param>
	public override void UnitEnterField(Collider2D other)
	{
		// Each creep is hit once for each enter event, not over time.
		if(alive)
		{
			if(other.gameObject.tag.Equals("tag_Creep"))
			{
				CreepAI2DBase creep = other.gameObject.GetComponent<CreepAI2DBase>();
				if(creep.IsAlive())
				{
					ObjectPoolManager.CreatePooled(meleeHitEffectPrefab, creep.GetTransform().position, Quaternion.identity);

					creep.TakeDamage(damageCauser, damageAmount, GameManager2D.UsedWeapon.ShortRange);					
				}
			}
		}
	}

	#endregion
	#region Update

	private void FixedUpdate()
	{
		if(removeEffect)
		{
			// Pooling is deferred to the physics step so it does not happen inside the animation
			// event.
			removeEffect = false;

			// Remove the effect
			ObjectPoolManager.DestroyPooled(this.gameObject);
		}
	}

	#endregion
	#region Remove

	private void OnDestroy()
	{
		trans = null;

		sprite = null;

		meleeHitEffectPrefab = null;

		fieldEffectColliderPrefab = null;
		
		fieldEffCol = null;
	}

	#endregion
}

/*
 * Places a timed slowing field using the same pattern as the burning field. Each ground-unit tower
 * that enters gets a CreepSubboss02SplashSlow carrying the slow percentage and the field's
 * remaining time. On exit the slow is removed only when its ID matches this field's. Start sizes
 * the sprite and creates a separate collider that reports entries and exits here. The connector
 * trail slides from startPos to the centre, and when the time runs out the collider is destroyed
 * and the field released one fixed step later.
 */
using UnityEngine;

public class CreepSubboss02SplashApplicator : EffectApplicator 
{
	const float originalSpriteWidth = 0.42f;
	private float speedReducePct;
	private float areaOfEffect;
	private float effectDuration;

	public GameObject sprite;
	/// <summary>
	/// Has no starting value. This is harmless because alive stays false until Init sets both, so
	/// FixedUpdate does nothing before then.
	/// </summary>
	private float remainingTime;
	private int applicatorID;

	public GameObject effectColliderPrefab;
	private EffectApplicatorCollider fieldEffCol;
	private bool alive = false;
	private bool removeItem = false;

	public GameObject connector;
	bool movingTowardsTarget;
	TrailRenderer trail;
	public float spriteWidthScale = 1.0f;
	
	void Awake()
	{
		trail = gameObject.GetComponentInChildren<TrailRenderer>();
		trail.sortingLayerName = "CreepWeapons";
	}
	
	// Use this for initialization
	void Start ()
	{
		applicatorID = Random.Range(1000,10000);
		float actualDiameter = areaOfEffect;
		
		// The sprite is scaled so its width equals areaOfEffect. For example, 0.84 with
		// spriteWidthScale 1 gives 0.84 / 0.42 = 2.
		sprite.transform.localScale = new Vector3(actualDiameter/(originalSpriteWidth * spriteWidthScale), actualDiameter/(originalSpriteWidth * spriteWidthScale), 1.0f);

		// The collider object comes from Instantiate and is destroyed with Destroy when the
		// countdown ends, separately from this pooled field.
		fieldEffCol = ((GameObject)Instantiate(effectColliderPrefab,transform.position, Quaternion.identity)).GetComponent<EffectApplicatorCollider>();
		fieldEffCol.Init(areaOfEffect, this);
	}

	void FixedUpdate()
	{
		if (alive)
		{
			// Move visual
			if (movingTowardsTarget) {
				// The connector slides to the centre at 10 units per second, and its trail is
				// switched off once it is within 0.1 units.
				connector.transform.position = Vector3.MoveTowards(connector.transform.position, transform.position, 10.0f * Time.fixedDeltaTime);
				if(Vector3.Distance(connector.transform.position, transform.position) <= 0.1f)
				{
					movingTowardsTarget = false;
					trail.enabled = false;
					trail.time = -1f;
				}
			}

			// After the countdown passes zero, the collider is destroyed and removeItem delays the
			// pool release to the next FixedUpdate.
			remainingTime -= Time.fixedDeltaTime;
			if (remainingTime<0.0f)
			{
				alive = false;
				Destroy(fieldEffCol.gameObject); 
				removeItem = true;
				// remove field effect if its still updating
			}
		}
		else if (removeItem)
		{
			removeItem = false;
			ObjectPoolManager.DestroyPooled(gameObject);
		}
	}
	
	public void Init(float speedReducePct, float areaOfEffect, float effectDuration, string damageCauser, Vector3 startPos)
	{
		this.speedReducePct = speedReducePct;
		this.areaOfEffect = areaOfEffect;
		this.effectDuration = effectDuration;
		remainingTime = effectDuration;
		alive = true;
		removeItem = false;
		// Trail Effect
		trail.enabled = false;
		// The connector jumps to startPos while the trail is off, then the trail comes back on
		// with a 0.4 s lifetime for the slide.
		trail.time = -1f;
		connector.transform.position = startPos;
		trail.enabled = true;
		trail.time = 0.4f;
		movingTowardsTarget = true;
	}
	
	public override void UnitEnterField(Collider2D coll)
	{
		if(coll.gameObject.tag.Equals("tag_Tower"))
		{
			Tower2D tower = coll.gameObject.GetComponent<Tower2D>();
			// Any GroundUnit tower is slowed, whatever its movement type. It gets the field's
			// remaining time as the slow's duration.
			if (tower.towerType == Tower2D.TowerType.GroundUnit)
			{
				CreepSubboss02SplashSlow splashSlow = coll.gameObject.AddComponent<CreepSubboss02SplashSlow>();
				splashSlow.Init(speedReducePct, remainingTime, tower, applicatorID);
			}			
		}
	}
	
	public override void UnitExitField(Collider2D coll)
	{
		if(coll.gameObject.tag.Equals("tag_Tower"))
		{
			if(coll.gameObject.GetComponent<CreepSubboss02SplashSlow>() != null)
			{
				CreepSubboss02SplashSlow splashSlow = coll.gameObject.GetComponent<CreepSubboss02SplashSlow>();
				// Removes the slow only if this field applied it.
				if(splashSlow.GetApplicatorID() == applicatorID)
				{
					splashSlow.RemoveEffect();
				}
			}
		}
	}

	void OnDestroy()
	{
		sprite = null; 	effectColliderPrefab = null; fieldEffCol = null; trail = null; connector = null;
	}
}

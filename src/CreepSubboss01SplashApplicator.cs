/*
 * Places a timed burning field that sets fire to ground towers standing in it. Start sizes the
 * sprite and creates a separate collider object, whose EffectApplicatorCollider reports towers
 * entering and leaving to UnitEnterField and UnitExitField. Each qualifying tower that enters gets
 * a CreepSubboss01SplashBurn and a pooled fire visual, tagged with this field's random ID so that
 * only this field removes them on exit. A connector with a trail slides from the start position to
 * the field centre. When remainingTime runs out the collider is destroyed, and the field is
 * released one fixed step later.
 */
using UnityEngine;

public class CreepSubboss01SplashApplicator : EffectApplicator 
{
	/// <summary>
	/// Reference sizes: the field sprite's width at scale 1, and the scale divisor for the fire
	/// visual placed on a burning tower.
	/// </summary>
	const float originalSpriteWidth = 0.7f;const float originalScale = 0.22f;
	private float damageAmount;
	private float areaOfEffect;
	private float damageDuration;
	private string damageCauser;

	public GameObject sprite;
	/// <summary>
	/// Init overwrites this with damageDuration, and FixedUpdate counts it down. Each tower that
	/// enters is given the time then left, so a late arrival burns only for the rest of the field's
	/// life.
	/// </summary>
	private float remainingTime = 3.0f;
	private int applicatorID;

	public GameObject fieldEffectColliderPrefab;
	private EffectApplicatorCollider fieldEffCol;
	/// <summary>
	/// alive drives the connector and the countdown. removeItem then delays DestroyPooled by one
	/// FixedUpdate after the collider is destroyed.
	/// </summary>
	private bool alive = false;
	private bool removeItem = false;

	public GameObject burnFire;
	public GameObject connector;
	Vector3 startPos;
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
		// Gives an int from 1000 to 9999, which UnitExitField compares with the ID stored in a
		// tower's burn.
		applicatorID = Random.Range(1000,10000);

		float actualDiameter = areaOfEffect;
		float actualSpriteWidth = actualDiameter * originalSpriteWidth;
		
		// The sprite is scaled so its width equals areaOfEffect. For example, areaOfEffect 1.4
		// with spriteWidthScale 1 gives 1.4 / 0.7 = 2.
		sprite.transform.localScale = new Vector3(actualDiameter/(originalSpriteWidth * spriteWidthScale), actualDiameter/(originalSpriteWidth * spriteWidthScale), 1.0f);
		
		// The collider object comes from Instantiate, not the pool, and is removed with Destroy
		// when the timer ends. Its Init receives the area and this field as the target of its
		// enter and exit calls.
		fieldEffCol = ((GameObject)Instantiate(fieldEffectColliderPrefab,transform.position, Quaternion.identity)).GetComponent<EffectApplicatorCollider>();
		fieldEffCol.Init(areaOfEffect, this);
	}
	
	void FixedUpdate()
	{
		if (alive)
		{
			// Move visual
			if (movingTowardsTarget) {
				// The connector slides toward the field centre at 10 units per second. Within 0.1
				// units it stops and its trail is switched off.
				connector.transform.position = Vector3.MoveTowards(connector.transform.position, transform.position, 10.0f * Time.fixedDeltaTime);
				if(Vector3.Distance(connector.transform.position, transform.position) <= 0.1f)
				{
					movingTowardsTarget = false;
					trail.enabled = false;
					trail.time = -1f;
				}
			}

			remainingTime -= Time.fixedDeltaTime;	
			if (remainingTime<0.0f) {
				alive = false;
				// Destroying the collider stops any further enter and exit calls before the field
				// itself is released.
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

	public void Init(float damageAmount, float areaOfEffect, float damageDuration, string damageCauser, Vector3 startPos)
	{
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
		this.damageDuration = damageDuration;
		this.damageCauser = damageCauser;
		this.startPos = startPos;
		remainingTime = damageDuration;
		alive = true;
		removeItem = false;
		
		// Trail Effect
		trail.enabled = false;
		// The trail is reset for this run: the connector moves to startPos while the trail is off,
		// then the trail comes back on with a 0.4 s lifetime as the slide begins.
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
            // Only GroundUnit towers that also move on the ground burn. Each entry adds a new burn
            // component, so overlapping fields add separate burns to the same tower.
            if (tower.towerType == Tower2D.TowerType.GroundUnit && tower.towerMovement == GameManager2D.UnitMovementType.Ground)
            {
                CreepSubboss01SplashBurn splashBurn = coll.gameObject.AddComponent<CreepSubboss01SplashBurn>();
                Vector2 towerSize = tower.GetTowerBoxColliderSize();
                
                GameObject burnFireVisual = ObjectPoolManager.CreatePooled(burnFire, tower.GetTransform().position, Quaternion.identity);
				// Sizes the fire to the tower's collider width. For example, a tower 0.44 wide
				// gives 0.44 / 0.22 = 2.
				burnFireVisual.transform.localScale = new Vector3(towerSize.x/originalScale,
				                                                 towerSize.x/originalScale, 1);
                // Parenting to the tower makes the fire follow it as it moves.
                burnFireVisual.transform.parent = tower.GetTransform();

                splashBurn.Init(damageAmount, remainingTime, tower, damageCauser, applicatorID, burnFireVisual);
            }
		}
	}
	
	public override void UnitExitField(Collider2D coll)
	{
		if(coll.gameObject.tag.Equals("tag_Tower"))
		{
			if(coll.gameObject.GetComponent<CreepSubboss01SplashBurn>() != null)
			{
				CreepSubboss01SplashBurn splashBurn = coll.gameObject.GetComponent<CreepSubboss01SplashBurn>();
				// A burn is removed only by the field that created it, matched by ID. Any other
				// burn on the tower is left alone.
				if(splashBurn.GetApplicatorID() == applicatorID)
				{
					splashBurn.RemoveEffect();
				}
			}
		}
	}
    void OnDestroy()
    {
        sprite = null;
        fieldEffectColliderPrefab = null;
        fieldEffCol = null;
        burnFire = null;
        trail = null;
        connector = null;
    }
}

/*
 * Moves a projectile up to a waypoint, then drops it straight down onto a field location, where it
 * spawns a TowerGroundExplosionNemesis with the stored settings and returns itself to the pool.
 * moveState drives Update: 0 is idle, 1 is rising, 2 is falling and 3 is arrived. Init starts the
 * sequence and shows the sprite and trail.
 */
using UnityEngine;

public class RigNemesisEffect : MonoBehaviour 
{
	private float damageAmount = 0.0f;
	private float areaOfEffect = 0.0f;
	private float healthAmountPct = 0.0f;
	private Vector3 fieldEffectLocation;
	
	private float instantKillProbability = 0.0f;
	private float criticalAttackDamageFactor = 0.0f;

	private string damageCauser = "";

	private int moveState = 0;
		
	
	private Transform trans = null;
	private Vector3 nextMoveToPosition = Vector3.zero;
	
	public GameObject hitEffectPrefab;

	private SpriteRenderer sprite;
	public ParticleSystem trail;
	
	void Awake()
	{
		trans = gameObject.transform;
		sprite = gameObject.GetComponent<SpriteRenderer>();
	}
	
	void Start () 
	{
		
	}

	void Update () 
	{
		if(moveState == 1)
		{		
			// The projectile rises at 5 units per second straight up, because the waypoint keeps
			// the current x.
			trans.position = Vector3.MoveTowards(trans.position, nextMoveToPosition, Time.deltaTime * 5.0f);
			if(Vector3.Distance(trans.position, nextMoveToPosition) <= 0.1f)
			{
				nextMoveToPosition = fieldEffectLocation;
				
				// Jumping to the target's x while keeping the height makes the descent a vertical
				// drop onto the field location.
				trans.position = new Vector3(nextMoveToPosition.x, trans.position.y, trans.position.z);
				moveState = 2;
			}
		}
		else if(moveState == 2)
		{
			trans.position = Vector3.MoveTowards(trans.position, nextMoveToPosition, Time.deltaTime * 5.0f);
			if(Vector3.Distance(trans.position, nextMoveToPosition) <= 0.1f)
			{
				// Leaving state 2 before DoDamage keeps later Update calls from spawning a second
				// explosion.
				moveState = 3;
				DoDamage();					
			}
		}
	}





	public void Init(Vector3 fieldEffectLocation, string damageCauser, float healthAmountPct, float areaOfEffect, float damageAmount, float instantKillProbability, float criticalAttackDamageFactor)
	{
		moveState = 1;
		this.fieldEffectLocation = fieldEffectLocation;
		this.damageCauser = damageCauser;
		this.healthAmountPct = healthAmountPct;
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
		this.instantKillProbability = instantKillProbability;
		this.criticalAttackDamageFactor = criticalAttackDamageFactor;
		
		EnableTrailRenderer();

		// The waypoint's height is the value from GameManager2D plus one unit, directly above the
		// spawn point.
		nextMoveToPosition = new Vector3(trans.position.x, GameManager2D.current.GetOriginalOtherSizeForLayering() + 1.0f , trans.position.z);
	}

	private void DoDamage()
	{
		TowerGroundExplosionNemesis effect = ObjectPoolManager.CreatePooled(hitEffectPrefab, trans.position, Quaternion.identity).GetComponent<TowerGroundExplosionNemesis>();
		effect.Init(areaOfEffect, damageAmount, damageCauser, GameManager2D.UsedWeapon.RigFieldEffect, instantKillProbability, criticalAttackDamageFactor);

		ReachedTarget();
	
	}

	private void ReachedTarget()
	{
			
		AudioManager.current.AU_Nemesis_FE_Explosion();
		
		moveState = 0;
		DisableTrailRenderer();
		
		ObjectPoolManager.DestroyPooled(gameObject);
	}

	private void DisableTrailRenderer()
	{
		sprite.enabled = false;
		// Clearing the trail drops its old particles before it is hidden.
		trail.Clear();
		trail.gameObject.SetActive(false);
	}
	
	private void EnableTrailRenderer()
	{
		sprite.enabled = true;
		trail.gameObject.SetActive(true);
	}

	void OnDestroy() 
	{
		trans = null;
		hitEffectPrefab = null;
		sprite = null;
		trail = null;
	}

}

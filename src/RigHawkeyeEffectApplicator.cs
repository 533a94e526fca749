/*
 * Fires a projectile in a straight line toward a target, speeding up and growing as it goes. On
 * arrival it spawns an explosion and a ground blast whose damage and area grow with the distance
 * flown. Init parses four settings, aims the sprite and records the distance, and Start records
 * the start point. FixedUpdate moves and scales the projectile until it is within 0.01 of the
 * target.
 */
using UnityEngine;
using System;
using System.Globalization;

public class RigHawkeyeEffectApplicator : MonoBehaviour 
{
	private const float movingSpeed = 5.0f;
	private const float rateOfExpansion = 0.1f;


	private Vector3 targetPos;



	private float basicDamageAmount = 0.0f;
	private float basicAreaOfEffect = 0.0f;

	private float rateOfDamageIncrease = 0.0f;
	private float rateOfAreaOfEffectIncrease = 0.0f;
	private string damageCauser;

	private Transform trans = null;

	private float currentMovingSpeed;

	private float radius = 0.0f;

	private float distanceToTarget = 0.0f;

	public GameObject groundEffectPrefab;

	private Vector3 startPosition;
	public GameObject explosionPrefab;

	void Awake()
	{
		trans = gameObject.transform;
		radius = trans.localScale.x;

	}

	void Start()
	{
		startPosition = trans.position;
	}

	void FixedUpdate () 
	{
		// Speed starts at 5 and rises by 10 units per second every second.
		currentMovingSpeed += Time.fixedDeltaTime * 10.0f;
		trans.position = Vector3.MoveTowards(trans.position, targetPos, currentMovingSpeed * Time.fixedDeltaTime);

		float distance = Vector3.Distance(trans.position, startPosition);

		// Scale tracks the distance from the start point: after 4 units the projectile is 0.4 in
		// scale. The radius read in Awake is overwritten here.
		radius = distance * rateOfExpansion;

		trans.localScale = new Vector3(radius, radius, 1.0f);

		if(Vector3.Distance(trans.position, targetPos) <= 0.01f)
		{
			ReachedTarget();
		}
	}

	public void Init(RigInfo info, string damageCauser, Vector3 target)
	{
		char[] delimiter = {','};
		string[] separated = info.effectParameters.Split(delimiter);
		// effectParameters needs four comma-separated invariant-culture numbers: base damage, base
		// area, damage growth rate and area growth rate.
		basicDamageAmount = float.Parse(separated[0], CultureInfo.InvariantCulture);
		basicAreaOfEffect = float.Parse(separated[1], CultureInfo.InvariantCulture);
		rateOfDamageIncrease = float.Parse(separated[2], CultureInfo.InvariantCulture);
		rateOfAreaOfEffectIncrease = float.Parse(separated[3], CultureInfo.InvariantCulture);
	
		this.damageCauser = damageCauser;
	
		targetPos = target;

		Vector3 temp2;
		temp2 = (target - trans.position).normalized;
	
		// Rotates the sprite around the z axis so it points at the target.
		float angle = Mathf.Atan2(targetPos.y - trans.position.y, targetPos.x - trans.position.x) * Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

		distanceToTarget = Vector3.Distance(trans.position, target);

		currentMovingSpeed = movingSpeed;
	}


	private void ReachedTarget()
	{
		// Example: base damage 20, distance 8 and rate 0.05 give 20 + 20 * 8 * 0.05 = 28; the area
		// grows the same way with its own rate.
		float damageAmount = basicDamageAmount + basicDamageAmount * distanceToTarget * rateOfDamageIncrease;
		float areaOfEffect = basicAreaOfEffect + basicAreaOfEffect * distanceToTarget * rateOfAreaOfEffectIncrease;

		ObjectPoolManager.CreatePooled(explosionPrefab, trans.position, Quaternion.identity);

		RigHawkeyeTowerGroundBlastEffect groundEffect = ObjectPoolManager.CreatePooled(groundEffectPrefab, trans.position, Quaternion.identity).GetComponent<RigHawkeyeTowerGroundBlastEffect>();
		groundEffect.Init(areaOfEffect, damageAmount, damageCauser);
		
		AudioManager.current.AU_Hawkeye_MomentumExplosion();
		
		// Disabling stops further FixedUpdate calls before the deferred Destroy runs, so several
		// physics steps in one frame cannot spawn a second explosion.
		enabled = false;
		Destroy(gameObject);
	}


	void OnDestroy() 
	{
		trans = null;
		groundEffectPrefab = null;
		explosionPrefab = null;
	}


}

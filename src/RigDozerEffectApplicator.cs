/*
 * Flies a fireball on a ballistic arc from its spawn point to a target, and on landing spawns a
 * blast and an area explosion that carries the parsed damage settings. Init parses the settings
 * and solves for the launch velocity and flight time. FixedUpdate then advances the position under
 * constant gravity. When the elapsed time reaches the flight duration, ReachedTarget spawns the
 * pooled effects, hides the fireball and trail, and returns this object to the pool.
 */
using UnityEngine;
using System.Globalization;

public class RigDozerEffectApplicator : MonoBehaviour 
{
	private const float gravity = 9.8f;

	private const float heightFactor1 = 0.8f;
	private const float heightFactor2 = 1.2f;


	private Vector3 targetPos;
	private Transform trans;

	private float Vx = 0;
	private float Vy = 0;
	private float elapseTime = 0;
	private float flightDuration = 0;
	private float flightDurationHalf = 0;

	private float verticalVelocity = 0;

	private SpriteRenderer fireBallRender = null;
	public ParticleSystem trail;

	private float damageAmount = 0.0f;
	private float areaOfEffect = 0.0f;
	private float effectDuration = 0.0f;
	private string damageCauser;

	public GameObject rigDozerExplosion;
	public GameObject bombBlast;

	private bool alive = true;

	void Awake()
	{
		trans = gameObject.transform;
		fireBallRender = gameObject.GetComponent<SpriteRenderer>();

	}

	void Start () 
	{
		alive = true;
	}

	void FixedUpdate () 
	{
		if(alive == true)
		{
			// The vertical step uses the current velocity Vy - g*t, so the path is a parabola that
			// peaks at height h above the start.
			trans.position += new Vector3(Vx * Time.fixedDeltaTime, (Vy - gravity * elapseTime) * Time.fixedDeltaTime, 0.0f);
			elapseTime += Time.fixedDeltaTime;
			if(elapseTime >= flightDuration)
			{
				alive = false;
				ReachedTarget();
			}
		}
	}

	private void ReachedTarget()
	{

		ObjectPoolManager.CreatePooled(bombBlast, trans.position, Quaternion.identity);

		RigDozerEffectExplosion napalmEffect = ObjectPoolManager.CreatePooled(rigDozerExplosion, trans.position, Quaternion.identity).GetComponent<RigDozerEffectExplosion>();

		napalmEffect.Init(damageAmount, areaOfEffect, effectDuration, damageCauser);

		fireBallRender.enabled = false;

		trail.Clear();
		trail.gameObject.SetActive(false);

		ObjectPoolManager.DestroyPooled(gameObject);

	}

	public void Init(RigInfo info, string damageCauser, Vector3 target)
	{
		char[] delimiter = {','};
		// effectParameters must hold at least three comma-separated invariant-culture numbers, in
		// this order: damage, area of effect and effect duration.
		string[] separated = info.effectParameters.Split(delimiter);
		damageAmount = float.Parse(separated[0], CultureInfo.InvariantCulture);
		areaOfEffect = float.Parse(separated[1], CultureInfo.InvariantCulture);
		effectDuration = float.Parse(separated[2], CultureInfo.InvariantCulture);
		
		this.damageCauser = damageCauser;

		targetPos = target;

		float h = 0.0f;
		// Only the vertical gap between start and target is used here; gaps below 2 are raised to
		// 2 for the peak height.
		float horizonDist = Mathf.Abs(targetPos.y - trans.position.y);

		float horizonRange = horizonDist;
		if(horizonDist <= 2.0f)
		{
			horizonRange = 2.0f;
		}


		flightDuration = 0.0f;
		if(targetPos.y > trans.position.y)
		{
			// With the target above, the peak height h is at least the gap, so the shell rises h
			// and falls back h minus the gap. Example: gap 3 and h 3 give Vy ≈ 7.67 and a flight
			// of about 0.79 s.
			h = Random.Range(horizonRange, horizonRange * 1.1f);
			Vy = Mathf.Sqrt(2.0f * 9.8f * h);
			
			float tempV = Vy / gravity * (Vy / gravity) - 2 * horizonDist / gravity;
			// The clamp keeps rounding from producing a negative value under the square root when
			// h equals the gap.
			if(tempV < 0.0f)
			{
				tempV = 0.0f;
			}
			
			flightDuration = Vy / gravity + Mathf.Sqrt(tempV);
		}
		else
		{
			// With the target below, the shell rises h and then falls h plus the gap. Example: gap
			// 1 (range raised to 2) and h 2 give Vy ≈ 6.26 and a flight of about 0.64 + 0.78 =
			// 1.42 s.
			h = Random.Range(horizonRange, horizonRange * 1.1f);
			Vy = Mathf.Sqrt(2.0f * 9.8f * h);
			
			flightDuration = Vy / gravity + Mathf.Sqrt(Vy / gravity * (Vy / gravity) + 2 * horizonDist / gravity);
		}
		flightDurationHalf = flightDuration / 3f;

		if(flightDuration <= 0.0f)
		{
			return;
		}
		// Horizontal speed is constant, so the x distance is covered exactly in flightDuration;
		// the guard above keeps this division from zero.
		Vx = (targetPos.x - trans.position.x) / flightDuration;


		verticalVelocity = Vy;


		elapseTime = 0.0f;

		alive = true;

		fireBallRender.enabled = true;
		trail.gameObject.SetActive(true);
	}



	void OnDestroy() 
	{
		trans = null;
		fireBallRender = null;

		trail = null;
		rigDozerExplosion = null;
		bombBlast = null;
	}


}

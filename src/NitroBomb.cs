/*
 * Flies a pooled bomb on a ballistic arc to a target point, then spawns a crater and a
 * TowerGroundBlastEffect there and returns itself to the pool. Init_Nitro_Bomb picks a random peak
 * height, derives the vertical launch speed and flight time from it, and sets a constant
 * horizontal speed so the bomb covers the x distance in that time; FixedUpdate then steps the arc
 * under fixed gravity.
 */
using UnityEngine;

public class NitroBomb : MonoBehaviour {

	const float gravity = 9.8f;
	const float heightFactor1 = 0.52f;
	const float heightFactor2 = 0.75f;										

	Vector3 targetPos;
	Transform trans;

	float Vx;
	float Vy;
	float elapseTime;
	float flightDuration ;

	//Weapon specific parameters
	float damageAmount;
	float areaOfEffect;
	string damageCauserID;

	public GameObject BlastEffectPrefab;
	public GameObject GroundCrack;
	public ParticleSystem trail;

	// Use this for initialization
	void Awake() {
		trans = gameObject.transform;
	}

	public void Init_Nitro_Bomb(Vector3 targetPos, float damageAmount, float areaOfEffect, string damageCauserID)
	{
		this.targetPos = targetPos;
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
		this.damageCauserID = "nitroBomb|"+damageCauserID;

		float newY = 0;							
		float Y = Mathf.Abs(targetPos.y - trans.position.y);

		float newYClamped = Y;
		//fixing bombs fall nicely when creep is standing close to tower!
		if (Y <= 2) {
			// Height gaps of 2 or less are raised to 2 so close targets still get a visible arc.
			newYClamped = 2;					
		}

		if (targetPos.y > trans.position.y) {
			//creep is on higher ground
			newY = Random.Range(newYClamped * 1.1f, newYClamped * 1.2f);
			// Launch speed that reaches peak height h is sqrt(2gh), e.g. h of 2.2 gives about
			// 6.57.
			Vy = Mathf.Sqrt (2 * gravity * newY);
			float c = (Vy / gravity) * (Vy / gravity) - (2 * Y / gravity);
			if (c < 0) {
				c = 0;
			}
			// Time to the peak plus time to fall from the peak down to the higher target; c is
			// clamped at 0 so the square root stays defined.
			flightDuration = Vy / gravity + Mathf.Sqrt(c);					
		} else {
			//creep is on lower ground
			newY = Random.Range(newYClamped * heightFactor1, newYClamped * heightFactor2);
			Vy = Mathf.Sqrt (2 * gravity * newY);

			// Time to the peak plus time to fall from the peak past the start height down to the
			// lower target.
			flightDuration = Vy / gravity + Mathf.Sqrt ( (Vy / gravity) * (Vy / gravity) + (2 * Y / gravity));
		}

		if (flightDuration <= 0) {
			return;
		}
		trail.gameObject.SetActive(true);
		Vx = (targetPos.x-trans.position.x)/flightDuration;

		elapseTime = 0;
	}

	void FixedUpdate()
	{
		trans.position += new Vector3(Vx * Time.fixedDeltaTime, (Vy- gravity * elapseTime) * Time.fixedDeltaTime , 0);
		elapseTime += Time.fixedDeltaTime;
		flightDuration -= Time.fixedDeltaTime;

		if (flightDuration <= 0) {
			//disappear now
			//show groud crater now
			ObjectPoolManager.CreatePooled(GroundCrack, trans.position, Quaternion.identity);
			ReachedTarget();
		}
	}

	void ReachedTarget()
	{
		//blast now!
		trail.Clear();
		trail.gameObject.SetActive(false);


		TowerGroundBlastEffect blastScript = ((GameObject)ObjectPoolManager.CreatePooled(BlastEffectPrefab, trans.position, Quaternion.identity)).GetComponent<TowerGroundBlastEffect>();
		blastScript.Init(areaOfEffect, damageAmount, damageCauserID, GameManager2D.UsedWeapon.Nitrus);
		ObjectPoolManager.DestroyPooled(gameObject);

		AudioManager.current.AU_NitrusMortarHit();
	}

	void OnDestroy() {
		trans = null;
		BlastEffectPrefab = null;
		GroundCrack = null;
		trail = null;
	}

}

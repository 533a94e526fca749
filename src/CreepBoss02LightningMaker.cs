/*
 * Fires a series of lightning applicators around a main target, one every half second of frame
 * time, then returns itself to the pool. Init sets the count and zeroes the timer, so the first
 * strike fires on the next Update. Each strike passes the damage, radius and causer on to a pooled
 * applicator.
 */
using UnityEngine;

public class CreepBoss02LightningMaker : MonoBehaviour {

	private float damageAmount;

	private float areaOfEffect;

	private string damageCauser;

	private float areaOfEffectSpread;

	private Vector3 mainTarget;

	private const float lightingDuration= 0.5f;
	public GameObject lightningApplicator;
	private float nextLightingTime;
	private bool oneLighting;

	private int numberOfAttacks= 1;

	private int currnetAttackNumber= 1;

	private void Start () 
    {
	}
	
	private void Update () 
    {
		nextLightingTime -= Time.deltaTime;

		if (nextLightingTime <= 0.0f) {
			DoLighting ();
		}
	}

	private void DoLighting ()
	{
		nextLightingTime= lightingDuration;
		Vector3 pos = Vector3.zero;
		// Even-numbered strikes hit mainTarget exactly and odd ones are scattered by up to
		// ±areaOfEffectSpread per axis, so a run alternates scattered, exact, scattered. With
		// oneLighting every strike is exact.
		if (currnetAttackNumber%2 == 0 || oneLighting) {
			pos= mainTarget;
		} else {
			pos = mainTarget + new Vector3 (Random.Range (-areaOfEffectSpread, areaOfEffectSpread), Random.Range (-areaOfEffectSpread, areaOfEffectSpread), 0.0f);
		}

		CreepBoss02LightningApplicator lightFieldEffect = ObjectPoolManager.CreatePooled (lightningApplicator, 
			                                                  pos, Quaternion.identity).GetComponent<CreepBoss02LightningApplicator> ();
		lightFieldEffect.Init (damageAmount, areaOfEffect, damageCauser);

		currnetAttackNumber++;

		// With 6 attacks the counter goes from 1 to 6 and reaches 7 after the sixth strike, so it
		// resets to 1 and the maker is pooled.
		if (currnetAttackNumber > numberOfAttacks) 
        {
			currnetAttackNumber= 1;
			ObjectPoolManager.DestroyPooled (gameObject);
		}
	}

	public void Init(float damageAmount, float areaOfEffect, string damageCauser, float areaOfEffectSpread, Vector3 mainTarget, bool oneLighting)
	{
		this.damageAmount = damageAmount;
		this.areaOfEffect= areaOfEffect;
		this.damageCauser = damageCauser;
		this.areaOfEffectSpread = areaOfEffectSpread;
		this.mainTarget= mainTarget;
		this.oneLighting= oneLighting;

		nextLightingTime= 0.0f;
		if (oneLighting) {
			numberOfAttacks= 1;
		} else {
			// The integer overload of Random.Range excludes its upper bound, so this yields 6 or 7
			// strikes.
			numberOfAttacks= Random.Range (6, 8);
		}
		currnetAttackNumber= 1;
	}

	private void OnDestroy()
	{
		lightningApplicator = null;
	}
}

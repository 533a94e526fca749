/*
 * Runs a pooled area strike: Init places it at a target, sets damage, causer, radius and strike
 * count, and arms it; FixedUpdate then calls ShowPilar every 0.2 seconds until the count is
 * reached and the object returns itself to the pool.
 */
using UnityEngine;

public class Creep03PilarAttack: MonoBehaviour {
	//Component refrences
	private float damageAmount;
	private string damageCauser;
	
	//pefab refrences
	public GameObject pilar;

	private const float attackInterval = 0.20f;
	private float radiusBase = 0.8f;
	
	private int numberOfAttacks = 0;
	private int attackCount = 0;
	private float nextAttackTime;
	private float radius = 0.8f;
	
	/// <summary>
	/// Gates FixedUpdate; false from Awake until Init, and reset after the last strike so a pooled
	/// copy stays idle.
	/// </summary>
	private bool alive = false;
	
	void Awake () {
		alive = false;
	}
	
	void Start () {

	}
	
	void FixedUpdate () {
		if (alive && (nextAttackTime < Time.time))
		{
			nextAttackTime = Time.time + attackInterval;
			attackCount ++;
			ShowPilar ();
	    }
	}
	
	public void Init(Vector3 targetPosition, float damageAmount, string damageCauser, bool multiply)
	{
		this.damageAmount = damageAmount;
		this.damageCauser = damageCauser;
		gameObject.transform.position = targetPosition;
		numberOfAttacks = Random.Range(1,3);

    	if(multiply)
		{
			// Int Random.Range excludes its upper bound, so this gives 4 or 5 strikes and the else
			// branch 1 or 2.
			numberOfAttacks = Random.Range(4,6);
			radius = radiusBase * 2;
		}
		else
		{
			radius = radiusBase;
			numberOfAttacks = Random.Range(1,3);
		}
		attackCount = 0;
		// Zero is below Time.time, so the first strike lands on the next FixedUpdate rather than
		// 0.2 seconds later.
		nextAttackTime = 0;
		alive = true;
	}
	private void ShowPilar ()
	{
		int layerMask = 1 << 12;
		Collider2D[] hits = Physics2D.OverlapCircleAll (new Vector2(transform.position.x, transform.position.y), radius, layerMask);
		for (int i = 0; i < hits.Length; ++i) {
			GameObject hitObj = hits [i].gameObject;
			if (hitObj.tag.Equals ("tag_Tower")) {
				Tower2D tower2D = hitObj.GetComponent<Tower2D> ();
				if (tower2D != null && tower2D.IsAlive ()) {
					tower2D.TakeDamage(damageCauser, damageAmount, GameManager2D.UsedWeapon.LongRange);
				}
			}
		}

		// The effect is visual only, placed anywhere in a square of ±radius per axis; damage used
		// the circle above.
		Vector3 desiredEffectPosition = transform.position + new Vector3(Random.Range(-radius, radius), Random.Range(-radius, radius), 0f);
		ObjectPoolManager.CreatePooled(pilar, desiredEffectPosition, Quaternion.identity);
		
		// attackCount is raised before ShowPilar runs, so with numberOfAttacks 2 the strike
		// happens on counts 1 and 2 before the object returns to the pool.
		if (attackCount >= numberOfAttacks)
		{
			// Pilar end
			alive = false;
			attackCount = 0;
			nextAttackTime = 0;
			ObjectPoolManager.DestroyPooled(gameObject);
		}
	}


	void OnDestroy()
	{
		pilar = null;
	}
}

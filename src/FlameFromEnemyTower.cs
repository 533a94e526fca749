/*
 * A pooled beam that runs from its origin to one locked tower. Awake caches the animator, the
 * transform and the collider's base width, and Init sets the target, the damage and the lifetime.
 * Each physics step, FixedUpdate stretches and rotates the beam so it reaches the tower, and it
 * counts the lifetime down. When the lifetime ends, Remove deals the whole damage to the tower in
 * one hit as long-range damage. The beam then goes back to the pool, and the flag set by Remove
 * triggers a further pool return on any later step.
 */
using UnityEngine;

public class FlameFromEnemyTower : MonoBehaviour {
	
	private Tower2D lockedHumanUnit = null;
	private Transform trans;
	private float damageAmount;
	private string damageCauserID;
	private float angle;
	private float originalXScale;
	private float lifeTime;
	private float sparkingDuration;
	
	protected Animator	anim;

	private bool bRemoveItem = false;

	void Awake()
	{
		anim = gameObject.GetComponent<Animator>();
		trans = gameObject.transform;
		// This is the collider's width at scale 1, the length that FaceTarget divides by to
		// stretch the beam.
		originalXScale = gameObject.GetComponent<BoxCollider2D>().size.x;
		lifeTime = 1.0f;
	}
	
	public void Init(Tower2D _lockedHumanUnit, float _damageAmount, string _damageCauserID, float _sparkingDuration)
	{
		lockedHumanUnit = _lockedHumanUnit;
		bRemoveItem = false;
		damageAmount = _damageAmount;
		damageCauserID = _damageCauserID;
		sparkingDuration = _sparkingDuration;
		// The lifetime comes from the caller's sparking duration and replaces the default of 1
		// second set in Awake.
		lifeTime = sparkingDuration;
	}
	
	void Start () 
	{
		anim.Play("ElectricShock");
		bRemoveItem = false;
	}
	
	private void FaceTarget()
	{
		float dist = Vector3.Distance(trans.position, lockedHumanUnit.gameObject.transform.position);
		
		// Stretches x so the beam length matches the distance; for example, a base width of 2 and
		// a distance of 6 give an x scale of 3.
		trans.localScale = new Vector3(dist/originalXScale, trans.localScale.y, trans.localScale.z);
		angle = Mathf.Atan2(lockedHumanUnit.gameObject.transform.position.y - trans.position.y, lockedHumanUnit.gameObject.transform.position.x - trans.position.x)*Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(angle ,Vector3.forward);
	}
	
	void FixedUpdate () 
	{
		if(bRemoveItem){
			ObjectPoolManager.DestroyPooled(gameObject);
		}
		if(lockedHumanUnit != null)
		{
			FaceTarget();
		}
		lifeTime -= Time.deltaTime;
		if(lifeTime <= 0 )
		{
			Remove();
			ObjectPoolManager.DestroyPooled(gameObject);
		}
	}
	
	public void Remove()
	{
		// Unity's object-to-bool conversion treats a destroyed tower as false, as well as a null
		// one.
		if(lockedHumanUnit)
		{
			lockedHumanUnit.TakeDamage(damageCauserID, damageAmount, GameManager2D.UsedWeapon.LongRange);
		}
		anim.StopPlayback();
		// Resets the lifetime and clears the target so the pooled object starts over on its next
		// Init.
		lifeTime = sparkingDuration;
		lockedHumanUnit = null;
		bRemoveItem = true;
	}
	
	void OnDestroy()
	{
		lockedHumanUnit = null;
		trans = null;
		anim = null;
	}
}

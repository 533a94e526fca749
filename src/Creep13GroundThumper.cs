/*
 * Area blast that damages each living tower entering its trigger while it is active. Init scales
 * the object so the 0.32 unit sprite spans areaOfEffect and turns damage on. AnimationCompleted
 * turns damage off, shrinks the object back and flags FixedUpdate to return it to the pool on the
 * next physics step.
 */
using UnityEngine;

public class Creep13GroundThumper : MonoBehaviour {
	private const float originalSpriteWidth= 0.32f;
	public GameObject sprite;
	private float damageAmount;
	private float areaOfEffect;
	private string damageCauser;
	private bool alive;
	private bool removeEffect;

	public GameObject hitReactionPrefab;

	private void Awake () 
    {
		gameObject.transform.localScale= new Vector3(0.1f, 0.1f, 1.0f);
	}

	private  void Start () 
    {
	}

	public void Init(float areaOfEffect)
    {
	}

	public void Init(float areaOfEffect, float damageAmount, string damageCauser)
	{
		this.areaOfEffect= areaOfEffect;
		this.damageAmount = damageAmount;
		this.damageCauser = damageCauser;

		// Example: an areaOfEffect of 0.64 gives a scale of 2 on both axes.
		gameObject.transform.localScale= new Vector3(areaOfEffect/originalSpriteWidth, areaOfEffect/originalSpriteWidth, 1.0f);
		removeEffect= false;
		alive= true;
	}

	public void AnimationCompleted()
	{
		alive= false;
		gameObject.transform.localScale= new Vector3(0.1f, 0.1f, 1.0f);
		removeEffect= true;
	}

	public void OnTriggerEnter2D (Collider2D coll)
	{
		// The alive check blocks hits in the gap between AnimationCompleted and the pool return.
		if (alive && coll.gameObject.tag.Equals ("tag_Tower")) {
			Tower2D tower= coll.gameObject.GetComponent<Tower2D>();
			if (tower.IsAlive()) {
				tower.TakeDamage (damageCauser, damageAmount, GameManager2D.UsedWeapon.LongRange);
				// The hit reaction is placed at a point inside the struck tower rather than at the
				// blast centre.
				ObjectPoolManager.CreatePooled (hitReactionPrefab, tower.GetPointInsideTower (), Quaternion.identity);
			}
		}
	}

	private void FixedUpdate ()
	{
		if (removeEffect) {
			removeEffect= false;
			ObjectPoolManager.DestroyPooled (gameObject);
		}
	}

	private void OnDestroy()
	{
		sprite = null;
		hitReactionPrefab = null;
	}
}

/*
 * Pooled area-damage effect. Init scales it to the area of effect and enables damage, and each
 * time a live tower enters its trigger while it is active, that tower takes the given damage.
 * AnimationCompleted stops damage and shrinks it back to 0.1, and the next FixedUpdate returns it
 * to the pool.
 */
using UnityEngine;

public class CreepGroundBlastEffect : MonoBehaviour
{
	// Sprite Scale
	// Scale To Be Applied = Area Of Effect / originalSpriteWidth
	private const float originalSpriteWidth = 0.32f;

	public GameObject sprite;

	private float damageAmount;
	private float areaOfEffect;
	private string damageCauser;

	private bool startDestroy;

	private bool alive;

	private void Awake ()
	{
		// Starts small until Init sizes it.
		this.gameObject.transform.localScale = new Vector3 (0.1f, 0.1f, 1.0f);
	}

	private void Start ()
	{
	
	}

	public void Init (float areaOfEffect)
	{
	}

	public void Init (float areaOfEffect, float damageAmount, string damageCauser)
	{
		this.areaOfEffect = areaOfEffect;
		this.damageAmount = damageAmount;
		this.damageCauser = damageCauser;
		// An area of 0.64 gives 0.64 / 0.32 = 2 on both axes.
		this.gameObject.transform.localScale = new Vector3 ((areaOfEffect) / originalSpriteWidth, (areaOfEffect) / originalSpriteWidth, 1.0f);
		startDestroy = false;
		alive = true;
	}

	public void AnimationCompleted ()
	{
		alive = false;
		this.gameObject.transform.localScale = new Vector3 (0.1f, 0.1f, 1.0f);
		startDestroy = true;
	}

	public void OnTriggerEnter2D (Collider2D coll)
	{
		if (alive && coll.gameObject.tag.Equals ("tag_Tower")) {
			Tower2D tw = coll.gameObject.GetComponent<Tower2D> ();
			if (tw.IsAlive ()) {
				tw.TakeDamage (damageCauser, damageAmount, GameManager2D.UsedWeapon.LongRange);
			}
		}
	}

	private void FixedUpdate ()
	{
		if (startDestroy) {
			startDestroy = false;
			ObjectPoolManager.DestroyPooled (this.gameObject);
		}
	}

	private void OnDestroy ()
	{
		sprite = null;
	}
}

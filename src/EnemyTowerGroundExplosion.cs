/*
 * Summary of this code
 * Attach a polygon collider to gameobject
 * Attached a circle to a child gameobject
 * Whether the circle expands is not imporant; how it is make the collider in that way is important!!
 * 
 * You have access to inner gameobject
 * gameObject.transform.Find(childname).gameObject
 * and then set its scale
 * transform.localScale = new Vector3(0.4f,0.4f,0.4f);
 */
using UnityEngine;

/// <summary>
/// Ground blast: an octagon trigger the size of the area deals falling-off damage to ground towers
/// it touches and removes itself once its animation ends.
/// </summary>
public class EnemyTowerGroundExplosion : MonoBehaviour {

	//===================== CONSTANTS ====================

	private const float originalSpriteWidth = 0.37f;

	//================== COMPONENTS ====================
	public GameObject sprite;

	//============= ASSESSORIES AND DATA HODLER ==============

	private float damageAmount;
	private float areaOfEffect;
	private string damageCauser;
	private Transform trans;

	//===========================Stats and Flag =====================
	private bool alive;				//it is now able to deliver damage; otherwise it ignores all collisions

	private bool startDestroy;
	//effect obj that is initially spawned
	public GameObject blastPrefab;

	public void Init(float areaOfEffect, float damageAmount, string damageCauser) {
		this.areaOfEffect = areaOfEffect;
		this.damageAmount = damageAmount;
		this.damageCauser = damageCauser;

		//change scale according the size we need
		float range = areaOfEffect;
		float halfRange = range * 0.5f;
		//quad is our default basic shape; if we scale it for range, we automatically have all points we need
		//only differenc is quad has its center as its own position; but we need the upper right corner is place from where
		//blast start working
		sprite.transform.localScale = new Vector3(areaOfEffect/originalSpriteWidth, areaOfEffect/originalSpriteWidth, 1);
		
		PolygonCollider2D pc = gameObject.GetComponent<PolygonCollider2D>();
		// An 8-sided collider with radius range on x and half that on y.
		pc.CreatePrimitive(8, new Vector2(range, halfRange), Vector2.zero);

		trans = gameObject.transform;
		alive = true;

		ObjectPoolManager.CreatePooled(blastPrefab, transform.position, Quaternion.identity);
	}


	void FixedUpdate()
	{
		//destroy is not allowed to destroy gme object while looping the Update
		//it is safer way to do the destroy within the FixedUpdate
		if (startDestroy) {
			startDestroy = false;
			ObjectPoolManager.DestroyPooled(gameObject);
		}
	}
	public void AnimationCompleted()
	{
		alive = false;

		startDestroy = true;
	}
	/* ********************EVENT HANDLERS********************************/
	public void OnTriggerEnter2D (Collider2D coll) {
		if (alive) {
			if(coll.gameObject.tag.Equals("tag_Tower")) {
				Tower2D tower = coll.gameObject.GetComponent<Tower2D>();
				if(tower.gameObject) {
					// Air towers and dead towers take no ground blast damage.
					if (tower.IsAlive() && tower.towerMovement != GameManager2D.UnitMovementType.Air) {
						float dist = Vector3.Distance(trans.position, tower.transform.position);
						if (dist <= areaOfEffect) {
							// Damage falls off linearly from full at the centre to a quarter at
							// the edge; at half the area it is 62.5 percent.
							float delivredBlastDamage = (1 - 3 * dist / (4 * areaOfEffect)) * damageAmount;
							tower.TakeDamage(damageCauser, delivredBlastDamage, GameManager2D.UsedWeapon.ShortRange);
						}
					}
				}
			}
		}
	}

	void OnDestroy() {
		sprite = null;

		trans = null;

		blastPrefab = null;
	}
}

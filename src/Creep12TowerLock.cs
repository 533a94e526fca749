/*
 * Grows a field sprite from 0.1 scale to the size of the area and freezes each living fixed tower
 * that enters it for lockedTime. Init must run before Start, because Start builds the trigger
 * collider from areaOfEffect and registers this object with it. That collider then calls
 * UnitEnterField. When the sprite reaches full size, the collider is destroyed and this object
 * returns to the pool.
 */
using UnityEngine;

public class Creep12TowerLock : EffectApplicator {
	private const float originalSpriteWidth= 1.0f;
	public GameObject sprite; 
	private Transform spriteTransform;
	private float areaOfEffect;
	private float scaleFactor;
	private float currentScale;

	public GameObject effectColliderPrefab;
	private EffectApplicatorCollider fieldEffCol;

	private float lockedTime;

	private void Awake()
	{
		spriteTransform= sprite.gameObject.transform;
	}

	private void Start () 
    {
		spriteTransform.localScale= new Vector3(0.1f, 0.1f, 1.0f);

		fieldEffCol = ((GameObject)Instantiate (effectColliderPrefab, this.transform.position, Quaternion.identity)).GetComponent<EffectApplicatorCollider> ();
		fieldEffCol.Init (areaOfEffect, this);
	}

	public void Init(float areaOfEffect, float lockedTime)
	{
		this.areaOfEffect= areaOfEffect;
		this.lockedTime = lockedTime;

		// With the 1.0 unit sprite, an areaOfEffect of 3 gives scaleFactor 3, reached after (3 -
		// 0.1)/5 = 0.58 s of growth.
		scaleFactor= areaOfEffect/originalSpriteWidth;
		currentScale= 0.1f;
	}

	public void FixedUpdate () 
    {
		currentScale += Time.fixedDeltaTime*5.0f;
		spriteTransform.localScale= new Vector3 (currentScale, currentScale, 1.0f);
		if (currentScale >= scaleFactor) {		
			AnimationCompleted ();
		}			
	}
	
	public void AnimationCompleted()
    {
		// The collider was made with Instantiate rather than the pool, so it is destroyed
		// outright.
		Destroy(fieldEffCol.gameObject);
		ObjectPoolManager.DestroyPooled (this.gameObject);
	}

	public override void UnitEnterField (Collider2D coll)
	{
		if (coll.gameObject.tag.Equals ("tag_Tower")) {
			Tower2DFixed tower= coll.gameObject.GetComponent<Tower2DFixed>();
			if (tower != null && tower.IsAlive()) {
				tower.FreezeTower (lockedTime);
			}
		}
	}
		
	private void OnDestroy()
	{
		sprite = null;
		spriteTransform = null;
		effectColliderPrefab = null;
		fieldEffCol = null;
	}
}

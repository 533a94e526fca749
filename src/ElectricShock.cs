/*
 * Draws a beam from this object to a locked target: each fixed step it stretches and turns the
 * beam to reach the target and keeps a pooled hit effect on it. Init sets the target, Start spawns
 * the hit effect and muzzle flash, and a call to Remove makes the next FixedUpdate return both to
 * the pool.
 */
using UnityEngine;
using System.Collections;

public class ElectricShock : MonoBehaviour
{
	protected GameObject lockedTarget;
	protected CreepAI2DBase lockedCreep;
	protected Transform trans;
	protected float angle;
	protected float originalXScale;
	public GameObject electricHitEffectPrefab;
	public GameObject electricMuzzleFlash;
	protected GameObject electricHitEffectObj;
	protected bool removeItem;

	protected virtual void Awake()
	{
		trans = this.gameObject.transform;
		// The collider's width at unit scale is the length that FaceTarget divides distances by.
		originalXScale = this.gameObject.GetComponent<BoxCollider2D>().size.x;
	}

	public virtual void Init(GameObject target)
	{
		lockedTarget = target;
	}

	public virtual void Init(GameObject target, Transform root)
	{
		lockedTarget = target;
	}

	protected virtual void Start()
	{
		electricHitEffectObj = ObjectPoolManager.CreatePooled(electricHitEffectPrefab, trans.position, Quaternion.identity) as GameObject;
		ObjectPoolManager.CreatePooled(electricMuzzleFlash, trans.position, Quaternion.identity);
	}

	/// <summary>
	/// Example: a target 3 units away with a collider width of 0.5 gives an x scale of 6.
	/// </summary>
	protected virtual void FaceTarget()
	{
		// Rescale this thing, so it goes at least until we reach our target
		// Find a distance now
		float dis = Vector3.Distance(trans.position, lockedTarget.transform.position);
		// Ok, do the math for this
		trans.localScale = new Vector3((dis / originalXScale), trans.localScale.y, trans.localScale.z);

		// Atan2 returns radians; multiplying by 180/π gives degrees for the Z-axis rotation, so a
		// target straight above gives 90.
		angle = Mathf.Atan2(lockedTarget.transform.position.y - trans.position.y, lockedTarget.transform.position.x - trans.position.x) * (180 / Mathf.PI);
		// Angle the dude
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

		// Set the explosion position
		electricHitEffectObj.transform.position = lockedTarget.transform.position;
	}

	protected virtual void FixedUpdate()
	{
		if(lockedTarget != null)
		{
			FaceTarget();
		}

		// Remove only sets this flag, so the teardown waits until the next fixed step.
		if(removeItem)
		{
			removeItem = false;
			lockedTarget = null;
			electricHitEffectObj.GetComponent<SafeRemove>().Remove();
			electricHitEffectObj = null;
			ObjectPoolManager.DestroyPooled(this.gameObject);
		}
	}

	public virtual void Remove()
	{
		removeItem = true;
	}

	protected virtual IEnumerator WaitDisable()
	{
		yield return new WaitForEndOfFrame();
		ObjectPoolManager.DestroyPooled(this.gameObject);
	}

	public virtual void OnDestroy()
	{
		lockedTarget = null;
		lockedCreep = null;
		trans = null;	
		electricHitEffectPrefab = null;
		electricMuzzleFlash = null;
		electricHitEffectObj = null;
	}

}

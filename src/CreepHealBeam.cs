/*
 * Heal beam kept pointed at a target creep. Each FixedUpdate re-aims it: while the target is alive
 * and within maxHealDistance, the x scale becomes the distance divided by the collider width read
 * in Awake, and the rotation follows the direction. A target farther away leaves the last pose in
 * place. A missing or dead target, or a call to Remove, returns the beam to the pool.
 */
using UnityEngine;

public class CreepHealBeam : MonoBehaviour
{

	private CreepAI2DBase lockedTarget;
	private Transform trans;
	private float angle;
	private float originalXScale;

	private bool removeItem;

	private float maxHealDistance;

	private void Awake ()
	{
		trans = this.gameObject.transform;
		originalXScale = this.gameObject.GetComponent<BoxCollider2D> ().size.x;
		removeItem = false;
	}

	public void Init (CreepAI2DBase target, float maxHealDistance)
	{
		removeItem = false;
		lockedTarget = target;
		this.maxHealDistance = maxHealDistance;
		FaceTarget ();
	}

	private void Start ()
	{

	}
	
	private void FixedUpdate ()
	{
		// Aiming runs before the removal check, so a target found dead here releases the beam in
		// this same step.
		FaceTarget ();
		if (removeItem) {
			removeItem = false;
			lockedTarget = null;
			ObjectPoolManager.DestroyPooled (gameObject);
		}
	}

	private void FaceTarget ()
	{
		if (lockedTarget != null && lockedTarget.IsAlive ()) {
			Vector3 pos = lockedTarget.PointWithinCollider ();
			float dist = Vector3.Distance (trans.position, pos);
			if (dist <= maxHealDistance) {
				trans.localScale = new Vector3 (dist / originalXScale, trans.localScale.y, trans.localScale.z);
				angle = Mathf.Atan2 (pos.y - trans.position.y, pos.x - trans.position.x) * Mathf.Rad2Deg;
				trans.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
			}
		} else {
			removeItem = true;
		}
	}

	public void Remove ()
	{
		removeItem = true;
	}

	private void OnDestroy ()
	{
		lockedTarget = null;
		trans = null;
	}
}

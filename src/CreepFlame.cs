/*
 * Flame beam stretched from its own position to a point inside a target tower. Init locks the
 * target and aims once: the x scale becomes the distance divided by the collider width read in
 * Awake, the rotation follows the direction, and a hit-reaction effect is placed at that point.
 * Remove delays the return to the pool until the next FixedUpdate.
 */
using UnityEngine;

public class CreepFlame : MonoBehaviour
{

	private Tower2D lockedTarget;
	private Transform trans;
	private float angle;
	private float originalXScale;
	public GameObject fireBeamHitReactionPrefab;

	private bool removeItem;

	private void Awake ()
	{
		trans = this.gameObject.transform;
		originalXScale = this.gameObject.GetComponent<BoxCollider2D> ().size.x;
		removeItem = false;
	}

	public void Init (Tower2D target)
	{
		removeItem = false;
		lockedTarget = target;
		FaceTarget ();
	}

	private void Start ()
	{

	}
	
	private void FixedUpdate ()
	{
		if (removeItem) {
			removeItem = false;
			lockedTarget = null;
			ObjectPoolManager.DestroyPooled (gameObject);
		}
	}

	private void FaceTarget ()
	{
		if (lockedTarget != null) {
			Vector3 pos = lockedTarget.GetPointInsideTower ();
			float dist = Vector3.Distance (trans.position, pos);
			// Example: a collider width of 0.5 and a distance of 2 give an x scale of 4.
			trans.localScale = new Vector3 (dist / originalXScale, trans.localScale.y, trans.localScale.z);
			angle = Mathf.Atan2 (pos.y - trans.position.y, pos.x - trans.position.x) * Mathf.Rad2Deg;
			trans.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
			ObjectPoolManager.CreatePooled (fireBeamHitReactionPrefab, pos, Quaternion.identity);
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
		fireBeamHitReactionPrefab = null;
	}
}

/*
 * Stretches and rotates a bolt sprite so it spans from its own position to an attack point. It
 * returns the bolt to the pool on the physics step after Remove is called.
 */
using UnityEngine;

public class CreepBoss02Lightning : MonoBehaviour {
	private float originalXScale;
	private float originalYScale;
	private bool removeItem;

	private void Awake()
	{
		// The collider size is local to the object, so it stays the unscaled base length, and
		// later Init calls do not compound earlier scaling.
		originalXScale= gameObject.GetComponent<BoxCollider2D>().size.x;
		originalYScale= gameObject.GetComponent<BoxCollider2D>().size.y;
		removeItem= false;
	}

	public void Init(Vector3 attackPoint)
	{
		removeItem= false;
		float distance= Vector3.Distance (gameObject.transform.position, attackPoint);
		// Example: a base width of 2 and a distance of 6 give scaleFactor 3, and a base height of
		// 0.5 makes the y scale 1.5.
		float scaleFactor= distance/originalXScale;

        gameObject.transform.localScale = new Vector3(scaleFactor, originalYScale*scaleFactor, gameObject.transform.localScale.z);
        // to calculate the angle of point to point to reach
        float angleOfAttack= Mathf.Atan2(attackPoint.y - this.gameObject.transform.position.y, attackPoint.x - this.gameObject.transform.position.x) * 180 / Mathf.PI;
		gameObject.transform.rotation= Quaternion.AngleAxis(angleOfAttack, Vector3.forward);
	}

	private void Start () 
    {
	}
		
	private void FixedUpdate () 
    {
		if (removeItem) {
			removeItem= false;
			ObjectPoolManager.DestroyPooled (gameObject);
		}
	}

	public void Remove()
	{
		removeItem= true;
	}
}

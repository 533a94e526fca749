/*
 * Spins a circular range marker and scales it so its collider matches a requested radius.
 */
using UnityEngine;

public class GroundEffectAttackRange : MonoBehaviour {
    Transform trans; 
    float originalRadius;

	void Awake()
	{
		trans = this.gameObject.transform;
        originalRadius = this.gameObject.GetComponent<CircleCollider2D>().radius;
	}

    public void SetRadius(float radius)
    {
        // Scale is radius over the prefab radius read in Awake: original 0.5 and radius 3 give 6.
        this.gameObject.transform.localScale = new Vector3(radius / originalRadius, radius / originalRadius, 1f);
    }
	
	// Update is called once per frame
	void Update () {
		trans.Rotate(Vector3.forward * Time.fixedDeltaTime * 10f, Space.Self);		
	}

    void OnDestroy()
    {
        trans = null;
    }
}

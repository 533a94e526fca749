/*
 * Returns its object to the pool once lifeTime seconds of scaled time have passed, resetting the
 * timer for reuse.
 */
using UnityEngine;

public class Temporary : MonoBehaviour 
{
	public float lifeTime = 1;
	private float livedLife;
	
	void Update ()
	{
		livedLife += Time.deltaTime;
		if (livedLife >= lifeTime)
		{
			livedLife = 0;
			ObjectPoolManager.DestroyPooled(gameObject);
		}
	}
}

/*
 * Drives a pooled explosion object: InitExplosion sets its scale and stores the ground-crack
 * offset, ExplosionCompleted spawns the crack effect and raises a flag, and the next FixedUpdate
 * returns the object to the pool.
 */
using UnityEngine;

public class EnemyTowerDestroy : MonoBehaviour
{
	private Animator anim;
	
	private Vector3 originalScale;
	
	public float animScale = 1.5f;
	
	public GameObject EnemyTowerGroundCrack;
	
	private float offsetX;
	private float offsetY;
	
	private bool startDestroy;
	
	private void Awake()
	{
		anim = gameObject.GetComponent<Animator>();
		
		originalScale = gameObject.transform.localScale;
	}
	
	private void FixedUpdate()
	{
		if(startDestroy)
		{
			// Clearing the flag first keeps the object from being returned to the pool on later
			// steps.
			startDestroy = false;
			
			ObjectPoolManager.DestroyPooled(gameObject);
		}
	}
	
	public void InitExplosion(float offsetX, float offsetY)
	{
		this.offsetX = offsetX;
		this.offsetY = offsetY;
		
		// Resetting to originalScale first stops the enlargement from compounding when a pooled
		// object is reused; with animScale 1.5, a 1×1 scale becomes 1.5×1.5 and z is unchanged.
		gameObject.transform.localScale = originalScale;
		gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x*animScale, gameObject.transform.localScale.y*animScale, gameObject.transform.localScale.z);
	}

	public void ExplosionCompleted()
	{	
		if(EnemyTowerGroundCrack)
		{
			// The crack appears at the explosion's position shifted by the offsets given to
			// InitExplosion.
			Vector3 position = new Vector3(gameObject.transform.position.x + offsetX, gameObject.transform.position.y + offsetY, gameObject.transform.position.z);
			
			// Start showing effect - after completed, self destroy
			ObjectPoolManager.CreatePooled(EnemyTowerGroundCrack, position, Quaternion.identity);	
		}
		
		startDestroy = true;
	}
	
	private void OnDestroy()
	{
		anim = null;
		EnemyTowerGroundCrack = null;
	}
}

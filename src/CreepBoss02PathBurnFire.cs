/*
 * Pooled fire effect that returns itself to the pool on the FixedUpdate after Remove flags it.
 */
using UnityEngine;

public class CreepBoss02PathBurnFire : MonoBehaviour
{

	private bool removeItem = false;

	private void FixedUpdate ()
	{
		if (removeItem) {
			removeItem = false;
			ObjectPoolManager.DestroyPooled (gameObject);
		}
	}

	public void Remove ()
	{
		removeItem = true;
	}
}

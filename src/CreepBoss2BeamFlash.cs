/*
 * Beam flash that, on the Update after Remove is called, fires a pooled CreepBoss02BeamBullet from
 * its own position at a point inside the target tower, using the damage and causer given to Init,
 * and then returns itself to the pool.
 */
using UnityEngine;

public class CreepBoss2BeamFlash : MonoBehaviour
{

	public GameObject beamBullet;

	private float damageAmount;
	private string damageCauser = string.Empty;
	private Tower2D targetTower;

	private bool removeItem = false;

	public void Init (float damageAmount, string damageCauser, Tower2D targetTower)
	{
		this.damageCauser = damageCauser;
		this.damageAmount = damageAmount;
		this.targetTower = targetTower;
	}

	private void Update ()
	{
		if (removeItem) {
			removeItem = false;
			// With no target tower, the flash is released without firing.
			if (targetTower != null) {
				CreepBoss02BeamBullet bulletObj = ObjectPoolManager.CreatePooled (beamBullet, this.transform.position, Quaternion.identity).GetComponent<CreepBoss02BeamBullet> ();
				bulletObj.Init (targetTower.GetPointInsideTower (), damageAmount, damageCauser, targetTower);
			}
			ObjectPoolManager.DestroyPooled (gameObject);
		}
	}

	public void Remove ()
	{
		removeItem = true;
	}

	private void OnDestroy ()
	{
		beamBullet = null;
		targetTower = null;
	}
}

/*
 * A fixed tower whose Start sets bearable creep weight 40, health 5000 and a random "TW" ID, then
 * registers the tower with GameManager2D. Damage destroys it once health falls below zero, so
 * health of exactly zero survives.
 */
using UnityEngine;

public class TempTower : Tower2DFixed 
{

	protected override void Start ()
	{
		maximumBearableCreepWeight = 40;
		
		towerHealth = 5000f;
		isAlive = true;
		
		
		towerID = "TW" + Random.Range(1, 234234);

		
		trans = gameObject.transform;
		
		GameManager2D.current.TowerAddedToGame(towerID, this);
	}

	public override void TakeDamage (string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon) {
		towerHealth -= damageAmount;
		if (towerHealth < 0f) {
			Destroy(gameObject);
		}
	}

	public override Vector3 GetPointInsideTower() {
		return gameObject.transform.position;
	}

}

/*
 * Passes taps on the tower base to the CyborgTowerBase component found on the same object in
 * Start.
 */
using UnityEngine;

public class TowerBase2DCyborgTower : TowerBase2D
{
	private CyborgTowerBase cyborgTower;
	void Start () {
	
		cyborgTower = this.gameObject.GetComponent<CyborgTowerBase>();
		trans = this.gameObject.transform;
	}

	public override void ClickedOnTowerBase(){

			cyborgTower.TapedOnTower();
	}
}

/*
 * Shows the range a tower would have at its next level, mirroring TowerRangeCurrentArea but
 * reading one index further. AreaSprite is scaled by the range and, for rockets and nitro,
 * AreaThreshold by the minimum range.
 */
using UnityEngine;

public class TowerRangeNextArea : MonoBehaviour {
	
	private GameObject area;
	private GameObject threshold;
	private TowerDataHolder TowerData;
	
	//default the local scale by one unit
	private Vector3 multyplier;
	private Vector3 multiplierThreshold;
	
	// Use this for initialization
	void Awake () {
		TowerData = new TowerDataHolder();
		
		area = this.gameObject.transform.FindChild("AreaSprite").gameObject;
		threshold = this.gameObject.transform.FindChild("AreaThreshold").gameObject;
		
	}
	
	public void HandlingIntermediateDemo(int towerCat, int level)
	{
		// Scales reset to one first, so a reused pooled object starts fresh.
		multiplierThreshold = multyplier = Vector3.one;
		area.transform.localScale = multyplier;
		threshold.transform.localScale = multiplierThreshold;
		
		switch(towerCat)
		{
			case 1:
			// Index level is the next level's entry because level is 1-based: level 2 reads index
			// 2, the entry for level 3.
			multyplier =  multyplier * TowerData.CANNON_towerRange[level];
			area.SetActive(true);
			// Cannon ranges have no minimum, so the threshold ring stays hidden.
			threshold.SetActive(false);
			area.transform.localScale = multyplier;
			
			break;
			case 2:	
			multyplier =  multyplier * TowerData.ROCKET_towerRange[level];
			multiplierThreshold = multiplierThreshold * TowerData.ROCKET_towerRangeMin[level];
			area.SetActive(true);
			threshold.SetActive(true);
			area.transform.localScale = multyplier;
			threshold.transform.localScale = multiplierThreshold;
			break;
			
			case 3:
			multyplier =  multyplier * TowerData.NITRO_towerRange[level];
			multiplierThreshold = multiplierThreshold * TowerData.NITRO_towerRangeMin[level];
			area.SetActive(true);
			threshold.SetActive(true);
			area.transform.localScale = multyplier;
			threshold.transform.localScale = multiplierThreshold;
			break;
			
		}
		
	}
	
	public void DestroyDemo()
	{
		ObjectPoolManager.DestroyPooled(this.gameObject);
	}
	
	void OnDestroy()
	{
		area = null;
		threshold = null;
		TowerData = null;
	}
}

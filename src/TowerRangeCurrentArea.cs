/*
 * Shows a tower's range at its current level by scaling the AreaSprite child; for rockets and
 * nitro it also scales the AreaThreshold child by the minimum range. The preview is pooled and
 * returned through DestroyDemo.
 */
using UnityEngine;

public class TowerRangeCurrentArea : MonoBehaviour {
	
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
	
	public void ShowCurrentAreaDemo(int towerCat, int level)
	{
		// Scales reset to one first, so a reused pooled object starts fresh.
		multiplierThreshold = multyplier = Vector3.one;
		area.transform.localScale = multyplier;
		threshold.transform.localScale = multiplierThreshold;
		
		switch(towerCat)
		{
			case 1:
				// Levels are 1-based here: level 1 reads index 0, so level 0 would index out of
				// range.
				multyplier =  multyplier * TowerData.CANNON_towerRange[level-1];
				area.SetActive(true);
				// Cannon ranges have no minimum, so the threshold ring is hidden.
				threshold.SetActive(false);
				area.transform.localScale = multyplier;
				
				break;
			case 2:	
				multyplier =  multyplier * TowerData.ROCKET_towerRange[level-1];
				multiplierThreshold = multiplierThreshold * TowerData.ROCKET_towerRangeMin[level-1];
				area.SetActive(true);
				threshold.SetActive(true);
				area.transform.localScale = multyplier;
				threshold.transform.localScale = multiplierThreshold;
				break;
			
			case 3:
				multyplier =  multyplier * TowerData.NITRO_towerRange[level-1];
				multiplierThreshold = multiplierThreshold * TowerData.NITRO_towerRangeMin[level-1];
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

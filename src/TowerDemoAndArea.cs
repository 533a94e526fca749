/*
 * Previews one tower type with its range circles. Awake builds a TowerDataHolder and finds the
 * AreaSprite and AreaThreshold children. Each HandlingDemo call then resets both circles to unit
 * scale, hides all six demo objects and shows the one chosen by towerCat 1 to 6. It scales the
 * circles from index 0 of that type's range tables.
 */
using UnityEngine;

public class TowerDemoAndArea : MonoBehaviour {
	
	
	//variables can be taken from T1 script
	
	TowerDataHolder TowerData; 
	
	GameObject area;
	GameObject threshold;
	
	public GameObject CannonDemo;
	public GameObject RocketDemo;
	public GameObject NitroDemo;
	public GameObject FactoryDemo;
	public GameObject FortressDemo;
	public GameObject ControlDemo;
	
	Vector3 multyplier;
	Vector3 multiplierThreshold;

	public float[] towerSizes = new float[6];
	
	// Use this for initialization
	void Awake () {
		TowerData = new TowerDataHolder();
		// FindChild gives null when no child has the name, so .gameObject throws here;
		// HandlingDemo relies on both lookups having run.
		area = this.gameObject.transform.FindChild("AreaSprite").gameObject;
		threshold = this.gameObject.transform.FindChild("AreaThreshold").gameObject;
	}
	
	public void HandlingDemo(int towerCat, int level){
		
		//part for the towers
		
		multiplierThreshold = multyplier = Vector3.one;
		
		// The reset matters for factory, fortress, control and unknown towerCat values, which
		// never rescale, so a previous call's range would otherwise stay on screen.
		area.transform.localScale = multyplier;
		
		threshold.transform.localScale = multiplierThreshold;
		
		//--
		
		CannonDemo.SetActive(false);
		RocketDemo.SetActive(false);
		NitroDemo.SetActive(false);
		FactoryDemo.SetActive(false);
		FortressDemo.SetActive(false);
		ControlDemo.SetActive(false);
		
		switch(towerCat){
		case 1:
			CannonDemo.SetActive(true);
			
			multyplier = multyplier * TowerData.CANNON_towerRange[0];
			
			area.SetActive(true);
			threshold.SetActive(false);
			
		
				area.transform.localScale = multyplier;

			
			break;
		case 2:
			RocketDemo.SetActive(true);
	
			// With index 0 this gives an area of (6,6,6) and a threshold of (2,2,2) inside it.
			multyplier = multyplier * TowerData.ROCKET_towerRange[0];
			multiplierThreshold = multiplierThreshold * TowerData.ROCKET_towerRangeMin[0];
			
			area.SetActive(true);
			threshold.SetActive(true);
			
		
				area.transform.localScale = multyplier;
				threshold.transform.localScale = multiplierThreshold;

			break;
		case 3:
			NitroDemo.SetActive(true);
			
			multyplier = multyplier * TowerData.NITRO_towerRange[0];
			multiplierThreshold = multiplierThreshold * TowerData.NITRO_towerRangeMin[0];
			
			area.SetActive(true);
			threshold.SetActive(true);
			

				area.transform.localScale = multyplier;
				threshold.transform.localScale = multiplierThreshold;

			break;
		case 4:
			FactoryDemo.SetActive(true);
			

			// Area is not touched here, so it keeps the active state the previous call left, at
			// unit scale.
			threshold.SetActive(false);
			
			break;
		case 5:
			FortressDemo.SetActive(true);
			
			area.SetActive(false);
			threshold.SetActive(false);
			
			break;
		case 6:
			ControlDemo.SetActive(true);
			
			area.SetActive(false);
			threshold.SetActive(false);
			
			break;
		default:
			break;
		}
		
		
	}
	
	
	public void DestroyDemo(){
		ObjectPoolManager.DestroyPooled(this.gameObject);
	}
	
	void OnDestroy(){
		
		TowerData						=  	null;
		area							=  	null;
		threshold						=  	null;
		
		CannonDemo						=  	null;
		RocketDemo						=  	null;
		NitroDemo						=  	null;
		FactoryDemo						=  	null;
		FortressDemo					=  	null;
		ControlDemo						=  	null;
		
	}
	
	
	
}

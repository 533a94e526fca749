/*
 * Shows the current and next range rings for a tower's special upgrade, scaling the child objects
 * CurrentArea and NextArea by range values from TowerDataHolder. Only the cannon (1) and nitro (3)
 * categories are handled. For any other category both rings stay at unit scale with whatever
 * active state they had.
 */
using UnityEngine;

public class TowerRangeAttachment : MonoBehaviour {
	
	private GameObject currentArea;
	private GameObject nextArea;
	private TowerDataHolder TowerData;
	private Vector3 multyplier;
	private Vector3 multyplierNextArea;
	
	// Use this for initialization
	void Awake () {
		TowerData = new TowerDataHolder();
		
		// FindChild gives null for a missing child, so reading gameObject would then throw.
		currentArea = this.gameObject.transform.FindChild("CurrentArea").gameObject;
		nextArea = this.gameObject.transform.FindChild("NextArea").gameObject;
	}
	
	public void ShowAttachmentArea(int towerCat, int specialUpgradeNumber)
	{
		// Both scales restart from one on each call, so a pooled object reused for another tower
		// does not compound the previous scale.
		multyplier =  Vector3.one;
		multyplierNextArea = Vector3.one;
		currentArea.transform.localScale = multyplier;
		nextArea.transform.localScale = multyplierNextArea;
		
		switch(towerCat)
		{
			case 1:
			SetCannonLaserRanges(specialUpgradeNumber);
			break;
			
			case 3:
			SetNitroFieldRanges(specialUpgradeNumber);
			break;
			
		}
		
	}
	
	/// <summary>
	/// Special number 0 shows only the next ring at range[0]. Numbers 1 and 2 show the current ring
	/// at range[n-1] and the next at range[n], so 2 uses entries 1 and 2. Number 3 shows only the
	/// current ring at range[2], and any other number changes nothing beyond the reset.
	/// </summary>
	private void SetCannonLaserRanges(int specialNumber)
	{		
		if(specialNumber == 0)
		{
			currentArea.SetActive(false);
			nextArea.SetActive(true);
			multyplierNextArea = multyplierNextArea * TowerData.CANNON_LASER_towerRange[specialNumber];
			nextArea.transform.localScale = multyplierNextArea;
		}else if(specialNumber == 1 || specialNumber == 2)
		{
			currentArea.SetActive(true);
			nextArea.SetActive(true);
			multyplier = multyplier * TowerData.CANNON_LASER_towerRange[specialNumber-1];
			currentArea.transform.localScale = multyplier;
			multyplierNextArea = multyplierNextArea * TowerData.CANNON_LASER_towerRange[specialNumber];
			nextArea.transform.localScale = multyplierNextArea;
		}else if(specialNumber == 3)
		{
			currentArea.SetActive(true);
			nextArea.SetActive(false);
			multyplier = multyplier * TowerData.CANNON_LASER_towerRange[specialNumber-1];
			currentArea.transform.localScale = multyplier;
		}
	}

	/// <summary>
	/// Same selection as the cannon laser, read from the nitro field freeze ranges.
	/// </summary>
	private void SetNitroFieldRanges(int specialNumber)
	{
		if(specialNumber == 0)
		{
			currentArea.SetActive(false);
			nextArea.SetActive(true);
			multyplierNextArea = multyplierNextArea * TowerData.NITRO_FIELD_rangeFreeze[specialNumber];
			nextArea.transform.localScale = multyplierNextArea;
		}else if(specialNumber == 1 || specialNumber == 2)
		{
			currentArea.SetActive(true);
			nextArea.SetActive(true);
			multyplier = multyplier * TowerData.NITRO_FIELD_rangeFreeze[specialNumber-1];
			currentArea.transform.localScale = multyplier;
			multyplierNextArea = multyplierNextArea * TowerData.NITRO_FIELD_rangeFreeze[specialNumber];
			nextArea.transform.localScale = multyplierNextArea;
		}else if(specialNumber == 3)
		{
			currentArea.SetActive(true);
			nextArea.SetActive(false);
			multyplier = multyplier * TowerData.NITRO_FIELD_rangeFreeze[specialNumber-1];
			currentArea.transform.localScale = multyplier;
		}
	}
	
	public void DestroyDemo()
	{
		ObjectPoolManager.DestroyPooled(this.gameObject);
	}
	
	void OnDestroy()
	{
		currentArea = null;
		nextArea = null;
		TowerData = null;
	}
	
}

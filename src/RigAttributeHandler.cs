using UnityEngine;

public class RigAttributeHandler : MonoBehaviour
{
   
    private ItemAttrib[] UpgradeArr;

    void Start()
    {
        // Items are gathered in Start, so calls made before Start find no array.
        UpgradeArr = gameObject.GetComponentsInChildren<ItemAttrib>();
    }

    public void Set_UpgradeIndicator(int level)
    {
		
		for (int i = 0; i < UpgradeArr.Length; i++)
		{
			// The first `level` items are lit and the next one is ready to buy. Level 3 lights
			// indices 0 to 2 and readies 3; level 0 lights none and readies 0.
			if (i <= level - 1)
			{
				UpgradeArr[i].SetUpgradeStatus(true);
				
			}
			else if (i == level)
			{
				UpgradeArr[i].ReadyForUpgrade();
			}
			else
			{
				UpgradeArr[i].SetUpgradeStatus(false);
			}
		}
    }

    public void ResetButtons()
    {
        for (int i = 0; i < UpgradeArr.Length; i++)
        {
                UpgradeArr[i].ResetButton();
        }

    }
}

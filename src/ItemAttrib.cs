using UnityEngine;

/// <summary>
/// One step of a rig attribute's upgrade row in the rig room. RigAttributeHandler shows a step as
/// bought when the rig's level has reached it, and the next one as ready to buy.
/// </summary>
public class ItemAttrib : RigUpgradeButton {

	public void SetUpgradeStatus(bool isUpgraded)
	{
		if(isUpgraded)
		{
			Upgraded();
		}
		else
		{
			ResetBtn();
		}
	}

	public void ResetButton()
	{
		ResetBtn();
	}
}

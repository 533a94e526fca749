/*
 * Drives one tower's upgrade panel through references set in the inspector. SetUpgradeLevel sends
 * an attribute's values to one current/next pair of animated bars. The other methods set slider
 * fills and the cost label directly, and enable or disable the upgrade button or hide the cost
 * group. The component keeps no state of its own beyond these references, so callers choose the
 * order of calls. OnDestroy clears every reference.
 */
using UnityEngine;

public class TowerUpgradeLevelUpgrade : MonoBehaviour {

	#region references
	public UISprite SliderArmorCurrent;
	public UISprite SliderArmorNext;
	public UISprite SliderCostReductionCurrent;
	public UISprite SliderCostReductionNext;
	public UISprite SliderTimeReductionCurrent;
	public UISprite SliderTimeReductionNext;
	public DataManager.TOWER_TYPE towerTypeForUpgrade;
	public UIImageButton btnUpgrade;
	public UILabel lblUpgradeCost;
	public GameObject CostGroup;

	public ProgressBarAnimation		bar01_current;
	public ProgressBarAnimation		bar01_Next;
	public ProgressBarAnimation		bar02_current;
	public ProgressBarAnimation		bar02_Next;
	public ProgressBarAnimation		bar03_current;
	public ProgressBarAnimation		bar03_Next;
	#endregion

	#region overrides
	void Start() {
	}
	#endregion

	/// <summary>
	/// towerAttribType is an int cast from TOWER_ATTRIBUTES; any other value updates no bar.
	/// Each current bar animates from previousValue to currentValue, and each next bar from
	/// currentValue to nextValue.
	/// </summary>
	public void SetUpgradeLevel(int towerAttribType, float currentValue, float nextValue, float previousValue, bool callFromStart) {
		// ARMOR drives pair 01, BUILD_TIME pair 02 and COST pair 03. A missing bar is skipped, so
		// one side of a pair can be left unassigned.
		switch(towerAttribType) {
			case (int)DataManager.TOWER_ATTRIBUTES.ARMOR:
				if (bar01_current != null) {
					bar01_current.UpgradeBarAnim_TowerUpgrades(currentValue, previousValue, true,  callFromStart, true);
				}
				if (bar01_Next != null) {
					// The next bar starts from the current value, so its growth shows only the
					// gain from the coming upgrade.
					bar01_Next.UpgradeBarAnim_TowerUpgrades(nextValue,currentValue, false, callFromStart, true);
				}
			break;

			case (int)DataManager.TOWER_ATTRIBUTES.BUILD_TIME:
				if (bar02_current != null) {
					bar02_current.UpgradeBarAnim_TowerUpgrades(currentValue, previousValue, true,  callFromStart, true);
				}
				if (bar02_Next != null) {					
					bar02_Next.UpgradeBarAnim_TowerUpgrades(nextValue,currentValue, false, callFromStart, true);
				}
			break;

			case (int)DataManager.TOWER_ATTRIBUTES.COST:
				if (bar03_current != null) {
					bar03_current.UpgradeBarAnim_TowerUpgrades(currentValue, previousValue, true,  callFromStart, true);
				}
				if (bar03_Next != null) {
					bar03_Next.UpgradeBarAnim_TowerUpgrades(nextValue,currentValue, false, callFromStart, true);
				}
			break;
		}
	}

	public void SetCostReductionLevel(float currentValue, float nextValue) {

		// fillAmount is a 0 to 1 fraction, so callers pass values that are already normalized, for
		// example 0.4 for 40 percent.
		SliderCostReductionCurrent.fillAmount 		= currentValue;
		SliderCostReductionNext.fillAmount 			= nextValue;
	}

	public void SetTimerReductionLevel(float currentValue, float nextValue) {

		SliderTimeReductionCurrent.fillAmount 		= currentValue;
		SliderTimeReductionNext.fillAmount 			= nextValue;
	}

	public void SetNextUpgradeCost(int cost) {

		// -1 is the marker for a free upgrade, and any other value, 0 included, is shown as the
		// plain number.
		if (cost == -1) {
			lblUpgradeCost.text 					= "FREE";
		} else {
			lblUpgradeCost.text 					= cost.ToString();
		}
	}

	public void CloseCostGroup() {
		// Hides the group with all its children, and nothing in this class shows it again.
		CostGroup.SetActive(false);
	}

	public void DisableBtnUpgrade() {
		// Through isEnabled the button grays out and ignores clicks until EnableBtnUpgrade is
		// called.
		btnUpgrade.isEnabled 						= false;
	}

	public void EnableBtnUpgrade() {
		btnUpgrade.isEnabled 						= true;
	}

	void OnDestroy() {

		SliderArmorCurrent 							= null;
		SliderArmorNext 							= null;
		SliderCostReductionCurrent 					= null;
		SliderCostReductionNext 					= null;
		SliderTimeReductionCurrent 					= null;
		SliderTimeReductionNext 					= null;
		btnUpgrade 									= null;
		lblUpgradeCost 								= null;
		CostGroup 									= null;
		
		bar01_current								= null;
		bar01_Next									= null;
		bar02_current								= null;
		bar02_Next									= null;
		bar03_current								= null;
		bar03_Next									= null;
	}
}

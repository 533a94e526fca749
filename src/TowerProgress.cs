/*
 * Shows a tower's upgrade level as two progress bars and a row of five star sprites. The level is
 * read from the data manager and scaled to a fraction in tenths. One bar gets the current fraction
 * and the other gets the fraction one level higher. A star lights for every two levels reached.
 * Start runs it once with callFromStart set, and later calls run with it cleared.
 */
using UnityEngine;

public class TowerProgress : MonoBehaviour {

	#region references
	public UISprite currentTowerProgress;
	public UISprite NextTowerProgress;
	public DataManager.TOWER_TYPE towerTypeForUpgrade;
	public UISprite[] progressStars;
	public ProgressBarAnimation barCurrent;
	public ProgressBarAnimation barNext;
	#endregion

	/// <summary>
	/// True only while the call from Start is running, and passed to both bars so they can treat
	/// the first display differently.
	/// </summary>
	bool callFromStart;

	#region overides
	void Start()
	{
		callFromStart = true;
		InitTowerProgress();
	}
	#endregion

	public void InitTowerProgress() {
		//get tower upgrade level
		int towerUpgradeLevel 						= ApplicationManager.current.dataManager.GetTowerUpgradeLevel((int)towerTypeForUpgrade);  

		// Level 3 gives 0.3 here and 0.4 as next, so one step is 0.1.
		float temp_currentUpgradeLevel 			= ((float)towerUpgradeLevel)/10;
		float temp_nextUpgradeLevel   			= temp_currentUpgradeLevel;
		
		// At level 10 or above, next stays equal to current, so the step is 0 and both bars show
		// the same fill.
		if (towerUpgradeLevel < 10) {
			temp_nextUpgradeLevel 				= ((float)towerUpgradeLevel + 1)/10;
		}   
		
		Debug.Log(towerUpgradeLevel + " ::: " + temp_currentUpgradeLevel + " --- " + temp_nextUpgradeLevel);
		
		//if tower is on level 10 then full bar
		
		float historyDiff 							= temp_nextUpgradeLevel - temp_currentUpgradeLevel;
		
		if (barCurrent) {
			// The second argument is current minus one step, so level 3 passes 0.3 and 0.2, and
			// level 10 passes 1.0 twice.
			barCurrent.UpgradeBarAnim_TowerStart(temp_currentUpgradeLevel, temp_currentUpgradeLevel - historyDiff, true, callFromStart, true);
		}
		
		if (barNext) {
			barNext.UpgradeBarAnim_TowerStart(temp_nextUpgradeLevel, temp_currentUpgradeLevel, false, callFromStart, true);
		}
		
		//disable the stars first
		for(int i=0;i<5;i++) {
			
			// Requires at least five entries in progressStars, and resets all of them before any
			// is lit again.
			progressStars[i].spriteName 		= "Star_empty";				
		}
		
		int numberStars 							= 2;
		for(int i=1;i<6;i++) {
			
			switch (i) {
			case 1:
				// Star i needs level 2*i, so level 5 lights bronze at 2 and silver at 4 and leaves
				// the other three empty.
				if (towerUpgradeLevel >= numberStars * i) {
					progressStars[i-1].spriteName = "Star_bronse";
				}				
				break;
				
			case 2:
				if (towerUpgradeLevel >= numberStars * i) {
					progressStars[i-1].spriteName = "Star_silver";
				}				
				break;
				
			case 3:
				if (towerUpgradeLevel >= numberStars * i) {
					progressStars[i-1].spriteName = "Star_gold";
				}				
				break;
				
			case 4:
				if (towerUpgradeLevel >= numberStars * i) {
					progressStars[i-1].spriteName = "Star_platinum";
				}				
				break;
				
			case 5: 
				if (towerUpgradeLevel >= numberStars * i) {
					progressStars[i-1].spriteName = "Star_nitropium";
				}				
				break;			
			}
		}  

		// Cleared so that every later call passes false to the bars.
		callFromStart 								= false;
	}

	void OnDestroy() {

		currentTowerProgress 	= null;
		NextTowerProgress		= null;
		progressStars			= null;
		barNext					= null;
		barCurrent				= null;
	}
}

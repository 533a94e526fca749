/*
 * Builds, upgrades and sells towers, moves level currency through GameManager2D, and manages
 * pooled preview objects that show tower ranges. constructTower asks WhichTower for a prefab,
 * instantiates it on its base, then checks achievements and adds to the running tower count;
 * WhichTower also plays the build sound and records which of five tower types were built. Upgrade
 * methods first raise the level or special upgrade on the tower's Tower2DFixed, then charge a
 * cost. Costs come from TowerDataHolder arrays laid out in rows of 11, indexed as row times 11
 * plus a per-category column from GameManager2D. SellTheTower refunds 90% of the costs already
 * paid, scaled by remaining health and the cost factor, and DestroyAllDemos returns the preview
 * objects kept by the show methods.
 */
using UnityEngine;


public class TowerPlacementHandler2D : MonoBehaviour
{
	public GameObject TowerCannon;
	public GameObject TowerRocket;
	public GameObject TowerNitroCannon;
	public GameObject TowerWarFactory;
	public GameObject TowerSkyFactory;
	public GameObject TowerCommandCenter;
	public GameObject ShowTowerAndArea;
	public GameObject ShowIntermediateDemo;
	public GameObject ShowCurrnetAreaGO;
	public GameObject AttachmentArea;
	
	/// <summary>
	/// Prefab chosen by WhichTower for the current constructTower call; left null for an unknown
	/// tower number, so nothing is instantiated.
	/// </summary>
	private GameObject towerGameObject = null;
	private GameObject CurrentTowerDemo;
	private GameObject CurrentTowerIntermediateDemo;
	private GameObject CurrentTowerAreaDemo;
	private GameObject AttachmentTowerAreaDemo;
	
	public TowerDataHolder TowerData;
	
	//	Bool to store information about a AU - All Unique Towers Built
	private bool cannonConstructed;
	private bool rocketConstructed;
	private bool nitrusConstructed;
	private bool factoryConstrructed;
	private bool fortressConstructed;
	
	/// <summary>
	/// Running count of towers built, seeded in Start from the saved total and written back to
	/// DataManager after every change.
	/// </summary>
	private int totalNumberOfBuiltTowers;
	
	/// <summary>
	/// Multiplier applied to every cost and refund. It is cached from GameManager2D in Start and
	/// refreshed only at the start of UpgradingTower and UpgradingSpecialTowers, so selling and
	/// control upgrades use the last cached value.
	/// </summary>
	private float costModificationFactorByRIG = 1.0f;
	/// <summary>
	/// Set by ShowDemo and cleared by DestroyDemo, so DestroyDemo only returns a preview that
	/// ShowDemo created.
	/// </summary>
	private bool demoCreated = false;
	
	void Awake ()
	{
		// All cost tables used for building, upgrading and selling are read from this instance.
		TowerData =  new TowerDataHolder();
	}
	
	void Start () {
		costModificationFactorByRIG = GameManager2D.current.TowerCostModificationFactor();	
		// Adding the saved total to a count that starts at zero restores it, and the milestone
		// checks then run against the restored number.
		SetTotalNumberOfTowers(DataManager.current.totalTowersBuilt);	
	}
	
	public void constructTower(Vector3 position, int towerNum, TowerBase2D baseDetails)
	{
		// Sets towerGameObject and the type flag before the achievement check below reads them.
		WhichTower(towerNum);
		if(towerGameObject != null)
		{
			GameObject tower = Instantiate(towerGameObject) as GameObject;
			// The new tower is linked to its base and takes the base's ID, and the base disables
			// its collider for this tower; SellTheTower re-enables it.
			tower.GetComponent<Tower2DFixed>().SetBaseClass(baseDetails);
			tower.GetComponent<Tower2D>().towerID = baseDetails.BaseID;
			baseDetails.DisableCollider(tower.GetComponent<Tower2DFixed>());
			
			// z is fixed at -0.2 whatever the passed position holds.
			tower.transform.position = new Vector3(position.x,position.y,-0.2f);

			// Category 6 is the command center; building one is recorded on GameManager2D.
			if(towerNum == 6)
			{
				GameManager2D.current.NumberOfCommandCenter = 1;
			}
		}
		
		//Get Achievement - AU - Build every unique tower type in one level
		if(GetAchievementAllTowersBuild())
		{
			DataManager.current.SetAchivement("T_Build_every_unique_tower_in_a_level");
		}
		
		// The count and the achievement check run even when no prefab matched towerNum.
		SetTotalNumberOfTowers(1);

	}

	/// <summary>
	/// Adds count to the total, awards a milestone only when the total lands exactly on 30 or 100,
	/// then saves it. Totals above 101 skip the checks, and a single call that steps past a
	/// milestone, such as from 29 to 31, does not award it.
	/// </summary>
	private void SetTotalNumberOfTowers(int count)
	{
		totalNumberOfBuiltTowers += count;
		
		if(totalNumberOfBuiltTowers <=  101)
		{
			if(totalNumberOfBuiltTowers == 30)
			{
				DataManager.current.SetAchivement("T_Build_30_Towers");
			}else if (totalNumberOfBuiltTowers == 100) 
			{
				DataManager.current.SetAchivement("T_Build_100_Towers");
			}
		}
		
		DataManager.current.totalTowersBuilt = totalNumberOfBuiltTowers;
	}
	
	/// <summary>
	/// Applies a main level upgrade, then charges for it at the row of the level being upgraded
	/// from. For categories 1 to 5 the index is currentLevel*11 plus the category column, so
	/// upgrading a cannon from level 2 with Cannon_Cost 3 reads cost_CANNON[25]. The command center
	/// uses row currentLevel-1 of the healing or time-gate table, picked by the current
	/// availability flag. The charge is negated and truncated, so 150 * 0.9 becomes -135.
	/// </summary>
	public void UpgradingTower(Vector3 worldPosition, int towerCategory, int currentLevel,
	                           int specialUpgrade, Tower2D currentTower)
	{
		//get the actual cost modification factor
		costModificationFactorByRIG = GameManager2D.current.TowerCostModificationFactor();
		
		// This call receives currentLevel unchanged, so the cost lookup below still uses the
		// pre-upgrade level.
		Handling_Tower_Main_Upgrades(worldPosition,towerCategory,currentLevel,specialUpgrade,currentTower);
		
		switch (towerCategory) 
		{
			case 1:
			GameManager2D.current.SetLevelCurrency(
				(int)-(TowerData.cost_CANNON[(currentLevel)*11+ GameManager2D.current.Cannon_Cost] 
				        * costModificationFactorByRIG));
			break;
			
			case 2:
			GameManager2D.current.SetLevelCurrency(
				(int)-(TowerData.cost_ROCKET[(currentLevel)*11+ GameManager2D.current.Rocket_Cost] 
				        * costModificationFactorByRIG));
			break;
			
			case 3:
			GameManager2D.current.SetLevelCurrency(
				(int)-(TowerData.cost_NITRO[(currentLevel)*11+ GameManager2D.current.Nitro_Cost] 
				       * costModificationFactorByRIG));
			break;
			
			case 4:
			GameManager2D.current.SetLevelCurrency(
				(int)-(TowerData.cost_FACTORY[(currentLevel)*11+ GameManager2D.current.Factory_Cost] 
				       * costModificationFactorByRIG));
			break;
			
			case 5:
			GameManager2D.current.SetLevelCurrency(
				(int)-(TowerData.cost_FORTRESS[(currentLevel)*11+ GameManager2D.current.Fortress_Cost] 
				       * costModificationFactorByRIG));
			break;
			
			case 6:
			if(GameManager2D.current.Control_HEALING_available) {
				GameManager2D.current.SetLevelCurrency(
				(int)-(TowerData.cost_CONTROL_HEALING[(currentLevel-1)*11+ GameManager2D.current.Control_Cost] 
				        * costModificationFactorByRIG));
			}
			else
			{
				GameManager2D.current.SetLevelCurrency(
				(int)-(TowerData.cost_CONTROL_TIMEGATE[(currentLevel-1)*11+ GameManager2D.current.Control_Cost] 
				       * costModificationFactorByRIG));
			}
			break;
		}
		
	}
	
	/// <summary>
	/// Sets LevelNumber to currentLevel + 1, for levels 1 to 5 on ordinary towers and 1 to 3 on the
	/// command center. Any other level leaves LevelNumber as it is, but the sound and
	/// InitMainUpgradeParameters still run.
	/// </summary>
	public void Handling_Tower_Main_Upgrades(Vector3 worldPosition, int towerCategory, int currentLevel, 
	                                         int specialUpgrade, Tower2D currentTower)
	{
		
		if(towerCategory != 6)
		{
			if(currentLevel == 1)
			{
				currentTower.gameObject.GetComponent<Tower2DFixed>().LevelNumber = 2;
			}
			if(currentLevel == 2)
			{
				currentTower.gameObject.GetComponent<Tower2DFixed>().LevelNumber = 3;
			}
			if(currentLevel == 3)
			{
				currentTower.gameObject.GetComponent<Tower2DFixed>().LevelNumber = 4;
			}
			if(currentLevel == 4)
			{
				currentTower.gameObject.GetComponent<Tower2DFixed>().LevelNumber = 5;
			}
			if(currentLevel == 5)
			{
				currentTower.gameObject.GetComponent<Tower2DFixed>().LevelNumber = 6;
			}
			
		}else if(towerCategory == 6)
		{
			if(currentLevel == 1)
			{
				currentTower.gameObject.GetComponent<Tower2DFixed>().LevelNumber = 2;
			}
			if(currentLevel == 2)
			{
				currentTower.gameObject.GetComponent<Tower2DFixed>().LevelNumber = 3;
			}
			if(currentLevel == 3)
			{
				currentTower.gameObject.GetComponent<Tower2DFixed>().LevelNumber = 4;
			}
			
		}
		
		Tower2DFixed ptr = currentTower.GetComponent<Tower2DFixed>();
		
		AudioManager.current.AU_TowerUpgrade();
		// Runs after LevelNumber has been raised above.
		ptr.InitMainUpgradeParameters();
	}
	
	/// <summary>
	/// Applies a special upgrade, then charges for it. For categories 1 to 5, special costs sit in
	/// rows 6 onward of the same tables, at row 6 + specialUpgrade, so the first special upgrade
	/// (specialUpgrade 0) reads index 66 plus the cost column. The command center instead reads row
	/// specialUpgrade-1 of the impact-drive or time-gate table, chosen by the current availability
	/// flag.
	/// </summary>
	public void UpgradingSpecialTowers(Vector3 worldPosition, int towerCategory, int currentLevel, 
	                                   int specialUpgrade, Tower2D currentTower)
	{
		//get the actual cost modification factor
		costModificationFactorByRIG = GameManager2D.current.TowerCostModificationFactor();
		
		Handle_Tower_Special_Upgrade(worldPosition,towerCategory,currentLevel,specialUpgrade,currentTower);
		
		switch (towerCategory) 
		{
			case 1:
			GameManager2D.current.SetLevelCurrency(
				(int)-(TowerData.cost_CANNON[(6+specialUpgrade)*11+ GameManager2D.current.Cannon_Cost] 
				        * costModificationFactorByRIG));
			break;
			
			case 2:
			GameManager2D.current.SetLevelCurrency(
				(int)-(TowerData.cost_ROCKET[(6+specialUpgrade)*11+ GameManager2D.current.Rocket_Cost] 
				        * costModificationFactorByRIG));
			break;
			
			case 3:
			GameManager2D.current.SetLevelCurrency(
				(int)-(TowerData.cost_NITRO[(6+specialUpgrade)*11+ GameManager2D.current.Nitro_Cost] 
				        * costModificationFactorByRIG));
			break;
			
			case 4:
			GameManager2D.current.SetLevelCurrency(
				(int)-(TowerData.cost_FACTORY[(6+specialUpgrade)*11+ GameManager2D.current.Factory_Cost] 
				        * costModificationFactorByRIG));
			break;
			
			case 5:
			GameManager2D.current.SetLevelCurrency(
				(int)-(TowerData.cost_FORTRESS[(6+specialUpgrade)*11+ GameManager2D.current.Fortress_Cost] 
				        * costModificationFactorByRIG));
			break;
			//special case for command center
			case 6:
			if(GameManager2D.current.Control_IMPACTDRIVE_available) {
				GameManager2D.current.SetLevelCurrency(
				(int)-(TowerData.cost_CONTROL_IMPACTDRIVE[(specialUpgrade-1)*11+ GameManager2D.current.Control_Cost] 
				       * costModificationFactorByRIG));
			}
			else
			{
				GameManager2D.current.SetLevelCurrency(
				(int)-(TowerData.cost_CONTROL_TIMEGATE[(specialUpgrade-1)*11+ GameManager2D.current.Control_Cost] 
				       * costModificationFactorByRIG));
			}
			break;
		}
		
	}
	
	/// <summary>
	/// Charges for a command center control upgrade and raises controlTowerLevel to controlLevel +
	/// 1. Only control levels 1 and 2 are charged, from rows 0 and 1 of cost_CONTROL_TOWER; any
	/// other value still sets the level and reinitialises the tower.
	/// </summary>
	public void UpgradingCommandCenterControl(int controlLevel, Tower2D currentTower)
	{
		if(controlLevel >= 1 && controlLevel <= 2)
		{
			GameManager2D.current.SetLevelCurrency(-(int)(TowerData.cost_CONTROL_TOWER[(controlLevel-1)*11
			                                              + GameManager2D.current.Control_Cost] * costModificationFactorByRIG));
		}
		
		currentTower.gameObject.GetComponent<Tower2DFixed>().controlTowerLevel = controlLevel + 1;
		Tower2DFixed ptr = currentTower.GetComponent<Tower2DFixed>();
		ptr.InitCommandCenterControlUpgradeParameters();
		
		AudioManager.current.AU_NewTowerAttachment();
	}
	
	/// <summary>
	/// Sets SpecialUpgradeNumber to specialUpgrade + 1 for values 0 to 2; a value of 3 or more
	/// leaves it unchanged, though the sound and InitSpecialUpgradeParameters still run.
	/// </summary>
	public void Handle_Tower_Special_Upgrade(Vector3 worldPosition, int towerCategory, int currentLevel, 
	                                         int specialUpgrade, Tower2D currentTower)
	{
		if(specialUpgrade == 0)
		{
			currentTower.gameObject.GetComponent<Tower2DFixed>().SpecialUpgradeNumber = 1;
		}
		
		if (specialUpgrade == 1) {
			currentTower.gameObject.GetComponent<Tower2DFixed>().SpecialUpgradeNumber = 2;
		}
		
		if (specialUpgrade == 2) {
			currentTower.gameObject.GetComponent<Tower2DFixed>().SpecialUpgradeNumber = 3;
		}
		
		Tower2DFixed ptr = currentTower.GetComponent<Tower2DFixed>();
		AudioManager.current.AU_NewTowerAttachment();
		ptr.InitSpecialUpgradeParameters();
	}
	
	/// <summary>
	/// Refunds what the tower cost, then removes it. For categories 1 to 5, each paid row is
	/// refunded separately and truncated on its own: main rows 0 to currentLevel-1, then special
	/// rows 6 to 5 + specialUpgrade. For example, currentLevel 2 with specialUpgrade 1 refunds rows
	/// 0, 1 and 6, each at cost * 0.9 * health ratio * cost factor, so a row cost of 100 at half
	/// health and factor 1 returns 45.
	/// </summary>
	public void SellTheTower( int towerCategory, int currentLevel, 
	                          int specialUpgrade, Tower2D currentTower, TowerBase2D baseDetails)
	{
		AudioManager.current.AU_SellTower();
		
		// Re-enables the base collider that constructTower disabled.
		baseDetails.EnableCollider();
		// Return the cost of the previous level of tower
		
		Tower2DFixed currentTower2DFixed = currentTower.GetComponent<Tower2DFixed>();
		// Every refund below is scaled by this ratio.
		float currentHealthRatio = currentTower2DFixed.GetCurrentHealthRatio();
		
		if(towerCategory == 1)
		{
			for(int i=0;i<=currentLevel-1;i++)
			{
				GameManager2D.current.SetLevelCurrency(
					(int)(TowerData.cost_CANNON[i*11+ GameManager2D.current.Cannon_Cost] * 
					      0.90f * currentHealthRatio * costModificationFactorByRIG));
			}
			if(specialUpgrade >= 1)
			{
				for(int j= 6;j<=5+specialUpgrade; j++)
				{
					GameManager2D.current.SetLevelCurrency(
						(int)(TowerData.cost_CANNON[j*11+ GameManager2D.current.Cannon_Cost] * 
						      0.90f * currentHealthRatio * costModificationFactorByRIG));
				}
			}
		}
		
		if(towerCategory == 2)
		{
			for(int i=0;i<=currentLevel-1;i++)
			{
				GameManager2D.current.SetLevelCurrency(
					(int)(TowerData.cost_ROCKET[i*11+ GameManager2D.current.Rocket_Cost] * 
					      0.90f * currentHealthRatio * costModificationFactorByRIG));
			}
			if(specialUpgrade >= 1)
			{
				for(int j= 6;j<=5+specialUpgrade; j++)
				{
					GameManager2D.current.SetLevelCurrency(
						(int)(TowerData.cost_ROCKET[j*11+ GameManager2D.current.Rocket_Cost] * 
						      0.90f * currentHealthRatio * costModificationFactorByRIG));
				}
			}
		}
		
		if(towerCategory == 3)
		{
			for(int i=0;i<=currentLevel-1;i++)
			{
				GameManager2D.current.SetLevelCurrency(
					(int)(TowerData.cost_NITRO[i*11+ GameManager2D.current.Nitro_Cost] * 
					      0.90f * currentHealthRatio * costModificationFactorByRIG));
			}
			if(specialUpgrade >= 1)
			{
				for(int j= 6;j<=5+specialUpgrade; j++)
				{
					GameManager2D.current.SetLevelCurrency(
						(int)(TowerData.cost_NITRO[j*11+ GameManager2D.current.Nitro_Cost] * 
						      0.90f * currentHealthRatio * costModificationFactorByRIG));
				}
			}
		}
		
		if(towerCategory == 4)
		{
			for(int i=0;i<=currentLevel-1;i++)
			{
				GameManager2D.current.SetLevelCurrency(
					(int)(TowerData.cost_FACTORY[i*11+ GameManager2D.current.Factory_Cost] * 
					      0.90f * currentHealthRatio * costModificationFactorByRIG));
			}
			if(specialUpgrade >= 1)
			{
				for(int j= 6;j<=5+specialUpgrade; j++)
				{
					GameManager2D.current.SetLevelCurrency(
						(int)(TowerData.cost_FACTORY[j*11+ GameManager2D.current.Factory_Cost] * 
						      0.90f * currentHealthRatio * costModificationFactorByRIG));
				}
			}
		}
		
		if(towerCategory == 5)
		{
			for(int i=0;i<=currentLevel-1;i++)
			{
				GameManager2D.current.SetLevelCurrency(
					(int)(TowerData.cost_FORTRESS[i*11+ GameManager2D.current.Fortress_Cost] * 
					      0.90f * currentHealthRatio * costModificationFactorByRIG));
			}
			if(specialUpgrade >= 1)
			{
				for(int j= 6;j<=5+specialUpgrade; j++)
				{
					GameManager2D.current.SetLevelCurrency(
						(int)(TowerData.cost_FORTRESS[j*11+ GameManager2D.current.Fortress_Cost] * 
						      0.90f * currentHealthRatio * costModificationFactorByRIG));
				}
			}
		}
		
		//Special Case for Command Center
		if(towerCategory == 6)
		{
			// The command center refund is summed as a float and truncated once at the end.
			int controlTowerLevel = currentTower2DFixed.controlTowerLevel;
			float sum = 0;
			// Base build cost, the first row of cost_CONTROL.
			sum += TowerData.cost_CONTROL[GameManager2D.current.Control_Cost];
			
			//level 1 is main tower
			for(int i=0; i< (currentLevel-1); i++)
			{
				// Level 1 is the base, so the upgrades paid so far are rows 0 to currentLevel-2;
				// currentLevel 3 adds rows 0 and 1. The table is picked by the current
				// availability flag.
				if(GameManager2D.current.Control_HEALING_available) {
					sum += TowerData.cost_CONTROL_HEALING[i*11+ GameManager2D.current.Control_Cost];
				}
				else
				{
					sum += TowerData.cost_CONTROL_TIMEGATE[i*11+ GameManager2D.current.Control_Cost];
				}
			}
			
			// Special rows 0 to specialUpgrade-2 are added, so a specialUpgrade of 0 or 1 adds
			// none.
			if(specialUpgrade >= 1)
			{
				for(int j = 0; j < (specialUpgrade-1) ; j++)
				{
					if(GameManager2D.current.Control_IMPACTDRIVE_available) {
						sum += TowerData.cost_CONTROL_IMPACTDRIVE[j*11+ GameManager2D.current.Control_Cost];
					}
					else
					{
						sum += TowerData.cost_CONTROL_TIMEGATE[j*11+ GameManager2D.current.Control_Cost];
					}
				}
			}
			
			// Control level 2 adds row 0 of cost_CONTROL_TOWER and level 3 adds rows 0 and 1, the
			// same rows UpgradingCommandCenterControl charges.
			if((controlTowerLevel > 1))
			{
				if(controlTowerLevel == 2)
				{
					sum += TowerData.cost_CONTROL_TOWER[GameManager2D.current.Control_Cost];
				}
				if(controlTowerLevel == 3)
				{
					sum += TowerData.cost_CONTROL_TOWER[GameManager2D.current.Control_Cost];
					sum += TowerData.cost_CONTROL_TOWER[11+GameManager2D.current.Control_Cost];
				}
			}
			
			int income = (int)(sum * 0.90f * currentHealthRatio * costModificationFactorByRIG);
			GameManager2D.current.SetLevelCurrency(income);	
		}
		
		// Runs only after the refunds for whichever category matched.
		currentTower.SellTower();
	}
	
	/// <summary>
	/// Maps 1 to 6 onto the prefab fields and plays that type's build sound. For 1 to 5 it also
	/// sets the flag read by the all-towers achievement, while the command center sets none. Any
	/// other number clears towerGameObject.
	/// </summary>
	void WhichTower(int num)
	{
		switch (num) 
		{
			case 1:
				towerGameObject = TowerCannon;
				AudioManager.current.AU_CannonTowerBuild();
				cannonConstructed = true;
			break;
			
			case 2:
				towerGameObject = TowerRocket;
				AudioManager.current.AU_RocketBuild();
				rocketConstructed = true;
			break;
			
			case 3:
				towerGameObject = TowerNitroCannon;
				AudioManager.current.AU_NitroMortarBuild();
				nitrusConstructed = true;
			break;

			case 4:
				towerGameObject = TowerWarFactory;
				AudioManager.current.AU_WarFactoryBuild();
				factoryConstrructed = true;
			break;
			
			case 5:
				towerGameObject = TowerSkyFactory;
				AudioManager.current.AU_FortressBuild();
				fortressConstructed = true;
			break;
			
			case 6:
				towerGameObject = TowerCommandCenter;
				AudioManager.current.AU_CommandCenterBuild();
			break;
			
			default:
				towerGameObject = null;
			break;
		}
	}

	//Creation of the tower demo at a position wit a category = changes the model inside ....
	public void ShowDemo(int towerCat, int level, Vector3 worldPos)
	{
		// The preview comes from the object pool and goes back through DestroyPooled.
		CurrentTowerDemo = ObjectPoolManager.CreatePooled(ShowTowerAndArea, worldPos,Quaternion.identity);
		CurrentTowerDemo.GetComponent<TowerDemoAndArea>().HandlingDemo(towerCat,level);		
		demoCreated = true;
	}
	
	//Destroying the tower demo....
	public void DestroyDemo()
	{
		// The reference check skips a preview object that has since been destroyed.
		if(demoCreated && CurrentTowerDemo)
		{
			ObjectPoolManager.DestroyPooled(CurrentTowerDemo);
		}
		demoCreated = false;
	}
	
	//intermediate show demo
	public void IntermediateShowDemo(int towerCat,int level, int specialUpNo,Vector3 WorldPos)
	{
		// Only for levels below 6, since the next-area preview reads range data at index level,
		// one past the current level.
		if(level < 6)
		{
			CurrentTowerIntermediateDemo = ObjectPoolManager.CreatePooled(ShowIntermediateDemo, WorldPos,Quaternion.identity);
			CurrentTowerIntermediateDemo.GetComponent<TowerRangeNextArea>().HandlingIntermediateDemo(towerCat,level);
		}
	}
	
	public void ShowCurrentAreaDemo(int towerCat, int level, Vector3 worldPos)
	{
		CurrentTowerAreaDemo = ObjectPoolManager.CreatePooled(ShowCurrnetAreaGO, worldPos,Quaternion.identity);
		CurrentTowerAreaDemo.GetComponent<TowerRangeCurrentArea>().ShowCurrentAreaDemo(towerCat,level);	
	}
	
	public void ShowAttachmentArea(int towerCategory, int specialUpgradeNumber, Vector3 worldPos)
	{
		// Special upgrade numbers above 3 get no attachment preview.
		if(specialUpgradeNumber <= 3)
		{
			AttachmentTowerAreaDemo = ObjectPoolManager.CreatePooled(AttachmentArea, worldPos,Quaternion.identity);
			AttachmentTowerAreaDemo.GetComponent<TowerRangeAttachment>().ShowAttachmentArea(towerCategory,specialUpgradeNumber);	
		}
	}
	
	public void DestroyAttachmentArea()
	{
		if(AttachmentTowerAreaDemo)
		{
			// The preview returns itself to the pool through its own DestroyDemo.
			AttachmentTowerAreaDemo.GetComponent<TowerRangeAttachment>().DestroyDemo();
		}
	}
	
	public void DestroyAllDemos()
	{
		// Each preview is checked on its own, since any of them may not have been created.
		if(CurrentTowerDemo)
		{
			ObjectPoolManager.DestroyPooled(CurrentTowerDemo);
		}
		if(CurrentTowerIntermediateDemo)
		{
			ObjectPoolManager.DestroyPooled(CurrentTowerIntermediateDemo);
		}
		if(CurrentTowerAreaDemo)
		{
			ObjectPoolManager.DestroyPooled(CurrentTowerAreaDemo);
		}
		
		DestroyAttachmentArea();
	}
	
	/// <summary>
	/// True only once all five ordinary tower types have been built through this handler. The flags
	/// are not cleared anywhere in this class, so they last for the handler's lifetime.
	/// </summary>
	private bool GetAchievementAllTowersBuild()
	{
		bool allTowersConstructed = true;
		if(!cannonConstructed || !rocketConstructed || !nitrusConstructed || 
		   !factoryConstrructed || !fortressConstructed)
		{
			allTowersConstructed = false;
		}
		return allTowersConstructed;
	}
	
	void OnDestroy()
	{
		// Drops all references when the handler is destroyed.
		TowerCannon = null;
		TowerRocket = null;
		TowerNitroCannon = null;
		TowerWarFactory = null;
		TowerSkyFactory = null;
		TowerCommandCenter = null;
		ShowTowerAndArea = null;
		ShowIntermediateDemo = null;
		ShowCurrnetAreaGO = null;
		AttachmentArea = null;
		
		towerGameObject = null;
		CurrentTowerDemo = null;
		CurrentTowerIntermediateDemo = null;
		CurrentTowerAreaDemo = null;
		AttachmentTowerAreaDemo = null;
		
		TowerData = null;
	}
	
}

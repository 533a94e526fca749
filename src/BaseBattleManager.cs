using UnityEngine;
using System.Collections;

/// <summary>
/// Counts enemy bases and towers together and ends the battle when the count reaches zero.
/// </summary>
public class BaseBattleManager : MonoBehaviour 
{
	public static BaseBattleManager current;

	public GameObject baseBattleCreepStatusIconPrefab; //For Displaying the Creep Status

	public GameObject baseBattleLevelUpEffect; //For Displaying the Level Up Status

	public EnemyControl[] EnemyBases; //To hold all the Enemy bases

	public CreepAI2DFixed[] EnemyTowers; //To hold all the enemy towers

	/// <summary>
	/// Read by base index in Init, so it needs at least as many entries as EnemyBases.
	/// </summary>
	public int[] boostReload;
	
	//For calculating no of bases destroyed
	private int enemyBaseCountLength;

	private int enemyBaseCountTotal;

	//For calculating no of towers destroyed
	private int enemyTowersCountTotal;

	public bool isLevel21;

	public TowerBaseFinalBattle finalBattleBaseHandler;

	protected virtual void Awake()
	{
		current = this;
	}
	
	// Use this for initialization
	protected void Start() 
	{
		StartCoroutine("Init");	
	}

	private void Update()
	{
		// Pressing L sets the remaining count to 1 so the next decrement ends the battle at once.
		if(Input.GetKeyDown(KeyCode.L))
		{
			enemyBaseCountTotal = 1;
			HandelGameCondition();
		}
	}

	protected void OnDisable()
	{
		current = null;
	}

	private IEnumerator Init()
	{
		// Counts are set only after this 2 second wait; destruction reported earlier decrements
		// counts that Init then overwrites.
		yield return new WaitForSeconds(2);

		enemyBaseCountLength = EnemyBases.Length;

		enemyTowersCountTotal = EnemyTowers.Length;
		
		// One shared counter; with 3 bases and 4 towers it starts at 7 and each destruction
		// reported below lowers it by one.
		enemyBaseCountTotal = enemyBaseCountLength + enemyTowersCountTotal;
		
		//This process is to fix the bug in arising while trying to itterate through the 
		// destroyed tower in TowerBaseCommon.cs
		for(int i = 0;i < enemyBaseCountLength;i++)
		{
			EnemyControl temp = EnemyBases[i];

			if(temp != null && temp.IsAlive())
				temp.Before_All_Other_Enemy_Towers_Destroy();
		}
		
		//Randomizing the order in which bases boosting level are to be increased.
		for(int i=0;i<enemyBaseCountLength;i++)
		{
			EnemyControl temp = EnemyBases[i];
			int randomIndex = Random.Range(0,enemyBaseCountLength);
			EnemyBases[i] = EnemyBases[randomIndex];
			EnemyBases[randomIndex] = temp;
		}

		//Initializing the bases between certain levels.
		for(int i=0;i<enemyBaseCountLength;i++)
		{
			int method = 0;

			bool isOneBase = false;
			
			// Bases alternate between the two boost methods by position after shuffling.
			if(i % 2 == 0)
			{
				method = 0; //even index EnemyControl scripts
			}
			else
			{
				method = 1; //odd index EnemyControl scripts
			}
		
			if(enemyBaseCountLength == 1)
			{
				isOneBase = true;
			}
			
			// Unlike the loops above, this has no null check, so every EnemyBases entry must be
			// set.
			EnemyBases[i].InitBoost(boostReload[i], method,isOneBase, baseBattleLevelUpEffect);
		}
	}
	
	public void EnemyControlDestroyed()
	{
		HandelGameCondition();
	}

	/// <summary>
	/// When the last tower falls, living bases are told before the shared count is lowered.
	/// </summary>
	public virtual void EnemyTowerDestroyed()
	{
		enemyTowersCountTotal--;
		
		if(enemyTowersCountTotal <= 0)
		{
			for(int i = 0;i < enemyBaseCountLength;i++)
			{
				EnemyControl temp = EnemyBases[i];
				
				if(temp != null && temp.IsAlive())
					temp.After_All_Other_Enemy_Towers_Destroy();
			}
		}
		
		HandelGameCondition();
	}
	
	/// <summary>
	/// Reaching zero ends the battle; level 21 hands over to the final battle base instead of the
	/// game manager.
	/// </summary>
	private void HandelGameCondition()
	{
		enemyBaseCountTotal--;
		
		if(enemyBaseCountTotal <= 0)
		{
			if(isLevel21)
			{
				finalBattleBaseHandler.SettingBaseDetails();
				
				TeamManager2D.current.SetCurrentTeamStatus();
			}
			else
			{
				GameManager2D.current.EnemyBaseDestroyed();
			}
		}
	}

	protected void OnDestroy()
	{
		current = null;

		baseBattleCreepStatusIconPrefab = null;

		baseBattleLevelUpEffect = null;

		finalBattleBaseHandler = null;
	}
}

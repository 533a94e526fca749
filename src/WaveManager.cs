/*
 * Spawns a level's enemies from a text pattern: waves are separated by '|', groups within a wave
 * by ':', and each group has five comma-separated fields giving a wait, an enemy type, a count, a
 * spawner index and a spawn spacing. Start counts the level's enemies and primes the first
 * new-creep notice. GenerateWave must then load the waves; until it does, Update sees zero waves
 * and does nothing. Update runs one SpawnEnemy coroutine per group, and after a wave's last group
 * it starts the StartNextWave delay, which InvokeFastForward can cancel. After the final group of
 * the final wave, the waves restart in DESTROY_ENEMYBASE and CO_BATTLE modes, and otherwise the
 * component disables itself.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class WaveManager : MonoBehaviour {
	
	private WaveData waveData ;
	
	private string FullWaveString;
	private string[] waveStringArray;
	private string[] wavePatternArray;
	/// <summary>
	/// Holds the five fields of the group about to spawn; Update fills it just before starting
	/// SpawnEnemy, which parses it.
	/// </summary>
	private string[] arrWavePattern;
	
	private int numberOfWaves;
	private int CurrentWave;
	
	private int MaxWavePatternNum;
	private int currentWavePatternNum;
	
	private bool isInstantiatingWave ;
	private bool isFastForward;
	private bool isFastForwardPressed;
	
	/// <summary>
	/// Seconds StartNextWave waits between waves; the same value is passed to the fast-forward
	/// indicator.
	/// </summary>
	private int WaveDelay = 20;
	
	private ApplicationManager _applicationManager;
	private GameManager2D _gameManager;
	
	private CreepMaker[] makers;
	
	/// <summary>
	/// Set by SetMaxEnemyCount_ForWave and only passed to the wave display; progression uses
	/// numberOfWaves, which GenerateWave sets.
	/// </summary>
	private int NumberOfWaves;
	
	public GameObject[] CreepMakers;
	
	/// <summary>
	/// Each entry is "wave|group|creepId"; the wave and group are zero-based and are compared with
	/// CurrentWave and currentWavePatternNum. Entries are read in order, one pending at a time.
	/// </summary>
	public string[] NewCreepInfo = new string[0];
	
	private int NewCreepInfo_wave = 0;
	private int NewCreepInfo_group = 0;
	private int NewCreepID = 0;
	/// <summary>
	/// After a parse, this points at the next unread entry, so it equals the 1-based number of the
	/// pending entry.
	/// </summary>
	private int NewCreepInfo_Counter = 0;
	private bool ShowNewCreepInfo = false;
	
	private bool isNextGroupReady = true;
	private bool isNextWaveReady = true;
	private bool isLevelNotOver = true;

	// Use this for initialization
	void Start () {
		_applicationManager = ApplicationManager.current;
		
		waveData = gameObject.GetComponent<WaveData>();
		
		_gameManager = gameObject.GetComponent<GameManager2D>();
		
		makers = new CreepMaker[CreepMakers.Length];
		for(int i=0;i<CreepMakers.Length; i++){
			makers[i] = CreepMakers[i].GetComponent<CreepMaker>();
			
		}
		
		isLevelNotOver = true;
		isNextGroupReady = true;
		isFastForward = false;
		isFastForwardPressed = false;
		
		CurrentWave = 0;
		
		SetMaxEnemyCount_ForWave();
		
		NewCreepInfo_Counter = 0;
		if ( (NewCreepInfo != null) && (NewCreepInfo.Length > NewCreepInfo_Counter )) {
			string[] newInfo = NewCreepInfo[NewCreepInfo_Counter].Split('|');
	
			NewCreepInfo_wave 	= int.Parse(newInfo[0]);
			NewCreepInfo_group 	= int.Parse(newInfo[1]);
			NewCreepID 			= int.Parse(newInfo[2]); // new Creep
			
			NewCreepInfo_Counter++;
			ShowNewCreepInfo = true;
		}
	}
	
	private void SetMaxEnemyCount_ForWave( )
	{
		int enemyCount = 0;
		string fullLevelString;
		// A boss battle always reads level 21's string, whatever the current level is.
		if (ApplicationManager.isBossBattle) {
			fullLevelString = waveData.GetLevelString(21);
		}else {
			fullLevelString = waveData.GetLevelString(ApplicationManager.CurrentLevel);
		}
		
		string[] levelStringArray = fullLevelString.Split('|'); // is array of waves
		NumberOfWaves = levelStringArray.Length;
		
		for(int i = 0; i < levelStringArray.Length; i++)
		{
			string[] wavePatternArray = levelStringArray[i].Split(':'); // is array of enemy type
			for(int j = 0; j < wavePatternArray.Length; j++)
			{
				string[] arrWavePattern = wavePatternArray[j].Split(',');
				// Sums the count field of every group in every wave, e.g. "5,1,3,0,0.5:2,2,4,1,1"
				// gives 3 + 4 = 7.
				enemyCount += int.Parse(arrWavePattern[2]);
			}
		}
		_applicationManager.EnemyCountForLevel = enemyCount;
		
		// Passes the zero-based wave index here, while StartWave passes CurrentWave + 1.
		_gameManager.SetWaveString(NumberOfWaves, CurrentWave);
	}
	
	// Update is called once per frame
	void Update () {
	
		// numberOfWaves stays 0 until GenerateWave runs, so nothing spawns before then.
		if(isLevelNotOver && CurrentWave < numberOfWaves)
		{
			if(currentWavePatternNum < MaxWavePatternNum)
			{
				
				// Shows the notice when the pending entry matches the group about to spawn, then
				// reads the next entry; once the list is used up, ShowNewCreepInfo stays false.
				if ( ShowNewCreepInfo && (NewCreepInfo_wave == CurrentWave ) && (NewCreepInfo_group == currentWavePatternNum ) ) {
					ShowNewCreepInfo = false;

					_gameManager.ShowNewCreepInfo(NewCreepID, NewCreepInfo_Counter);
					Debug.Log ( NewCreepInfo_Counter + " :::: " + NewCreepInfo_wave + " : " + CurrentWave + " : " + NewCreepInfo_group + " : " + currentWavePatternNum + " ^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^" + NewCreepID);
					
					if(NewCreepInfo_Counter < NewCreepInfo.Length){
						
						string[] newInfo = NewCreepInfo[NewCreepInfo_Counter].Split('|');
						NewCreepInfo_wave 	= int.Parse(newInfo[0]);
						NewCreepInfo_group 	= int.Parse(newInfo[1]);
						NewCreepID 			= int.Parse(newInfo[2]); // new Creep
						
						NewCreepInfo_Counter++;
						
						ShowNewCreepInfo = true;
					}
					
				}
				
				// The flag lets only one SpawnEnemy run at a time; SpawnEnemy sets it back after
				// spawning and advancing the group index.
				if(isNextGroupReady)
				{
					Debug.Log( "wavePatternArray : "+ wavePatternArray[currentWavePatternNum]);
					arrWavePattern = wavePatternArray[currentWavePatternNum].Split(',');
					
					isNextGroupReady = false;
					StartCoroutine(SpawnEnemy());
				}
				
			}else{
				if(isNextWaveReady)
				{
					isNextWaveReady = false;
					
					// Incremented before the delay so that StartNextWave, or InvokeFastForward,
					// loads the new wave's groups.
					CurrentWave++;
					
					// Started by name so that StopCoroutine("StartNextWave") in InvokeFastForward
					// can cancel it.
					StartCoroutine("StartNextWave");
				}
			}
		}else if(!isLevelNotOver) {
			Debug.Log("Level Ended ");
			
			if(GameManager2D.current.Game_Mode == GameManager2D.GameMode.DESTROY_ENEMYBASE ||
				 GameManager2D.current.Game_Mode == GameManager2D.GameMode.CO_BATTLE ){
				// Resetting the flag keeps Update from starting another StartInfiniteWaves on each
				// following frame.
				isLevelNotOver = true;
			
			StartCoroutine(StartInfiniteWaves());
				
			}else{
			
				// level ended here
				enabled = false;
			}
		}
	}
	
	private IEnumerator StartInfiniteWaves()
	{
		yield return new WaitForSeconds(GameManager2D.current.InfiniteWaveGenerationDelay);
		
		if( GameManager2D.current.Game_Mode == GameManager2D.GameMode.DESTROY_ENEMYBASE ) {
		// The factor rises by the incrementer only while it is below 1.0, e.g. 0.8 becomes 0.9.
		if(GameManager2D.current.GameDifficultyFactor < 1.0f) {
			GameManager2D.current.GameDifficultyFactor +=GameManager2D.current.GameDifficultyIncrementer;
			GameManager2D.current.ShowDifficultyFactor();
			StartCoroutine(HideDifficultyMessage());
		}
			Debug.Log("$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$ ShowNextWaveIndicator :::: " + GameManager2D.current.GameDifficultyFactor );
		}
		// Rewinds to the first wave and recounts the enemies before GameManager2D starts the wave
		// again.
		CurrentWave = 0;
		isNextGroupReady = true;
		SetMaxEnemyCount_ForWave();
		
		GameManager2D.current.StartWave();
	}
	
	private IEnumerator HideDifficultyMessage()
	{
		yield return new WaitForSeconds(6.0f);
		GameManager2D.current.HideDifficultyFactor();
	}
	
	private IEnumerator StartNextWave()
	{
		yield return new WaitForSeconds(WaveDelay);
		
		Debug.Log(isNextWaveReady + " ::: Start Next Wave ::: "+ isFastForwardPressed);
		{
			_gameManager.RemoveFastForwardIndicator();
			
			StartWave(CurrentWave);
		}
	}
	
	private IEnumerator SpawnEnemy()
	{
		// Field 0 is the whole seconds to wait before spawning; field 4 is parsed with the
		// invariant culture so that '.' stays the decimal mark.
		int duration = int.Parse(arrWavePattern[0]);
		int enemyType = int.Parse(arrWavePattern[1]);
		int qty = int.Parse(arrWavePattern[2]);
		int nodeNum = int.Parse(arrWavePattern[3]);
		
		float delay = float.Parse(arrWavePattern[4], CultureInfo.InvariantCulture);

		yield return new WaitForSeconds(duration);
		
		Debug.Log (qty + " of  type " + enemyType +" is generated at node "+ nodeNum + " @ "+ Time.time + " ::::: "+ duration);
		
		// Tested before the group index advances, so (index + 1) == Max marks the final group;
		// only the final group of the final wave passes true.
		if(((currentWavePatternNum + 1)== MaxWavePatternNum) && (CurrentWave == (numberOfWaves - 1)))
		{
			Debug.Log("################################################### LastWave last group");
			makers[nodeNum].GenerateCreep(enemyType, qty, delay, true);
		}else {
			makers[nodeNum].GenerateCreep(enemyType, qty, delay, false);
		}
		
		// Reaching MaxWavePatternNum makes Update take the next-wave branch, unless this was the
		// last wave.
		currentWavePatternNum++;		
		isNextGroupReady = true;
		
		if(currentWavePatternNum == MaxWavePatternNum)
		{
			
			if(CurrentWave == (numberOfWaves - 1))
			{
				// end of level here
				isLevelNotOver = false;
				
			}else
			{
				isFastForward = true;
				
				if(GameManager2D.current.Game_Mode == GameManager2D.GameMode.NORMAL)
				{
					_gameManager.SetFastForwardIndicator(WaveDelay);
				}else if(GameManager2D.current.Game_Mode == GameManager2D.GameMode.DESTROY_ENEMYBASE)
				{
					Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@ ShowNextWaveIndicator");
				}
			}
		}else{
			isFastForward = false;
		}
	}
	
	public void GenerateWave(int currentLevel)
	{
		FullWaveString = waveData.GetLevelString(currentLevel);
		
		Debug.Log("FullWaveString : "+FullWaveString);
		waveStringArray = FullWaveString.Split('|'); // is array of waves
		numberOfWaves = waveStringArray.Length;
		
		if(waveStringArray != null && waveStringArray.Length > 0)
		{
			StartWave(CurrentWave);
		}
	}
	
	private void StartWave(int currentWave)
	{
		isFastForwardPressed = false;
		
		_gameManager.SetWaveString(NumberOfWaves, CurrentWave + 1);
		
		_gameManager.RemoveFastForwardIndicator();
		
		// An index past the last wave leaves the previous groups and group index in place.
		if(currentWave < numberOfWaves)
		{
			wavePatternArray = waveStringArray[currentWave].Split(':');
			MaxWavePatternNum = wavePatternArray.Length;
			
			currentWavePatternNum = 0;
		}
		
		isNextWaveReady = true;
	}
	
	public void InvokeFastForward()
	{
		isFastForwardPressed = true;
		// Cancels the pending wave delay and starts the already-incremented wave at once.
		StopCoroutine("StartNextWave");
		StartWave(CurrentWave);
	}
	
	public CreepMaker GetCreepMakerByID(int id)
	{
		// Calls GetComponent on each element rather than using makers, and returns the first maker
		// with that ID, or null when none matches.
		for(int i = 0; i < CreepMakers.Length; i++ ){
			CreepMaker maker = CreepMakers[i].GetComponent<CreepMaker>();
			if(maker.makerID == id){
				return maker;
			}
		}
		return null;
	}
	
	public CreepMaker GetRandomMaker()
	{
		return CreepMakers[Random.Range(0, CreepMakers.Length)].GetComponent<CreepMaker>();
	}
	
	void OnDestroy()
	{
		// Clears the references held by this component when it is destroyed.
		waveData = null;
		
		FullWaveString = null;
		waveStringArray = null;
		wavePatternArray = null;
		arrWavePattern = null;
		
		_applicationManager = null;
		_gameManager = null;
		
		makers = null;
		
		CreepMakers = null;
		NewCreepInfo = null;
	}
}

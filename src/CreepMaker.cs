/*
 * Spawns pooled creeps near this maker and starts each one toward targetPosition and exitPoint
 * with an ID of the form makerID-count. A wave starts in GenerateCreep, which runs a DelaySpawn
 * coroutine that waits, spawns one creep and calls GenerateCreep again with one fewer, so the wave
 * releases one creep per delay. When GameManager2D refuses new creeps, the type is queued instead,
 * and Update releases queued creeps once room opens. StopMakingCreeps ends waves and queue
 * release; a coroutine already waiting still spawns its creep, and summoner and boss spawns ignore
 * the flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CreepMaker : MonoBehaviour
{
	// Prefab IDs of the bosses, as CreepDataHolder numbers them.
	public enum CreepPrefabs { BigBossGope = 12, SickleBoss = 15, BigBossHound = 16, BigBossNano = 17 }

	public Transform targetPosition;
	public Transform exitPoint;
	private Transform trans;
	private float nextAgentTime = 0f;
	//creep spawnpoint random position
	private float spawnRadius = 0f;
	public int makerID;
	/// <summary>
	/// Every spawn path shares this counter, so each creep gets a new suffix; for example, maker
	/// 2's third creep is "2-3".
	/// </summary>
	private int creepCount = 0;
	public bool cappedLevel = false;
	
	//Forced to queue units to release
	private Queue<int> creepQueue = new Queue<int>();
	private float queueCreepSpawnTimer = 0f;

	private float spownDelay = 80f;

	private bool spawnPointIsAlive = true;
	
	void Start()
	{
		trans = gameObject.transform;
		// The radius only sets the spawn spread. Offsets are drawn separately on x and y in
		// [-radius, radius], so creeps land in a square around the maker, not strictly inside the
		// circle.
		spawnRadius = gameObject.GetComponent<CircleCollider2D>().radius;
	}
	
	public void StopMakingCreeps() {
		spawnPointIsAlive = false;
	}
	
	public bool SpawnPointIsAlive() {
		return spawnPointIsAlive;
	}
	
	private void Update() {
		
		if(spawnPointIsAlive){
			queueCreepSpawnTimer += Time.deltaTime;
			
			// The timer resets on every 0.1-second tick whether or not a creep spawns, so at most
			// one queued creep leaves per tick.
			if(queueCreepSpawnTimer > 0.1f){
				queueCreepSpawnTimer = 0f;
				
				if(GameManager2D.current.CanCreepAddedToLevel()){
					
					if(creepQueue.Count > 0){
						creepCount++;
						
						CreepAI2DBase tmpCreep = 
									((GameObject)ObjectPoolManager.CreatePooled(CreepDataHolder.current.GetCreepPrefabByID(creepQueue.Dequeue()), 
									trans.position + new Vector3(Random.Range(-spawnRadius, spawnRadius), 
									Random.Range(-spawnRadius, spawnRadius), 0), Quaternion.identity)).GetComponent<CreepAI2DBase>();	
																		
						// makerID + string.Empty only turns the numeric ID into text.
						tmpCreep.DoInitWithPosition(targetPosition.position, exitPoint.position, makerID + "-" + creepCount, makerID + string.Empty);
					}
					
				}				
			}
		}
	}
	
	
	/// <summary>
	/// Packs the wave parameters into one string for DelaySpawn; a qty of 0 or less, or a stopped
	/// spawn point, starts nothing. Example: (3, 2, 1.5f, false) spawns a type-3 creep after 1.5 s
	/// and another 1.5 s later.
	/// </summary>
	public void GenerateCreep(int EnemyType, int qty, float delay, bool islastWave) {
		if(spawnPointIsAlive) {
			string thestr = EnemyType + "|" + qty + "|" + delay;
			if(qty > 0) {
				StartCoroutine(DelaySpawn(thestr, islastWave));
			}
		}
	}

	protected IEnumerator DelaySpawn(string str, bool islastWave) {
		string[] param = str.Split('|');
		int enemyType = int.Parse(param[0]);
		int qty = int.Parse(param[1]);
		float delay = float.Parse(param[2]);

		yield return new WaitForSeconds(delay);
		// A creep that cannot be added after the wait is queued for Update rather than dropped.
		if(GameManager2D.current.CanCreepAddedToLevel()) {
			creepCount++;

			CreepAI2DBase tmpCreep = 
				((GameObject)ObjectPoolManager.CreatePooled(CreepDataHolder.current.GetCreepPrefabByID(enemyType), 
				trans.position + new Vector3(Random.Range(-spawnRadius, spawnRadius), 
				Random.Range(-spawnRadius, spawnRadius), 0), Quaternion.identity)).GetComponent<CreepAI2DBase>();	

			tmpCreep.DoInitWithPosition(targetPosition.position, exitPoint.position, makerID + "-" + creepCount, makerID + string.Empty);
		}else{
			creepQueue.Enqueue(enemyType);
		}	

		// Each recursive call starts a fresh coroutine for the remaining count.
		qty--;
		GenerateCreep(enemyType, qty, delay, islastWave);
	}
	
	/// <summary>
	/// Summoned creeps skip both the capacity check and the spawn-point flag. They appear at the
	/// given position, head to newTarget, have invincibility removal set, and raise the level's
	/// enemy count.
	/// </summary>
	public void SpawnCreepBySummoner(int creepID, Vector3 position, Vector3 newTarget){
		creepCount++;
		
		CreepAI2DBase tmpCreep = 
			((GameObject)ObjectPoolManager.CreatePooled(CreepDataHolder.current.GetCreepPrefabByID(creepID), 
			position, 
			Quaternion.identity)).GetComponent<CreepAI2DBase>();	
										
		tmpCreep.DoInitWithPosition(newTarget, exitPoint.position, makerID + "-" + creepCount, makerID + string.Empty);
		
		((CreepAI2DMoving)tmpCreep.GetComponent<CreepAI2DMoving>()).SetInvincibilityRemoveState(true);
		
		ApplicationManager.current.EnemyCountForLevel ++;
	}
	
	/// <summary>
	/// The pooled prefab must carry CreepAI2DMeleeRangeTeleport, because the passed health, battle
	/// status and timers go to its DoInitWithPositionAndHealth. Unlike summoned creeps, bosses do
	/// not raise the enemy count.
	/// </summary>
	public void SpawnBossAtNewPosition(int creepID, float health, int baseBattleStatus, int healerSummonedCount, float rangeTime1, float rangeTime2, float rangeTime3, float rangeTime4, float rangeTime5, bool korishiyaEffect){
		creepCount++;
		
		CreepAI2DMeleeRangeTeleport tmpCreep = 
			((GameObject)ObjectPoolManager.CreatePooled(CreepDataHolder.current.GetCreepPrefabByID(creepID), 
			trans.position + new Vector3(Random.Range(-spawnRadius, spawnRadius), 
				Random.Range(-spawnRadius, spawnRadius), 0), Quaternion.identity)).GetComponent<CreepAI2DMeleeRangeTeleport>();
										
		tmpCreep.DoInitWithPositionAndHealth(targetPosition.position, exitPoint.position, makerID + "-" + creepCount, makerID + string.Empty, health, baseBattleStatus, healerSummonedCount, rangeTime1, rangeTime2, rangeTime3, rangeTime4, rangeTime5, korishiyaEffect);
		
	}
	
	public void CreateCreep() {
		
	}
	
	void OnDestroy(){
		creepQueue.Clear();
		creepQueue = null;
		targetPosition = null;
		exitPoint = null;
		trans = null;
	}
}

/*
 * Loads creep prefabs from Resources on demand, caching each in a fixed 25-slot array indexed by
 * creep ID, and hands out per-ID combat stats and display strings. On Start the component preloads
 * every prefab listed in creepsIDsForLevel, so later GetCreepPrefabByID calls for those IDs find
 * the cached object. LoadBehavior fills a long set of out parameters from a hardcoded switch,
 * rolling some values at random, and then scales health and both damage values by the difficulty
 * factor of GameManager2D.current. The static current field is set in Awake and cleared in
 * OnDestroy, so other scripts reach the instance only while it is alive.
 * GetCreepName_And_TotalDamage is a separate lookup of fixed label strings keyed by the same IDs.
 */
using UnityEngine;
using System.Globalization;


/// <summary>
/// Scene component that owns the prefab cache and the stat tables for all creep IDs from 0 to 24.
/// </summary>
public class CreepDataHolder : MonoBehaviour {
	
	/// <summary>
	/// Set by whichever instance runs Awake last, and set to null by any instance's OnDestroy, even
	/// if another instance is still alive.
	/// </summary>
	public static CreepDataHolder current;
	/// <summary>
	/// Every entry is used as an index into the 25-slot cache, so it must lie in 0..24, or the
	/// preload throws IndexOutOfRangeException. Duplicate IDs are harmless because the second
	/// lookup finds the prefab already cached.
	/// </summary>
	public int[] creepsIDsForLevel;
	
	/// <summary>
	/// Slot i holds the prefab for creep ID i. A null slot means the prefab has not been loaded
	/// yet, or the last load found nothing.
	/// </summary>
	private GameObject[]creepPrefabHolder=new GameObject[25];
	
	/// <summary>
	/// Awake runs before any Start, so other scripts can read current from their own Start methods.
	/// </summary>
	void Awake(){
		current=this;	
	}
	
	void OnDestroy(){
		for(int i=creepPrefabHolder.Length-1;i==0;i--){
			Destroy(creepPrefabHolder[i]);	
		}
		// Clearing the static reference keeps callers from reaching this component after it is
		// gone.
		current=null;
	}
	
	/// <summary>
	/// Runs after Awake, so the cache exists before the preload fills it.
	/// </summary>
	void Start () {
		LoadCreepsForThisLevel();
	}
	
	/// <summary>
	/// The returned prefabs are discarded; the only effect is that each listed ID's cache slot gets
	/// filled ahead of spawning.
	/// </summary>
	void LoadCreepsForThisLevel(){
		for(int i=0;i<creepsIDsForLevel.Length;i++){
			GetCreepPrefabByID(creepsIDsForLevel[i]);
		}	
	}
	
	/// <summary>
	/// Returns the cached prefab for id, loading it through Resources.Load on first request. An id
	/// outside 0..24 throws IndexOutOfRangeException on the array access, before the switch runs.
	/// If the load yields null (asset missing, or not a GameObject, since the as cast gives null),
	/// the slot stays null and the next call tries the load again.
	/// </summary>
	public GameObject GetCreepPrefabByID(int id){
		
		// Only an empty slot triggers a load, so repeated requests for the same ID cost one array
		// read.
		if(creepPrefabHolder[id]==null){
			switch(id){
			case 0:
				// The path is relative to a Resources folder and has no file extension. IDs 0–14
				// and 18–22 map to numbered asset names.
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep01") as GameObject;
				break;
			
			case 1:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep02") as GameObject;
				break;
			
			case 2:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep03") as GameObject;
				break;
			
			case 3:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep04") as GameObject;
				break;
			
			case 4:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep05") as GameObject;
				break;
			
			case 5:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep06") as GameObject;
				break;
			
			case 6:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep07") as GameObject;
				break;
			
			case 7:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep08") as GameObject;
				break;
			
			case 8:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep09") as GameObject;
				break;
			
			case 9:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep10") as GameObject;
				break;
			
			case 10:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep11") as GameObject;
				break;
			
			case 11:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep12") as GameObject;
				break;
			
			case 12:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep13") as GameObject;
				break;
			
			case 13:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep14") as GameObject;
				break;
			
			case 14:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep15") as GameObject;
				break;
			
			case 15:
				// IDs 15–17 insert the prefix returned by ApplicationManager.current between the
				// folder and the asset name. ApplicationManager.current must therefore be set when
				// these IDs are first requested. The prefix in use at first load is kept for the
				// rest of this component's life, because the result is cached.
				creepPrefabHolder[id]=Resources.Load(string.Concat("CreepPrefabs/",ApplicationManager.current.GetPrefixFor_iPad2_iPadMini(),"CreepSubboss01")) as GameObject;
				break;
			
			case 16:
				creepPrefabHolder[id]=Resources.Load(string.Concat("CreepPrefabs/",ApplicationManager.current.GetPrefixFor_iPad2_iPadMini(),"CreepSubboss02")) as GameObject;
				break;
			
			case 17:
				creepPrefabHolder[id]=Resources.Load(string.Concat("CreepPrefabs/",ApplicationManager.current.GetPrefixFor_iPad2_iPadMini(),"CreepSubboss03")) as GameObject;
				break;
					
			case 18:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep19") as GameObject;
				break;
			
			case 19:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep20") as GameObject;
				break;
			
			case 20:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep21") as GameObject;
				break;
			
			case 21:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep22") as GameObject;
				break;
			
			case 22:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/Creep23") as GameObject;
				break;
			
			case 23:
				// IDs 23 and 24 load fixed paths with no prefix, unlike IDs 15–17.
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/CreepSubboss04") as GameObject;
				break;
			
			case 24:
				creepPrefabHolder[id]=Resources.Load("CreepPrefabs/CreepBoss02") as GameObject;
				break;		
			}
		}
		
		// For id 0..24 this is the cached or newly loaded prefab, or null if the load failed.
		return creepPrefabHolder[id];	
	}
	
	/// <summary>
	/// C# requires every out parameter to be assigned on every path. Each case below, including
	/// default, therefore sets all of them, and a new out parameter must be added to every case or
	/// the file will not compile. Values drawn from Random.Range are rolled on each call, so two
	/// creeps of the same ID get different stats. GameManager2D.current must be non-null when this
	/// runs, because the scaling after the switch reads it.
	/// </summary>
	public void LoadBehavior(int creepPrefabID,
		out float baseHealth,out float meleeDamageAmount,out float meleeSightRange,
		out float rangeAttackDistance,out float rangeDamageAmount,out float areaOfEffect,out float moveingSpeed,out float type1Resistance,
		out float type2Resistance,out int weight,out int decideToAttackProbability,
		out int attackStopAndMoveonProbability,out float meleeAttackReloadTime,
		out float rangeAttackReloadTime,out int meleeNumberOfUnitsHit,					
		out int numberOfRangeAttacks,out float rangeAttackDuration,
		out int livesTaken,
		out int killedKaAmount,out string clickedOutput,out string otherParameters){
	//To Fill up the Var
	switch(creepPrefabID){
	// Each case first sets the melee values, then the range values, resistances, speed, weight,
	// probabilities, lives taken and reward, and last the two strings.
	case 0:
		baseHealth=300.0f;
		// The float overload of Random.Range includes both bounds, so damage here falls anywhere
		// from 10 to 30 before difficulty scaling.
		meleeDamageAmount=UnityEngine.Random.Range(10.0f,30.0f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=2.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=1.0f;
		rangeAttackReloadTime=1.0f;
		rangeAttackDistance=1.5f;
		areaOfEffect=1.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.0f;
		moveingSpeed=UnityEngine.Random.Range(0.75f,0.8f);
		weight=10;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=0;
		livesTaken=1;
		killedKaAmount=10;
		// A pipe-separated text returned unchanged. It is not built from the values above and is
		// not scaled by difficulty.
		clickedOutput="Hollowtalon|300|10|None|1";
		// string.Empty marks a creep with no extra parameters.
		otherParameters=string.Empty;
		break;
	case 1:
		baseHealth=450.0f;
		// Both bounds are 1, so this always yields 1. It still calls the random generator, which
		// advances its state.
		meleeDamageAmount=UnityEngine.Random.Range(1f,1f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(15.0f,30.0f);
		rangeAttackReloadTime=2.0f;
		rangeAttackDistance=2.0f;
		areaOfEffect=0.5f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.0f;
		moveingSpeed=UnityEngine.Random.Range(0.5f,0.55f);
		weight=10;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=50;
		livesTaken=1;
		killedKaAmount=13;
		clickedOutput="Vilesnout|450|11.25|None|1";
		otherParameters=string.Empty;
		break;
	case 2:
		baseHealth=600.0f;
		meleeDamageAmount=UnityEngine.Random.Range(15.0f,35.0f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(20.0f,40.0f);
		rangeAttackReloadTime=3.0f;
		rangeAttackDistance=1.35f;
		areaOfEffect=0.5f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.35f;
		moveingSpeed=UnityEngine.Random.Range(0.85f,0.90f);
		weight=10;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=50;
		livesTaken=2;
		killedKaAmount=30;
		clickedOutput="Ragefist|600|37.5|Nitrus 35|2";
		otherParameters=string.Empty;
		break;
	case 3:
		baseHealth=375.0f;
		meleeDamageAmount=UnityEngine.Random.Range(1f,1f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(1f,1f);
		rangeAttackReloadTime=1.0f;
		rangeAttackDistance=1.0f;
		areaOfEffect=1.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.0f;
		moveingSpeed=UnityEngine.Random.Range(1f,1.05f);
		weight=15;
		// Both probabilities are 0 here, while the melee and range damage values are still set to
		// 1.
		decideToAttackProbability=0;
		attackStopAndMoveonProbability=0;
		livesTaken=1;
		killedKaAmount=10;
		clickedOutput="Trampler|375|0|None|1";
		otherParameters=string.Empty;
		break;
	case 4:
		baseHealth=1250.0f;
		meleeDamageAmount=UnityEngine.Random.Range(1f,1f);
		meleeSightRange=1.5f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(40.0f,80.0f);
		rangeAttackReloadTime=1.0f;
		rangeAttackDistance=2.0f;
		areaOfEffect=1.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.0f;
		moveingSpeed=UnityEngine.Random.Range(0.35f,0.40f);
		weight=35;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=0;
		livesTaken=3;
		killedKaAmount=75;
		clickedOutput="Hornfurr|1250|60|None|3";
		otherParameters=string.Empty;
		break;
	case 5:
		baseHealth=250.0f;
		meleeDamageAmount=UnityEngine.Random.Range(1f,1f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(25.0f,35.0f);
		rangeAttackReloadTime=0.5f;
		rangeAttackDistance=2.0f;
		areaOfEffect=0.25f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=0.3f;
		type1Resistance=0.0f;
		type2Resistance=0.0f;
		moveingSpeed=UnityEngine.Random.Range(1.5f,1.75f);
		weight=35;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=25;
		livesTaken=2;
		killedKaAmount=45;
		clickedOutput="Airsting|350|60|None|2";
		otherParameters=string.Empty;
		break;
	case 6:
		baseHealth=1450.0f;
		meleeDamageAmount=UnityEngine.Random.Range(1f,1f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(175.0f,225.0f);
		rangeAttackReloadTime=3.0f;
		rangeAttackDistance=2.0f;
		areaOfEffect=0.5f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.5f;
		moveingSpeed=UnityEngine.Random.Range(0.5f,0.55f);
		weight=100;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=70;
		livesTaken=3;
		killedKaAmount=100;
		clickedOutput="Firewind|1450|67|Nitrus 50|3";
		otherParameters=string.Empty;
		break;
	case 7:
		baseHealth=45.0f;
		meleeDamageAmount=UnityEngine.Random.Range(1f,1f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(1f,1f);
		rangeAttackReloadTime=1.0f;
		rangeAttackDistance=1.0f;
		areaOfEffect=1.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.0f;
		moveingSpeed=UnityEngine.Random.Range(3.0f,3.5f);
		weight=10;
		decideToAttackProbability=0;
		attackStopAndMoveonProbability=0;
		livesTaken=1;
		killedKaAmount=3;
		clickedOutput="Zzipper|45|0|None|1";
		otherParameters=string.Empty;
		break;
	case 8:
		baseHealth=650.0f;
		meleeDamageAmount=UnityEngine.Random.Range(1f,1f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(60.0f,100.0f);
		rangeAttackReloadTime=2.5f;
		rangeAttackDistance=2.0f;
		areaOfEffect=1.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=0.5f;
		type1Resistance=0.35f;
		type2Resistance=0.0f;
		moveingSpeed=UnityEngine.Random.Range(0.6f,0.65f);
		weight=35;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=25;
		livesTaken=2;
		killedKaAmount=45;
		clickedOutput="Goldtail|1050|24|Armor 35|2";
		otherParameters=string.Empty;
		break;
	case 9:
		baseHealth=850.0f;
		meleeDamageAmount=UnityEngine.Random.Range(30.0f,40.0f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(70.0f,90.0f);
		rangeAttackReloadTime=2.0f;
		rangeAttackDistance=3.0f;
		areaOfEffect=1.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.25f;
		type2Resistance=0.0f;
		moveingSpeed=UnityEngine.Random.Range(0.375f,0.38f);
		weight=35;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=50;
		livesTaken=3;
		killedKaAmount=85;
		clickedOutput="Rockfury|850|75|Armor 25|3";
		otherParameters=string.Empty;
		break;
	case 10:
		baseHealth=800.0f;
		meleeDamageAmount=UnityEngine.Random.Range(50.0f,80.0f);
		meleeSightRange=1.5f;
		meleeAttackReloadTime=2.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(1f,1f);
		rangeAttackReloadTime=1.0f;
		rangeAttackDistance=1.0f;
		areaOfEffect=1.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.5f;
		moveingSpeed=UnityEngine.Random.Range(0.35f,0.5f);
		weight=33;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=20;
		livesTaken=4;
		killedKaAmount=115;
		clickedOutput="Clawcall|800|40|Nitrus 50|4";
		// A single fixed value with no separators, unlike the rolled multi-field strings of later
		// cases.
		otherParameters="30.0";
		break;
	case 11:
		baseHealth=1000.0f;
		meleeDamageAmount=UnityEngine.Random.Range(1f,1f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(1f,1f);
		rangeAttackReloadTime=1.0f;
		rangeAttackDistance=2.5f;
		areaOfEffect=1.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.5f;
		type2Resistance=0.5f;
		moveingSpeed=UnityEngine.Random.Range(0.35f,0.5f);
		weight=45;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=20;
		livesTaken=4;
		killedKaAmount=75;
		clickedOutput="Goldfin|1000|37.5|All 50|4";
		// The rolled value is formatted in the invariant culture, so it keeps its decimal point in
		// this comma-separated string.
		otherParameters=string.Concat("5.0,15.0|",UnityEngine.Random.Range(125.0f,175.0f).ToString(CultureInfo.InvariantCulture),",1.0,4.0|0.5,3.0,1,6.0");
		break;
	case 12:
		baseHealth=10000.0f;
		meleeDamageAmount=UnityEngine.Random.Range(40.0f,60.0f);
		meleeSightRange=1.25f;
		meleeAttackReloadTime=1.5f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(30.0f,50.0f);
		rangeAttackReloadTime=2.5f;
		rangeAttackDistance=5.0f;
		areaOfEffect=5.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.5f;
		type2Resistance=0.5f;
		moveingSpeed=UnityEngine.Random.Range(0.75f,0.85f);
		weight=33;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=20;
		livesTaken=10;
		killedKaAmount=500;
		clickedOutput="DEMIRAGE|5000|84|All 50|10";
		// Two rolled values, one within 180–220 and one within 280–320, are spliced between fixed
		// fields. Each roll is formatted with the invariant culture so its decimal point does not
		// clash with the commas.
		otherParameters=string.Concat("0.01|",UnityEngine.Random.Range(180.0f,220.0f).ToString(CultureInfo.InvariantCulture),",2|",
			UnityEngine.Random.Range(280.0f,320.0f).ToString(CultureInfo.InvariantCulture),",3|500,5.5,4|10|6.0,15");
		break;
	case 13:
		baseHealth=1750.0f;
		meleeDamageAmount=UnityEngine.Random.Range(30.0f,50.0f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=2.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(750.0f,1000.0f);
		rangeAttackReloadTime=1.0f;
		rangeAttackDistance=1.5f;
		areaOfEffect=1.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.0f;
		moveingSpeed=UnityEngine.Random.Range(0.6f,0.7f);
		weight=100;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=0;
		livesTaken=1;
		killedKaAmount=125;
		clickedOutput="Darkstrike|1750|1125|None|1";
		otherParameters=string.Empty;
		break;
	case 14:
		baseHealth=1500.0f;
		meleeDamageAmount=UnityEngine.Random.Range(40.0f,60.0f);
		meleeSightRange=1.5f;
		meleeAttackReloadTime=1.5f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(130.0f,250.0f);
		rangeAttackReloadTime=2.5f;
		rangeAttackDistance=3.0f;
		areaOfEffect=5.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.5f;
		type2Resistance=0.0f;
		moveingSpeed=UnityEngine.Random.Range(0.6f,0.85f);
		weight=50;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=20;
		livesTaken=5;
		killedKaAmount=150;
		clickedOutput="Boomhide|1500|95|Armor 50|5";
		// Concatenating string.Empty first has no effect, so the string begins with the first
		// rolled number, within 130 to 170.
		otherParameters=string.Concat(string.Empty,UnityEngine.Random.Range(130.0f,170.0f).ToString(CultureInfo.InvariantCulture),",3|",
			UnityEngine.Random.Range(270.0f,330.0f).ToString(CultureInfo.InvariantCulture),",5|600,2.5");
		break;	
	case 15:
		baseHealth=3000.0f;
		meleeDamageAmount=UnityEngine.Random.Range(40.0f,60.0f);
		meleeSightRange=1.5f;
		meleeAttackReloadTime=1.5f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(30.0f,50.0f);
		rangeAttackReloadTime=2.5f;
		rangeAttackDistance=3.0f;
		areaOfEffect=5.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.5f;
		moveingSpeed=UnityEngine.Random.Range(0.75f,0.85f);
		weight=33;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=10;
		livesTaken=5;
		killedKaAmount=250;
		clickedOutput="Sickleside|3000|155|Nitrus 50|5";
		// Here the separators carry a space after the pipe, unlike case 11, so the fields after a
		// split start with a space.
		otherParameters=string.Concat(string.Empty,UnityEngine.Random.Range(80.0f,120.0f).ToString(CultureInfo.InvariantCulture),",1.0,1.0| 100,5.0,10.0,1.0| ",
			UnityEngine.Random.Range(80.0f,120.0f).ToString(CultureInfo.InvariantCulture),",1| ",
			UnityEngine.Random.Range(275.0f,325.0f).ToString(CultureInfo.InvariantCulture),",5");
		break;
	case 16:
		baseHealth=2500.0f;
		meleeDamageAmount=UnityEngine.Random.Range(40.0f,60.0f);
		meleeSightRange=1.5f;
		meleeAttackReloadTime=1.5f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(40.0f,60.0f);
		rangeAttackReloadTime=2.5f;
		rangeAttackDistance=3.0f;
		areaOfEffect=5.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.5f;
		type2Resistance=0.0f;
		moveingSpeed=UnityEngine.Random.Range(1.0f,1.25f);
		weight=55;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=10;
		livesTaken=7;
		killedKaAmount=300;
		clickedOutput="Rraksis|2500|181.25|Armor 50|7";
		// Starts with a fixed field, then three rolled values, each followed by fixed fields in
		// its own group.
		otherParameters=string.Concat("0.07| ",UnityEngine.Random.Range(75.0f,125.0f).ToString(CultureInfo.InvariantCulture),",2.0,1.0| 0.9,5.0,10.0,1.0| ",
			UnityEngine.Random.Range(90.0f,110.0f).ToString(CultureInfo.InvariantCulture),",2.0| ",
			UnityEngine.Random.Range(225.0f,275.0f).ToString(CultureInfo.InvariantCulture),",4.0");
		break;
		
	case 17:
		baseHealth=4500.0f;
		meleeDamageAmount=UnityEngine.Random.Range(40.0f,60.0f);
		meleeSightRange=1.5f;
		meleeAttackReloadTime=1.5f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(30.0f,50.0f);
		rangeAttackReloadTime=2.5f;
		rangeAttackDistance=3.0f;
		areaOfEffect=5.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.35f;
		type2Resistance=0.35f;
		// Speed is fixed rather than rolled, so every creep of this ID moves at the same speed.
		moveingSpeed=0.56f;
		weight=55;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=0;
		livesTaken=10;
		killedKaAmount=350;
		clickedOutput="Bloodspine|4500|150|All 35|10";
		otherParameters=string.Concat(string.Empty,UnityEngine.Random.Range(55.0f,95.0f).ToString(CultureInfo.InvariantCulture),
			",2.0| ",UnityEngine.Random.Range(125.0f,175.0f).ToString(CultureInfo.InvariantCulture),
			",2.0| ",UnityEngine.Random.Range(550.0f,650.0f).ToString(CultureInfo.InvariantCulture),",4.0 | 8.0,25.0 | ",
			UnityEngine.Random.Range(125.0f,175.0f).ToString(CultureInfo.InvariantCulture),",3.0| ",
			UnityEngine.Random.Range(75.0f,125.0f).ToString(CultureInfo.InvariantCulture),",1.5,2.0,0.3,12.0");
		break;
	case 18:
		baseHealth=1750.0f;
		meleeDamageAmount=UnityEngine.Random.Range(1f,1f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(1f,1f);
		rangeAttackReloadTime=1.0f;
		rangeAttackDistance=1.0f;
		areaOfEffect=1.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.0f;
		moveingSpeed=UnityEngine.Random.Range(0.5f,0.65f);
		weight=15;
		decideToAttackProbability=0;
		attackStopAndMoveonProbability=0;
		livesTaken=2;
		killedKaAmount=50;
		clickedOutput="Megatramp|1750|0|None|2";
		otherParameters=string.Empty;
		break;
	
	case 19:
		baseHealth=600.0f;
		meleeDamageAmount=UnityEngine.Random.Range(30.0f,60.0f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=2.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=1.0f;
		rangeAttackReloadTime=1.0f;
		rangeAttackDistance=1.5f;
		areaOfEffect=1.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.0f;
		// Fixed speed, while melee damage is still rolled within 30 to 60.
		moveingSpeed=0.75f;
		weight=10;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=0;
		livesTaken=1;
		killedKaAmount=10;
		clickedOutput="Heavyclaw|300|10|None|1";
		otherParameters=string.Empty;
		break;
	case 20:
		baseHealth=1250.0f;
		meleeDamageAmount=UnityEngine.Random.Range(1f,1f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(1f,1f);
		rangeAttackReloadTime=1.0f;
		rangeAttackDistance=1.0f;
		areaOfEffect=1.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.5f;
		moveingSpeed=1.05f;
		weight=15;
		decideToAttackProbability=0;
		attackStopAndMoveonProbability=0;
		livesTaken=1;
		killedKaAmount=35;
		clickedOutput="Buckwild|575|0|Nitrus 50|1";
		otherParameters=string.Empty;
		break;
	case 21:
		baseHealth=1750.0f;
		meleeDamageAmount=UnityEngine.Random.Range(15.0f,35.0f);
		meleeSightRange=0.5f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(15.0f,30.0f);
		rangeAttackReloadTime=2.0f;
		rangeAttackDistance=2.0f;
		areaOfEffect=0.5f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.0f;
		moveingSpeed=UnityEngine.Random.Range(0.85f,0.9f);
		weight=55;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=25;
		livesTaken=3;
		killedKaAmount=125;
		clickedOutput="Underthump|600|112.5|None|3";
		// The last group is a single rolled value within 5 to 15 and has no fixed fields after it.
		otherParameters=string.Concat(string.Empty,UnityEngine.Random.Range(165.0f,285.0f).ToString(CultureInfo.InvariantCulture),",3.0,3.0|",
			UnityEngine.Random.Range(55.0f,95.0f).ToString(CultureInfo.InvariantCulture),",1.0,2.0|",
			UnityEngine.Random.Range(5.0f,15.0f).ToString(CultureInfo.InvariantCulture));
		break;
	case 22:
		baseHealth=3000.0f;
		meleeDamageAmount=UnityEngine.Random.Range(40.0f,60.0f);
		meleeSightRange=1.5f;
		meleeAttackReloadTime=1.5f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(30.0f,50.0f);
		rangeAttackReloadTime=2.5f;
		rangeAttackDistance=3.0f;
		areaOfEffect=5.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.5f;
		moveingSpeed=0.2f;
		weight=33;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=10;
		livesTaken=5;
		killedKaAmount=85;
		clickedOutput="Lavaslime|3000|62.5|Nitrus 50|5";
		// Three rolled values with ranges 80–120, 20–30 and 75–100, each followed by fixed comma
		// fields.
		otherParameters=string.Concat(string.Empty,UnityEngine.Random.Range(80.0f,120.0f).ToString(CultureInfo.InvariantCulture),
			",10.0,15.0|",UnityEngine.Random.Range(20.0f,30.0f).ToString(CultureInfo.InvariantCulture),",1| ",
			UnityEngine.Random.Range(75.0f,100.0f).ToString(CultureInfo.InvariantCulture),",3");
		break;
	case 23:
		baseHealth=7500.0f;
		meleeDamageAmount=UnityEngine.Random.Range(40.0f,60.0f);
		meleeSightRange=1.0f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(30.0f,50.0f);
		rangeAttackReloadTime=2.5f;
		rangeAttackDistance=2.0f;
		areaOfEffect=5.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.0f;
		type2Resistance=0.5f;
		moveingSpeed=0.6f;
		weight=55;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=25;
		livesTaken=5;
		killedKaAmount=300;
		clickedOutput="Whipslash|3000|193.3|Nitrus 50|5";
		// Five rolled groups, each a rolled value followed by one fixed field.
		otherParameters=string.Concat(string.Empty,UnityEngine.Random.Range(40.0f,60.0f).ToString(CultureInfo.InvariantCulture),",1| ",
			UnityEngine.Random.Range(80.0f,120.0f).ToString(CultureInfo.InvariantCulture),
			",2| ",UnityEngine.Random.Range(225.0f,275.0f).ToString(CultureInfo.InvariantCulture),",3| ",
			UnityEngine.Random.Range(80.0f,120.0f).ToString(CultureInfo.InvariantCulture),",2| ",
			UnityEngine.Random.Range(275.0f,325.0f).ToString(CultureInfo.InvariantCulture),",4");
		break;
	case 24:
		baseHealth=10000.0f;
		meleeDamageAmount=UnityEngine.Random.Range(1f,1f);
		meleeSightRange=1.5f;
		meleeAttackReloadTime=1.0f;
		meleeNumberOfUnitsHit=1;
		rangeDamageAmount=UnityEngine.Random.Range(1f,1f);
		rangeAttackReloadTime=1.0f;
		rangeAttackDistance=2.5f;
		areaOfEffect=1.0f;
		numberOfRangeAttacks=1;
		rangeAttackDuration=1.0f;
		type1Resistance=0.25f;
		type2Resistance=0.75f;
		moveingSpeed=0.7f;
		weight=99;
		decideToAttackProbability=100;
		attackStopAndMoveonProbability=50;
		livesTaken=10;
		killedKaAmount=500;
		clickedOutput="Godflame|5000|299|All 50|10";
		// Begins directly with a rolled value, so the first character is a digit.
		otherParameters=string.Concat(UnityEngine.Random.Range(250.0f,350.0f).ToString(CultureInfo.InvariantCulture),",1.0,10.0,3.0|",
			UnityEngine.Random.Range(50.0f,60.0f).ToString(CultureInfo.InvariantCulture),",1.0,3.0|",UnityEngine.Random.Range(160.0f,260.0f).ToString(CultureInfo.InvariantCulture),
			",6.0,20.0|",UnityEngine.Random.Range(125.0f,175.0f).ToString(CultureInfo.InvariantCulture),",3.0");
		break;
	// Any ID outside 0..24 lands here. GetCreepPrefabByID, by contrast, throws for such IDs.
	default:
		baseHealth=50.0f;
		meleeDamageAmount=UnityEngine.Random.Range(2f,6f);
		meleeSightRange=1.5f;
		rangeAttackDistance=10f;
		rangeDamageAmount=50.0f;
		areaOfEffect=10.0f;
		moveingSpeed=5.0f;
		type1Resistance=0.0f;
		type2Resistance=0.0f;
		weight=10;
		decideToAttackProbability=80;
		attackStopAndMoveonProbability=50;
		meleeAttackReloadTime=0.5f;
		rangeAttackReloadTime=0.5f;
		meleeNumberOfUnitsHit=1;
		// Only this branch sets numberOfRangeAttacks to anything other than 1.
		numberOfRangeAttacks=3;
		rangeAttackDuration=0.5f;
		livesTaken=1;
		killedKaAmount=100;
		clickedOutput="M|2-6,L|1";
		otherParameters=string.Empty;
		otherParameters=string.Empty;
		break;
	}
	
		// Each value becomes value × (1 + factor). With a factor of 0.5, 300 health becomes 300 +
		// 150 = 450, and a rolled melee damage of 20 becomes 30. A factor of 0 leaves values
		// unchanged, and a negative factor lowers them. Only health and the two damage outputs are
		// scaled; speed, resistances and rewards are not.
		baseHealth=baseHealth+(baseHealth*GameManager2D.current.GameDifficultyFactor);
		// The damage is scaled after it was rolled, so the final range is also widened: 10–30 at a
		// factor of 0.5 becomes 15–45.
		meleeDamageAmount=meleeDamageAmount+(meleeDamageAmount*GameManager2D.current.GameDifficultyFactor);
		rangeDamageAmount=rangeDamageAmount+(rangeDamageAmount*GameManager2D.current.GameDifficultyFactor);
	}
	
	
	
	/// <summary>
	/// Returns a fixed label for the ID, built as a name, a pipe, then a number or NIL. The text is
	/// independent of LoadBehavior and does not change with difficulty.
	/// </summary>
	public string GetCreepName_And_TotalDamage(int creepPrefabID){
		// Every branch below overwrites this, so the empty initial value is never returned.
		string tempStr=string.Empty;
		switch(creepPrefabID){
		case 0:
			tempStr="HOLLOWTALON |10";
			break;
		case 1:
			tempStr="VILESNOUT |11.25";
			break;
		case 2:
			tempStr="RAGEFIST |37.5 ";
			break;
		case 3:
			tempStr="TRAMPLER |NIL";
			break;
		case 4:
			tempStr="HORNFURR |60";
			break;
		case 5:
			tempStr="AIRSTING |60";
			break;
		case 6:
			tempStr="FIREWIND |66.67";
			break;
		case 7:
			tempStr="ZZIPPER |NIL";
			break;
		case 8:
			tempStr="GOLDTAIL |32";
			break;
		case 9:
			tempStr="ROCKFURY |75";
			break;
		case 10:
			tempStr="CLAWCALLER |40";
			break;
		case 11:
			tempStr="GOLDFIN |37.5";
			break;
		case 12:
			tempStr="DEMIRAGE |231.25";
			break;
		case 13:
			// Some entries hold a sum written as text, not a single number.
			tempStr="DARKSTRIKE |20+825";
			break;
		case 14:
			tempStr="BOOMHIDE |90+300";
			break;
		case 15:
			tempStr="SICKLESIDE |230";
			break;
		case 16:
			tempStr="RRAKSIS |337.5";
			break;
		case 17:
			tempStr="BLOODPINE |170";
			break;
		case 18:
			tempStr="MEGATRAMP |NIL";
			break;
		case 19:
			tempStr="HEAVYCLAW |40";
			break;
		case 20:
			tempStr="BUCKWILD |NIL";
			break;
		case 21:
			tempStr="UNDERTHUMP |112.5";
			break;
		case 22:
			tempStr="LAVASLIME |62.5";
			break;
		case 23:
			tempStr="WHIPSLASH |308.33";
			break;
		case 24:
			tempStr="GODFLAME |149";
			break;
		// Unknown IDs get the label of ID 0, so the method never returns an empty string.
		default:
			tempStr="HOLLOWTALON |10";
			break;
		}
		// Returned as-is for the caller to split on the pipe.
		return tempStr;
	}
}

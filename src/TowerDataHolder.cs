/*
 * Holds balance numbers for player towers, the units they spawn, control-tower consumables, enemy
 * towers and special units, all as public fields with no logic. Tables that change per step mostly
 * hold six or three entries. The tower health tables hold blocks of eleven: sixty-six entries for
 * cannon, rocket, nitro, factory and fortress, and thirty-three for control. The cost tables hold
 * nine or two such blocks, or a single block for cost_CONTROL. In the code shown, only
 * TowerDemoAndArea reads these values; it builds its own instance in Awake and takes index 0 of
 * the cannon, rocket and nitro range tables.
 */
using UnityEngine;

/// <summary>
/// A plain class, not a MonoBehaviour, so it is created with new. Field initializers allocate fresh
/// arrays for every instance, so changing one instance's tables leaves other instances untouched.
/// Reading past a table's length, such as index 6 of a six-entry table, throws
/// IndexOutOfRangeException.
/// </summary>
public class TowerDataHolder {

	// DESPRE DISTRUGERI

	//------CANNON


	public float[] CANNON_health = new float[] { 750f, 900f, 1200f, 1350f, 1500f, 1650f, 1750f, 1850f, 2000f, 2100f, 2200f, 750f, 900f, 1200f, 1350f, 1500f, 1650f, 1750f, 1850f, 2000f, 2100f, 2200f, 750f, 900f, 1200f, 1350f, 1500f, 1650f, 1750f, 1850f, 2000f, 2100f, 2200f, 750f, 903f, 1203f, 1353f, 1503f, 1653f, 1753f, 1853f, 2003f, 2103f, 2203f,
				    750f, 900f, 1200f, 1350f, 1500f, 1650f, 1750f, 1850f, 2000f, 2100f, 2200f, 750f, 900f, 1200f, 1350f, 1500f, 1650f, 1750f, 1850f, 2000f, 2100f, 2200f
	}; //TOWER_TOTAL_HEALTH

	/// <summary>
	/// Damage over reload climbs from 15/0.75 = 20 at index 0 to 17/0.5 = 34 at index 5. At index 3
	/// the shorter reload makes up for damage dropping from 21 to 13, giving 13/0.5 = 26.
	/// </summary>
	public float[] CANNON_reload = new float[6] { 0.75f, 0.75f, 0.75f, 0.5f, 0.5f, 0.5f }; //bullet speed

	public float[] CANNON_damage = new float[6] { 15, 18, 21, 13, 15, 17 }; //TOWER_DAMAGE

	/// <summary>
	/// TowerDemoAndArea uses index 0 as a uniform local scale, so 3 sets the area sprite's scale to
	/// (3,3,3).
	/// </summary>
	public float[] CANNON_towerRange = new float[6] { 3, 3.25f, 3.5f, 3.75f, 4f, 4.5f }; //TOWER_ACTION_RANGE
	
	// LASER

	public float[] CANNON_LASER_reload = new float[3]{ 6, 5.5f,5}; //bullet speed

	/// <summary>
	/// The laser tables hold three entries each, valid indexes 0 to 2; damage over reload runs
	/// 250/6 ≈ 41.7, 350/5.5 ≈ 63.6 and 450/5 = 90.
	/// </summary>
	public float[] CANNON_LASER_damage = new float[3]{ 250,350,450}; //TOWER_DAMAGE
	
	public float[] CANNON_LASER_towerRange = new float[3]{4.5f,5.5f,6.5f}; //TOWER_ACTION_RANGE

	//------ROCKET

	public float[] ROCKET_health = new float[] { 825f, 990f, 1210f, 1430f, 1650f, 1870f, 1950f, 2100f, 2200f, 2350f, 2500f, 825, 990, 1210, 1430, 1650, 1870, 1950, 2100, 2200, 2350, 2500,
				      825, 990, 1210, 1430, 1650, 1870, 1950, 2100, 2200, 2350, 2500, 825, 990, 1210, 1430, 1650, 1870, 1950, 2100, 2200, 2350, 2500,
				      825, 990, 1210, 1430, 1650, 1870, 1950, 2100, 2200, 2350, 2500, 825, 990, 1210, 1430, 1650, 1870, 1950, 2100, 2200, 2350, 2500
	};

	/// <summary>
	/// Damage over reload is 45/1.5 = 30 at index 0 and 116/2 = 58 at index 5.
	/// </summary>
	public float[] ROCKET_reload = new float[6] { 1.5f, 1.5f, 1.5f, 2f, 2f, 2f };

	public float[] ROCKET_damage = new float[6] { 45, 54, 63, 92, 104, 116 };

	/// <summary>
	/// Steps from 0.75 to 1.25 at index 3, where reload also rises to 2 and damage jumps from 63 to
	/// 92.
	/// </summary>
	public float[] ROCKET_splashRadious = new float[6] { 0.75f, 0.75f, 0.75f, 1.25f, 1.25f, 1.25f };

	public float[] ROCKET_towerRange = new float[6] { 6, 6.25f, 6.5f, 6.75f, 7, 7.5f };

	/// <summary>
	/// TowerDemoAndArea scales the threshold sprite by index 0, giving (2,2,2) inside the rocket
	/// area of (6,6,6). Every entry here is below the matching ROCKET_towerRange value.
	/// </summary>
	public float[] ROCKET_towerRangeMin = new float[6] { 2, 2, 2, 2, 2, 2 };//min value scale at which the tower SpriteMask view the creeps



	public float[] ROCKET_rocketSpeed = new float[6] { 7, 7.5f, 8, 8.5f, 9, 10 };
	
	//----HUNTER SEEKER
	
	public float[] ROCKET_HS_reload = new float[3]{16,14,12};
	
	/// <summary>
	/// The hunter seeker tables hold three entries. Reload falls while damage rises, so damage over
	/// reload goes 200/16 = 12.5, 250/14 ≈ 17.9 and 300/12 = 25.
	/// </summary>
	public float[] ROCKET_HS_damage = new float[3]{200,250,300};
	
	public float[] ROCKET_HS_splashRadious = new float[3]{1,1.25f,1.5f};

	public float[] ROCKET_HS_speed = new float[3]{8,9,10};

	//------NITRO

	public float[] NITRO_health = new float[]  { 936f, 1125f, 1375f, 1625f, 1875f, 2125f, 2250f, 2350f, 2500f, 2700f, 2900f, 936f, 1125f, 1375f, 1625f, 1875f, 2125f, 2250f, 2350f, 2500f, 2700f, 2900f,
				     936f, 1125f, 1375f, 1625f, 1875f, 2125f, 2250f, 2350f, 2500f, 2700f, 2900f, 936f, 1125f, 1375f, 1625f, 1875f, 2125f, 2250f, 2350f, 2500f, 2700f, 2900f,
				     936f, 1125f, 1375f, 1625f, 1875f, 2125f, 2250f, 2350f, 2500f, 2700f, 2900f, 936f, 1125f, 1375f, 1625f, 1875f, 2125f, 2250f, 2350f, 2500f, 2700f, 2900f
	};
	
	public float[] NITRO_reload = new float[6] { 3, 3f, 3, 4f, 4f, 4f};
	
	/// <summary>
	/// Damage over NITRO_reload is 100/3 ≈ 33.3 at index 0, 200/4 = 50 at index 3 and 260/4 = 65 at
	/// index 5.
	/// </summary>
	public float[] NITRO_damage = new float[6] { 100f, 120, 140, 200, 230, 260f};
	
	public float[] NITRO_splashArea = new float[6] { 2, 2f, 2, 2.3f, 2.4f, 2.5f };

	public float[] NITRO_movingSpeed = new float[6] { 2.1f, 2.1f, 2.3f, 2.3f, 2.5f, 2.7f };

	public float[] NITRO_towerRange = new float[6] { 4.5f, 4.75f, 5, 5.25f, 5.5f, 6};

	/// <summary>
	/// TowerDemoAndArea uses index 0 (2.5) to scale the threshold sprite inside the 4.5 nitro area.
	/// All six entries stay below the matching NITRO_towerRange value.
	/// </summary>
	public float[] NITRO_towerRangeMin = new float[6] { 2.5f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f };//min value scale at which the tower SpriteMask view the creeps

	
	//----NITRO FIELD
	
	public float[] NITRO_FIELD_reload = new float[3]{5,11,11};
	
	/// <summary>
	/// The nitro field tables hold three entries each, valid indexes 0 to 2.
	/// </summary>
	public float[] NITRO_FIELD_duration = new float[3]{3,4,5};//iceduration
	
	public float[] NITRO_FIELD_rangeFreeze = new float[3]{3,3,3};

	public float[] NITRO_FIELD_speedReductionFactor = new float[3]{0.75f,0.85f,0.95f};
	
	public float[] NITRO_FIELD_damageOverNitro = new float[3]{45,60,75};


	//------FACTORY

	public float[] FACTORY_health = new float[] { 1013f, 1215f, 1485f, 1755f, 2025f, 2295f, 2250f, 2350f, 2500f, 2700f, 2900f, 1013f, 1215f, 1485f, 1755f, 2025f, 2295f, 2250f, 2350f, 2500f, 2700f, 2900f,
					      1013f, 1215f, 1485f, 1755f, 2025f, 2295f, 2250f, 2350f, 2500f, 2700f, 2900f, 1013f, 1215f, 1485f, 1755f, 2025f, 2295f, 2250f, 2350f, 2500f, 2700f, 2900f,
					      1013f, 1215f, 1485f, 1755f, 2025f, 2295f, 2250f, 2350f, 2500f, 2700f, 2900f, 1013f, 1215f, 1485f, 1755f, 2025f, 2295f, 2250f, 2350f, 2500f, 2700f, 2900f
	};
	
	/// <summary>
	/// Holds the same six values as FORTRESS_swammerRepsawn, but each is a separate array, so
	/// tuning one leaves the other as it is.
	/// </summary>
	public float[] FACTORY_scoutRepsawn = new float[6]{10, 9.5f, 9,8.5f,8,7};

	public float[] FACTORY_guardRangeRadius = new float[6]{ 3, 3.1f, 3.2f, 3.3f, 3.4f, 3.5f};//for agro will modify the position of the guard trigger, like that i can modify the range of the guard too

	public float[] FACTORY_sniperRespawn = new float[3]{20,17.5f,15};

	//--Scout
	
	public float[] SCOUT_movingSpeed = new float[6]{ 1.25f, 1.25f, 1.25f, 1.5f, 1.5f, 1.75f };
	
	public float[] SCOUT_healthBase = new float[6]{ 200, 225.5f, 250, 400, 450, 500 };
	
	public int[] SCOUT_maximumBearableCreepWeight = new int[6]{ 20, 20, 20, 30, 30, 50 }; // units he will engage at the same time
	
	public float[] SCOUT_shortRangeDamageAmount = new float[6]{ 20, 24f, 28, 30, 36, 36 };
	
	public float[] SCOUT_shortRangeAttackDistance = new float[6]{ 1.25f, 1.25f, 1.25f, 1.5f, 1.5f, 1.75f };
	
	public float[] SCOUT_shortRangeAreaOfEffect = new float[6]{ 0.25f, 0.25f, 0.25f, 0.5f, 0.5f, 0.75f };
	
	public float[] SCOUT_shortRangeAttackDuration = new float[6]{ 0.25f, 0.25f, 0.25f, 0.25f, 0.25f, 0.25f };
	
	/// <summary>
	/// Short-range damage over reload is 20/1 = 20 at index 0, 30/0.75 = 40 at index 3 and 36/0.5 =
	/// 72 at index 5.
	/// </summary>
	public float[] SCOUT_shortRangeAttackReloadTime = new float[6]{ 1, 1, 1, 0.75f, 0.75f,0.5f };
	
	
	//--Sniper
	
	public float[] SNIPER_guardRangeRadious = new float[3]{ 2.5f,2.7f,3 };

	public float[] SNIPER_movingSpeed = new float[3]{ 1, 1.15f, 1.25f };
	
	public float[] SNIPER_healthBase = new float[3]{ 600, 700, 800 };
	
	public int[] SNIPER_maximumBearableCreepWeight = new int[3]{ 40,40,40 };

	public float[] SNIPER_shortRangeAttackDistance = new float[3] { 2.5f, 2.7f, 2.9f };

	public float[] SNIPER_longRangeDamageAmount = new float[3] { 200f, 250f, 300f };
	
	/// <summary>
	/// Each long-range distance exceeds the short-range one at the same index, by 0.5, 0.55 and
	/// 0.6.
	/// </summary>
	public float[] SNIPER_longRangeAttackDistance = new float[3] { 3, 3.25f, 3.5f };

	/// <summary>
	/// Long-range damage over reload runs 200/4 = 50, 250/3.75 ≈ 66.7 and 300/3.5 ≈ 85.7.
	/// </summary>
	public float[] SNIPER_longRangeAttackReloadTime = new float[3] { 4f, 3.75f, 3.5f };


	//------FORTRESS

	public float[] FORTRESS_health = new float[] { 1013f, 1215f, 1485f, 1755f, 2025f, 2295f, 2250f, 2350f, 2500f, 2700f, 2900f, 1013f, 1215f, 1485f, 1755f, 2025f, 2295f, 2250f, 2350f, 2500f, 2700f, 2900f,
					       1013f, 1215f, 1485f, 1755f, 2025f, 2295f, 2250f, 2350f, 2500f, 2700f, 2900f, 1013f, 1215f, 1485f, 1755f, 2025f, 2295f, 2250f, 2350f, 2500f, 2700f, 2900f,
					       1013f, 1215f, 1485f, 1755f, 2025f, 2295f, 2250f, 2350f, 2500f, 2700f, 2900f, 1013f, 1215f, 1485f, 1755f, 2025f, 2295f, 2250f, 2350f, 2500f, 2700f, 2900f

	};

	/// <summary>
	/// The fortress health, swammer respawn and guard radius tables hold the same numbers as their
	/// factory counterparts.
	/// </summary>
	public float[] FORTRESS_swammerRepsawn = new float[6]{10, 9.5f, 9,8.5f,8,7};

	public float[] FORTRESS_guardRangeRadius = new float[6]{ 3, 3.1f, 3.2f, 3.3f, 3.4f, 3.5f};//for agro will modify the position of the guard trigger, like that i can modify the range of the guard too

	public float[] FORTRESS_shipRespawn = new float[3]{30,25,20};

	//--SWAMMER
	
	public float[] SWAMMER_movingSpeed = new float[6]{ 2, 2, 2, 2.5f, 2.5f, 3 };
	
	public float[] SWAMMER_healthBase = new float[6]{ 150f, 175f, 200f, 300f, 350f, 400f };
	
	public int[] SWAMMER_maximumBearableCreepWeight = new int[6]{ 20, 20, 20, 30, 30, 50 }; // units he will engage at the same time
	
	public float[] SWAMMER_shortRangeDamageAmount = new float[6]{ 16f, 20f, 24f, 24f, 30f, 30f };
	
	public float[] SWAMMER_shortRangeAttackDistance = new float[6]{ 1.5f, 1.5f, 1.5f, 1.6f, 1.6f, 1.75f };
	
	public float[] SWAMMER_shortRangeAreaOfEffect = new float[6]{ 0.5f, 0.5f, 0.5f, 0.75f, 0.75f, 1f };
	
	public float[] SWAMMER_shortRangeAttackDuration = new float[6]{ 1f, 1f, 1f, 1f, 1f, 1f };
	
	/// <summary>
	/// Short-range damage over reload is 16/2 = 8 at index 0, 24/1.5 = 16 at index 3 and 30/1 = 30
	/// at index 5.
	/// </summary>
	public float[] SWAMMER_shortRangeAttackReloadTime = new float[6]{ 2f, 2f, 2f, 1.5f, 1.5f,1f };
	
	
	//--SHIP
	
	public float[] SHIP_guardRangeRadious = new float[3]{ 1.75f,1.8f,2 };


	public float[] SHIP_movingSpeed = new float[3]{ 1, 1.15f, 1.25f };
	
	public float[] SHIP_healthBase = new float[3]{ 250f, 275f, 300f};
	
	public int[] SHIP_maximumBearableCreepWeight = new int[3]{ 40,40,40 };

	/// <summary>
	/// Equal value for value to SHIP_guardRangeRadious (1.75, 1.8, 2).
	/// </summary>
	public float[] SHIP_shortRangeAttackDistance = new float[3] { 1.75f, 1.8f, 2f };

	public float[] SHIP_shortRangeDamageAmount = new float[3] { 60f, 75f, 90f };
	
	public float[] SHIP_shortRangeAttackReloadTime = new float[3] { 2f, 1.5f, 1f };

	public float[] SHIP_longRangeDamageAmount = new float[3] { 160f, 220f, 280f };
	
	public float[] SHIP_longRangeAttackDistance = new float[3] { 3.75f, 4f, 4.25f };

	public float[] SHIP_longRangeAreaOfEffect = new float[3] { 1.25f, 1.35f, 1.45f };
	
	public float[] SHIP_longRangeAttackDuration = new float[3] { 1f, 1f, 1f };
	
	/// <summary>
	/// At index 0 the ship's long-range damage over reload is 160/10 = 16, against 60/2 = 30 at
	/// short range. At index 2 the two figures are 280/8 = 35 and 90/1 = 90.
	/// </summary>
	public float[] SHIP_longRangeAttackReloadTime = new float[3] { 10f, 9f, 8f };
	
	
	
	
	// DEFENSIVE TOWERS
	//----CONTROL
	
	public float[] CONTROL_health = new float[] { 1500, 1750f, 2000f, 2250f, 2500f, 3000f, 2250f, 2350f, 2500f, 2700f, 2900f, 1500, 1750f, 2000f, 2250f, 2500f, 3000f, 2250f, 2350f, 2500f, 2700f, 2900f, 1500f, 1750f, 2000f, 2250f, 2500f, 3000f, 2250f, 2350f, 2500f, 2700f, 2900f 
	};


	//Consumables

	public float[] CONTROL_nitrusRespawnTime = new float[3]{8,7,6};//5,6.5,7.5,8.5,10 chances to respawn this //non previous ofensive towers specificity

	/// <summary>
	/// A single value rather than a table: 3, against 8, 7 and 6 in CONTROL_nitrusRespawnTime.
	/// </summary>
	public float NitrusRespawnTime_ForFirstTime = 3;

	public float[] CONTROL_nitrusOnScreen = new float[3]{3,3,3};//non previous ofensive towers specificity

	public float[] CONTROL_goldRespawnTime = new float[3]{2.5f,2,1.5f};//starting 2 seconds ofter the user start the game



	//Specific Towers

	//---------------------CATEGORIA 1:Heal towers----------------------------
	
	//1:"Deep freeze"
	//2:"Ice lake"
	//3:"Cooling field"
	
	public float[] HealingReloadTime = new float[3]{40,42.5f,45};
	
	public float[] HealingAvailableDuration = new float[3]{5,6.5f,8};
	
	public float[] HealingRadious = new float[3]{2,3,4};
	
	/// <summary>
	/// Nitrus cost falls 5, 4, 3 while HealingReloadTime rises 40, 42.5, 45 and
	/// HealingAvailableDuration rises 5, 6.5, 8.
	/// </summary>
	public int[] HealingNitrusCost = new int[3]{5,4,3};

	
	//---------------------CATEGORIA 2:Damage towers----------------------------
	
	//Impact drive
	public float[] IimpactDriveReloadTime = new float[3]{80,85,90};
	
	public float[] NITRUS_IMPACT_availableDuration = new float[3]{6,8,10};
	
	public float[] NITRUS_IMPACT_damageOnHit = new float[3]{100,150,200};
	
	/// <summary>
	/// Multiplied by NITRUS_IMPACT_availableDuration at the same index, this gives 15×6 = 90, 27×8
	/// = 216 and 30×10 = 300, separate from damageOnHit.
	/// </summary>
	public float[] NITRUS_IMPACT_damagingOver = new float[3]{15,27,30};//dps
	
	public int[] NITRUS_IMPACT_nitrusCost = new int[3]{9,8,7};
	
	public float[] NITRUS_IMPACT_radious = new float[3]{1.5f,1.75f,2};
	
	public float[] NITRUS_IMPACT_speed = new float[3]{0.5f,0.6f,0.7f};

	//Time Gate

	public float[] TimeGateReloadTime = new float[3]{75,80,85};

	public float[] NITRUS_TIME_GATE_onScreen = new float[3]{6,8,10};
	
	public float[] NITRUS_TIME_GATE_area = new float[3]{0.75f,1,1.5f};
	
	public float[] NITRUS_TIME_GATE_speed = new float[3]{0.75f,0.85f,1};
	
	/// <summary>
	/// Cost falls to 1 at index 2 while TimeGateReloadTime rises to 85.
	/// </summary>
	public int[] NITRUS_TIME_GATE_nitrusCost = new int[3]{3,2,1};
	
	
	
	
	/// <summary>
	/// Eleven entries, valid indexes 0 to 10, equal value for value to TowerUpgradingSpeed but held
	/// in a separate array.
	/// </summary>
	public float[] TowerBuildingSpeed = new float[11] {
		0.5f, 0.5f,0.75f,0.75f,1f,1f,1.5f,1.5f,1.75f,1.75f,2
	};
	
	public float[] TowerUpgradingSpeed = new float[11] {
		0.5f, 0.5f,0.75f,0.75f,1f,1f,1.5f,1.5f,1.75f,1.75f,2
	};
	
	/// <summary>
	/// Ninety-nine entries in nine blocks of eleven, each block falling through paired steps, as in
	/// 95, 95, 95, 88, 88, 83, 83, 78, 78, 74, 69. The eighth and ninth blocks repeat the fifth and
	/// sixth.
	/// </summary>
	public int[] cost_CANNON = new int[]{95, 95, 95, 88, 88, 83, 83, 78, 78, 74, 69, 124, 124, 124, 115, 115, 109, 109, 102, 102, 96, 90, 170, 170, 170, 157, 157, 149, 149, 140, 140, 132, 123, 245, 245, 245, 227, 227, 214, 214, 202, 202, 190, 178, 369, 369, 369, 341, 341, 323, 323, 304, 304, 286, 268, 552, 552, 552, 511, 511, 483, 483, 455, 455, 428, 400, 294, 294, 294, 272, 272, 257, 257, 243, 243, 228, 213, 369, 369, 369, 341, 341, 323, 323, 304, 304, 286, 268, 552, 552, 552, 511, 511, 483, 483, 455, 455, 428, 400};

	/// <summary>
	/// Uses the same nine-block layout as cost_CANNON; the first block runs from 105 down to 76.
	/// </summary>
	public int[] cost_ROCKET = new int[]{105, 105, 105, 97, 97, 91, 91, 86, 86, 81, 76, 136, 136, 136, 126, 126, 119, 119, 113, 113, 106, 99, 187, 187, 187, 173, 173, 164, 164, 154, 154, 145, 136, 270, 270, 270, 249, 249, 236, 236, 222, 222, 209, 195, 406, 406, 406, 375, 375, 355, 355, 335, 335, 315, 294, 607, 607, 607, 562, 562, 531, 531, 501, 501, 471, 440, 323, 323, 323, 299, 299, 283, 283, 267, 267, 251, 234, 406, 406, 406, 375, 375, 355, 355, 335, 335, 315, 294, 607, 607, 607, 562, 562, 531, 531, 501, 501, 471, 440};

	/// <summary>
	/// Uses the same layout; the first block runs from 128 down to 93.
	/// </summary>
	public int[] cost_NITRO = new int[]{128, 128, 128, 119, 119, 112, 112, 106, 106, 99, 93, 167, 167, 167, 155, 155, 146, 146, 138, 138, 130, 121, 230, 230, 230, 212, 212, 201, 201, 189, 189, 178, 166, 331, 331, 331, 306, 306, 289, 289, 273, 273, 256, 240, 498, 498, 498, 461, 461, 436, 436, 411, 411, 386, 361, 745, 745, 745, 689, 689, 652, 652, 615, 615, 578, 540, 397, 397, 397, 367, 367, 347, 347, 327, 327, 308, 288, 498, 498, 498, 461, 461, 436, 436, 411, 411, 386, 361, 745, 745, 745, 689, 689, 652, 652, 615, 615, 578, 540};

	public int[] cost_FACTORY = new int[]{119, 119, 119, 110, 110, 104, 104, 98, 98, 92, 86, 155, 155, 155, 143, 143, 136, 136, 128, 128, 120, 112, 213, 213, 213, 197, 197, 186, 186, 175, 175, 165, 154, 306, 306, 306, 283, 283, 268, 268, 253, 253, 237, 222, 461, 461, 461, 427, 427, 404, 404, 381, 381, 357, 334, 690, 690, 690, 638, 638, 604, 604, 569, 569, 535, 500, 368, 368, 368, 340, 340, 322, 322, 303, 303, 285, 266, 461, 461, 461, 427, 427, 404, 404, 381, 381, 357, 334, 690, 690, 690, 638, 638, 604, 604, 569, 569, 535, 500};

	public int[] cost_FORTRESS = new int[]{143, 143, 143, 132, 132, 125, 125, 118, 118, 110, 103, 186, 186, 186, 172, 172, 163, 163, 153, 153, 144, 135, 225, 225, 225, 236, 236, 223, 223, 210, 210, 198, 185, 368, 368, 368, 340, 340, 322, 322, 303, 303, 285, 266, 554, 554, 554, 512, 512, 484, 484, 457, 457, 429, 401, 828, 828, 828, 766, 766, 725, 725, 683, 683, 642, 600, 441, 441, 441, 408, 408, 386, 386, 364, 364, 342, 320, 554, 554, 554, 512, 512, 484, 484, 457, 457, 429, 401, 828, 828, 828, 766, 766, 725, 725, 683, 683, 642, 600};

	public int[] cost_CONTROL = new int[]{
		200, 200, 200, 185, 185, 175, 175, 165, 165, 155, 145
	};

	/// <summary>
	/// Twenty-two entries in two blocks of eleven. cost_CONTROL_HEALING, cost_CONTROL_TIMEGATE and
	/// cost_CONTROL_IMPACTDRIVE share this length, while cost_CONTROL holds one block.
	/// </summary>
	public int[] cost_CONTROL_TOWER = new int[]{
		490, 490, 490, 453, 453, 429, 429, 404, 404, 380, 355, 1104, 1104, 1104, 1021, 1021, 966, 966, 911, 911, 856, 800
	};

	public int[] cost_CONTROL_HEALING = new int[]{
		213, 213, 213, 197, 197, 186, 186, 176, 176, 165, 154, 306, 306, 306, 283, 283, 268, 268, 252, 252, 237, 222
	};

	public int[] cost_CONTROL_TIMEGATE = new int[]{
		331, 331, 331, 306, 306, 290, 290, 273, 273, 257, 240, 498, 498, 498, 461, 461, 436, 436, 411, 411, 386, 361
	};

	public int[] cost_CONTROL_IMPACTDRIVE = new int[]{
		554, 554, 554, 512, 512, 485, 485, 457, 457, 429, 402, 828, 828, 828, 766, 766, 725, 725, 683, 683, 642, 600
	};

    // Other global tower health and colliders
    public float HUMAN_BASE_TOWER_Health = 5000;
    /// <summary>
    /// One literal holds a name and a number split by '|'. The number is not read from
    /// HUMAN_BASE_TOWER_Health, so editing one leaves the other unchanged.
    /// </summary>
    public string HUMAN_BASE_TOWER_clickedString = "ALLIANCE HQ|5000";
    
    public float ENEMY_CONTROL_TOWER_health = 5000;
    public string ENEMY_CONTROL_TOWER_clickedString = "HELLFIRE HQ|5000";

	public float ENEMY_FLAME_TOWER_health = 3000;
	public float ENEMY_FLAME_TOWER_range = 4.25f;
	public float ENEMY_FLAME_reloadTime = 5;
	public float ENEMY_FLAME_sparkingDuration = 2.5f;
	public float ENEMY_FLAME_damage = 6;
	public int ENEMY_FLAME_goldAmount = 1000;
	/// <summary>
	/// Four '|'-separated fields in one literal, none taken from the numeric fields here; the
	/// mortar and rocket strings share this layout.
	/// </summary>
	public string ENEMY_FLAME_TOWER_clickedString = "BURNING SPIRE|2000|75|Burn";
	
	public float ENEMY_MORTAR_TOWER_health = 5000;
	public float ENEMY_MORTAR_TOWER_range = 5;
	public float ENEMY_MORTAR_reloadTime = 4;
	public float ENEMY_MORTAR_damage = 100;
	public float ENEMY_MORTAR_splashArea = 2.25f;
	public int ENEMY_MORTAR_goldAmount = 1500;
	public string ENEMY_MORTAR_TOWER_clickedString = "DEMON DRUMS|4500|65|Splash";

	public float ENEMY_ROCKET_TOWER_health = 4000;
	public float ENEMY_ROCKET_TOWER_range = 5.5f;
	/// <summary>
	/// Damage over reload across the enemy towers is 175/2 = 87.5 for rocket, 100/4 = 25 for mortar
	/// and 6/5 = 1.2 for flame.
	/// </summary>
	public float ENEMY_ROCKET_reloadTime = 2f;
	public float ENEMY_ROCKET_damage = 175;
	public float ENEMY_ROCKET_splashArea = 1.25f;
	public int ENEMY_ROCKET_goldAmount = 1250;
    public string ENEMY_ROCKET_TOWER_clickedString = "MAG PODS|3000|58|Splash";


    // SPECIAL UNITS

    public float cyborgCannonReloadTimeForActivation = 20;
    public float cyborgCannonDamageAmountForOneTarget = 50;
    public float cyborgCannonAttackDuration = 5;
    public float cyborgCannonRange = 4.5f;

    /// <summary>
    /// Reload is 5, a quarter of the cyborg cannon's 20.
    /// </summary>
    public float cyborgMortarReloadTimeForActivation = 5;
    /// <summary>
    /// The main bomb doubles the small one in both damage (300 against 150) and area (3 against
    /// 1.5).
    /// </summary>
    public float cyborgMortarMainBombDamageAmount = 300;
    public float cyborgMortarMainBombAOE = 3;
    public float cyborgMortarSmallBombDamageAmount = 150;
    public float cyborgMortarSmallBombAOE = 1.5f;
    public float cyborgMortarRange = 5;


    // Human Units
    public float lavaBurnDamageToHumanUnits = 25f;

}

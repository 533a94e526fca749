/*
 * Reports a game's achievements as fully unlocked through Unity's Social API, using Google Play
 * Games as the platform behind that API, and keeps one instance alive across scenes through
 * current. A caller passes an achievement key string. The key is uppercased and looked up in
 * achievementHolder to get the platform ID, which Social.ReportProgress receives at 100 percent.
 * Each request first records its kind in social_event_type along with its data.
 * ProcessAuthentication then runs it, either at once when the local user is already signed in or
 * later as the callback of a sign-in attempt. The static enum and the name, description and nitrus
 * arrays describe the same achievements by position; no method here reads them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GooglePlayGames;


/// <summary>
/// A Unity component, so it must sit on a GameObject, where Unity calls Awake and then Start. Any
/// other script that holds the static current reaches the surviving instance.
/// </summary>
public class iOSGameCenterManager : MonoBehaviour {
	/// <summary>
	/// Each member name, uppercased by ToUpperInvariant, takes the form of an achievementHolder
	/// key. For example, T_Build_a_tower becomes "T_BUILD_A_TOWER", so a member's ToString can be
	/// passed to CreateAchivement. A member's position is also the index into the three static
	/// arrays below.
	/// </summary>
	public enum Nitropia_AchivementList
	{
		//Cannon_Tower_Upgrades
		T1_Upgrade_CANNON_Tower_Completely,
		T2_Upgrade_ROCKET_Tower_Completely,
		T3_Upgrade_NITRUS_Tower_Completely,
		T4_Upgrade_WAR_FACTORY_Completely,
		T5_Upgrade_AIR_FORTRESS_Completely,
		T6_Upgrade_COMMAND_CENTER_Completely,
		T1_Unlock_Attachments_for_CANNON_TOWER,
		T2_Unlock_Attachments_for_ROCKET_TOWER,
		T3_Unlock_Attachments_for_NITRUS_TOWER,
		T4_Unlock_Attachments_for_WAR_FACTORY,
		T5_Unlock_Attachments_for_AIR_FORTRESS,
		T6_Unlock_Attachments_for_COMMAND_CENTER,
		T1_Upgrade_CANNON_Tower_Completely_In_Game,
		T2_Upgrade_ROCKET_Tower_Completely_In_Game,
		T3_Upgrade_NITRUS_Tower_Completely_In_Game,
		T4_Upgrade_WAR_FACTORY_Completely_In_Game,
		T5_Upgrade_AIR_FORTRESS_Completely_In_Game,
		T6_Upgrade_COMMAND_CENTER_Completely_In_Game,
		//Total kills
		T_Total_Kills_100,
		T_Total_Kills_500,
		T_Total_Kills_2000,
		T_Total_Kills_3500,
		T_Total_Kills_5000,
		// Towers killed
		T1_Killed_100_Creeps_from_PROTO_LASER,
		T1_Killed_250_Creeps_from_PROTO_LASER,
		T1_Killed_500_Creeps_from_PROTO_LASER,
		T1_Killed_1000_Creeps_from_PROTO_LASER,
		T2_Killed_100_Creeps_from_HEAT_SEAKER,
		T2_Killed_250_Creeps_from_HEAT_SEAKER,
		T2_Killed_500_Creeps_from_HEAT_SEAKER,
		T2_Killed_1000_Creeps_from_HEAT_SEAKER,
		T3_Killed_100_Creeps_from_ELECTRO_MAGNETIC_VOID,
		T3_Killed_250_Creeps_from_ELECTRO_MAGNETIC_VOID,
		T3_Killed_500_Creeps_from_ELECTRO_MAGNETIC_VOID,
		T3_Killed_1000_Creeps_from_ELECTRO_MAGNETIC_VOID,
		// Unit Kills
		U1_Killed_100_Creeps_from_DEATH_SCOUTS,
		U1_Killed_250_Creeps_from_DEATH_SCOUTS,
		U1_Killed_500_Creeps_from_DEATH_SCOUTS,
		U1_Killed_1000_Creeps_from_DEATH_SCOUTS,
		U2_Killed_100_Creeps_from_SNIPERS,
		U2_Killed_250_Creeps_from_SNIPERS,
		U2_Killed_500_Creeps_from_SNIPERS,
		U2_Killed_1000_Creeps_from_SNIPERS,
		U3_Killed_100_Creeps_from_SWAMMERS,
		U3_Killed_250_Creeps_from_SWAMMERS,
		U3_Killed_500_Creeps_from_SWAMMERS,
		U3_Killed_1000_Creeps_from_SWAMMERS,
		U4_Killed_100_Creeps_from_GUN_SHIPS,
		U4_Killed_250_Creeps_from_GUN_SHIPS,
		U4_Killed_500_Creeps_from_GUN_SHIPS,
		U4_Killed_1000_Creeps_from_GUN_SHIPS,
		T6_Killed_100_Creeps_from_IMPACT_DRIVE,
		T6_Killed_250_Creeps_from_IMPACT_DRIVE,
		T6_Killed_500_Creeps_from_IMPACT_DRIVE,
		T6_Killed_1000_Creeps_from_IMPACT_DRIVE,
		// Rig Kills
		R1_Killed_100_Creeps_by_Rig_DOZER,
		R1_Killed_250_Creeps_by_Rig_DOZER,
		R1_Killed_500_Creeps_by_Rig_DOZER,
		R1_Killed_1000_Creeps_by_Rig_DOZER,
		R3_Killed_100_Creeps_by_Rig_HAWKEYE,
		R3_Killed_250_Creeps_by_Rig_HAWKEYE,
		R3_Killed_500_Creeps_by_Rig_HAWKEYE,
		R3_Killed_1000_Creeps_by_Rig_HAWKEYE,
		R5_Killed_100_Creeps_by_Rig_KNUCKLES,
		R5_Killed_250_Creeps_by_Rig_KNUCKLES,
		R5_Killed_500_Creeps_by_Rig_KNUCKLES,
		R5_Killed_1000_Creeps_by_Rig_KNUCKLES,
 		R2_Killed_100_Creeps_by_Rig_SHAKTHI,
		R2_Killed_250_Creeps_by_Rig_SHAKTHI,
		R2_Killed_500_Creeps_by_Rig_SHAKTHI,
		R2_Killed_1000_Creeps_by_Rig_SHAKTHI,
		R6_Killed_100_Creeps_by_Rig_THRAXIS,
		R6_Killed_250_Creeps_by_Rig_THRAXIS,
		R6_Killed_500_Creeps_by_Rig_THRAXIS,
		R6_Killed_1000_Creeps_by_Rig_THRAXIS,
		R4_Killed_100_Creeps_by_Rig_URANA,
		R4_Killed_250_Creeps_by_Rig_URANA,
		R4_Killed_500_Creeps_by_Rig_URANA,
		R4_Killed_1000_Creeps_by_Rig_URANA,
		//Boss Kills
		SB01_Killed_Sub_Boss_SICKLESIDE,
		SB02_Killed_Sub_Boss_RRAKSIS,
		SB03_Killed_Sub_Boss_BLOODSPINE,
		BOSS_Killed_Big_Boss_DEMIRAGE,
		//Misc
		T_Build_on_all_Bases_in_a_single_Level,
		T_Finished_First_Level,
		T_Build_a_tower,
		T_Call_a_wave_early,
		T_Build_every_unique_tower_in_a_level,
		T6_Use_the_Nitrus_Impact_drive,
		T6_Use_the_Nitrus_Impact_drive_5_times_in_a_level,
		T_Kill_one_enemy,
		T_Sell_a_tower,
		T_Build_30_Towers,
		T_Build_100_Towers,
		T_Open_5_creep_notifications,
		T_Earn_15_stars,
		T_Earn_30_stars,
		T_Earn_45_stars,
		R1_Level_up_any_hero,
	};

    /// <summary>
    /// Selects what ProcessAuthentication does once the user is signed in. Only Achievement_Set and
    /// Achivements_Sync have a case in its switch; the leaderboard values and Achievement_Load
    /// match no case, so nothing runs for them.
    /// </summary>
    private enum SocialEventType
    {
        LeaderBoard_Set,
        LeaderBoard_Load,
        Achievement_Set,
        Achievement_Load,
        Achivements_Sync
    };

	/// <summary>
	/// Display titles, 99 entries, in the same order as Nitropia_AchivementList. Index 0, "CHECK
	/// YOUR PULSE", pairs with T1_Upgrade_CANNON_Tower_Completely. Reordering or inserting enum
	/// members requires the same change here, in achievementDescription and in
	/// achievementClaimNitrusValue, or the titles drift onto the wrong achievements.
	/// </summary>
	public static string[] achievementName = { "CHECK YOUR PULSE",
"MAKE A SPLASH",
"MORTAR MOUTH",
"FIELD GENERAL",
"SKY CAPTAIN",
"TAKE COMMAND",
"BEAM TIME",
"ROCKETEER",
"FREEZE FRAME",
"HEAVY DUTY",
"GUARDIAN ANGEL",
"MAKE AN IMPACT",
"GUNS BLAZING",
"ROCKET FURY",
"MORTAR ME DOWN",
"GO GET 'EM BOYS!",
"THEY CAME FROM ABOVE!",
"GO BIG OR GO HOME",
"99 PROBLEMS AND ONE",
"5 HUNDRED SOULS DOWN",
"2 MILLENIUMS AIN'T ENOUGH",
"3-5-HUNDRED TO GO",
"KILL OR BE KILLED",
"SHOCK TREATMENT",
"SHOCK JUSTICE",
"PROTO-LATER",
"PROTOCIDE",
"NOWHERE TO HIDE",
"SEEK AND YE SHALL FIND",
"SSSSCORCHING!",
"HE'S ON FIRE!",
"ICY TOUCH",
"NULL AND VOID",
"VOID AND DEVOID",
"IT'S MAGNETISM FOOL!",
"TINY TROOPERS",
"GANG WARFARE",
"SCOUT'S JUSTICE",
"NOW THAT'S WHAT I CALL A TANK!",
"SHOCK THERAPY",
"BZZZZT!!",
"SNIPER SMACKED",
"I GOT A SNIPER FOR YOU...",
"AERIAL MANEUVER",
"AERIAL MENACE",
"A MURDEROUS SWARM",
"SWARMER ME THIS",
"A GUN IN A KNIFE FIGHT",
"CALL IN THE BIG GUNS",
"A GROWN MAN'S GAME",
"MAXIMUM OVERKILL",
"FREEZER BURN",
"CRASH AND BRRRRR",
"CALL IT IN",
"INCOMING!!",
"TINY METAL",
"HEAVY METAL",
"TOTAL METAL",
"MORE THAN METAL",
"SURESHOT",
"GUNSLINGER",
"BUCKSHOT",
"DEADEYE",
"PRIMAL POUNDING",
"GORILLA WARFARE",
"FISTS OF FURY",
"THE BEAST OF WAR",
"SLICE AND DICE",
"SLICE OF DEATH",
"SLICE AND DELIVER",
"DEATH BY 1000 CUTS",
"BULLDOZED",
"HIT BY A TRUCK",
"BEATEN SENSELESS",
"...AND STAY DOWN!",
"GUARDIAN OF DOOM",
"WINGS OF DOOM",
"DOOM FROM ABOVE",
"ANGEL OF DOOM",
"SICKLE THIS!",
"RRAKS OFF!",
"BLOOD NO MORE",
"DEMI DONE",
"BUILDING BOOM",
"YOU MADE IT!",
"FROM THE GROUND UP",
"EARLY BIRD",
"MIX IT UP",
"TEST DRIVE",
"FULL THROTTLE",
"STRIKE ONE",
"YOU WANT IT, YOU GOT IT!",
"I'M WORKING HERE!",
"EMPIRE BUILDER",
"TELL ME ALL YOUR SECRETS",
"STARRY EYED SURPRISE",
"TRI-STAR",
"STARLORD",
"RIGGED UP"};

/// <summary>
/// Descriptions indexed like achievementName. For example, index 12, "UPGRADE THE PULSE CANNON TO
/// LEVEL 6", pairs with T1_Upgrade_CANNON_Tower_Completely_In_Game, and index 18, "KILL 100
/// ENEMIES", pairs with T_Total_Kills_100.
/// </summary>
public static string[] achievementDescription = { "BUY PERMANENT UPGRADES FOR THE PULSE CANNON",
"BUY PERMANENT UPGRADES FOR THE SPLASH ROCKET",
"BUY PERMANENT UPGRADES FOR THE NITRUS MORTAR",
"BUY PERMANENT UPGRADES FOR THE WAR FACTORY",
"BUY PERMANENT UPGRADES FOR THE FLYING FORTRESS",
"BUY PERMANENT UPGRADES FOR THE COMMAND CENTER",
"UNLOCK THE PROTO LASER ATTACHMENT",
"UNLOCK THE MAGMA SEEKER ATTACHMENT",
"UNLOCK THE ELECTRO MAGNETIC VOID ATTACHMENT",
"UNLOCK THE HEAVY RAIL FACILITY IN THE WAR FACTORY",
"UNLOCK THE GUNSHIP FACILITY IN THE FLYING FORTRESS",
"UNLOCK THE NITRUS IMPACT DRIVE IN THE COMMAND CENTER",
"UPGRADE THE PULSE CANNON TO LEVEL 6",
"UPGRADE THE SPLASH ROCKET TO LEVEL 6",
"UPGRADE THE NITRUS MORTAR TO LEVEL 6",
"UPGRADE THE WAR FACTORY TO LEVEL 6",
"UPGRADE THE FLYING FORTRESS TO LEVEL 6",
"UPGRADE THE COMMAND CENTER TO LEVEL 6",
"KILL 100 ENEMIES",
"KILL 500 ENEMIES",
"KILL 2000 ENEMIES",
"KILL 3500 ENEMIES",
"KILL 5000 ENEMIES",
"KILL 100 ENEMIES WITH THE PROTO LASER",
"KILL 250 ENEMIES WITH THE PROTO LASER",
"KILL 500 ENEMIES WITH THE PROTO LASER",
"KILL 1000 ENEMIES WITH THE PROTO LASER",
"KILL 100 ENEMIES WITH THE MAGMA SEEKER",
"KILL 250 ENEMIES WITH THE MAGMA SEEKER",
"KILL 500 ENEMIES WITH THE MAGMA SEEKER",
"KILL 1000 ENEMIES WITH THE MAGMA SEEKER",
"KILL 100 ENEMIES WITH THE ELECTRO MAGNETIC VOID",
"KILL 250 ENEMIES WITH THE ELECTRO MAGNETIC VOID",
"KILL 500 ENEMIES WITH THE ELECTRO MAGNETIC VOID",
"KILL 1000 ENEMIES WITH THE ELECTRO MAGNETIC VOID",
"KILL 100 ENEMIES WITH THE DEATH SCOUTS",
"KILL 250 ENEMIES WITH THE DEATH SCOUTS",
"KILL 500 ENEMIES WITH THE DEATH SCOUTS",
"KILL 1000 ENEMIES WITH THE DEATH SCOUTS",
"KILL 100 ENEMIES WITH THE PROTO SNIPER",
"KILL 250 ENEMIES WITH THE PROTO SNIPER",
"KILL 500 ENEMIES WITH THE PROTO SNIPER",
"KILL 1000 ENEMIES WITH THE PROTO SNIPER",
"KILL 100 ENEMIES WITH THE SWARMERS",
"KILL 250 ENEMIES WITH THE SWARMERS",
"KILL 500 ENEMIES WITH THE SWARMERS",
"KILL 1000 ENEMIES WITH THE SWARMERS",
"KILL 100 ENEMIES WITH THE GUNSHIP",
"KILL 250 ENEMIES WITH THE GUNSHIP",
"KILL 500 ENEMIES WITH THE GUNSHIP",
"KILL 1000 ENEMIES WITH THE GUNSHIP",
"KILL 100 ENEMIES WITH NITRUS IMPACT DRIVE",
"KILL 250 ENEMIES WITH THE NITRUS IMPACT DRIVE",
"KILL 500 ENEMIES WITH THE NITRUS IMPACT DRIVE",
"KILL 1000 ENEMIES WITH THE NITRUS IMPACT DRIVE",
"KILL 100 ENEMIES WITH DOZER",
"KILL 250 ENEMIES WITH DOZER",
"KILL 500 ENEMIES WITH DOZER",
"KILL 1000 ENEMIES WITH DOZER",
"KILL 100 ENEMIES WITH HAWKEYE",
"KILL 250 ENEMIES WITH HAWKEYE",
"KILL 500 ENEMIES WITH HAWKEYE",
"KILL 1000 ENEMIES WITH HAWKEYE",
"KILL 100 ENEMIES WITH KNUCKLES",
"KILL 250 ENEMIES WITH KNUCKLES",
"KILL 500 ENEMIES WITH KNUCKLES",
"KILL 1000 ENEMIES WITH KNUCKLES",
"KILL 100 ENEMIES WITH SHAKTI",
"KILL 250 ENEMIES WITH SHAKTI",
"KILL 500 ENEMIES WITH SHAKTI",
"KILL 1000 ENEMIES WITH SHAKTI",
"KILL 100 ENEMIES WITH THRAXIS",
"KILL 250 ENEMIES WITH THRAXIS",
"KILL 500 ENEMIES WITH THRAXIS",
"KILL 1000 ENEMIES WITH THRAXIS",
"KILL 100 ENEMIES WITH URANA",
"KILL 250 ENEMIES WITH URANA",
"KILL 500 ENEMIES WITH URANA",
"KILL 1000 ENEMIES WITH URANA",
"KILL SICKLESIDE",
"KILL RRAKSIS",
"KILL BLOODSPINE",
"KILL DEMIRAGE",
"BUILD ON ALL HEXES IN A SINGLE LEVEL",
"COMPLETE LEVEL 1",
"BUILD A TOWER",
"CALL A WAVE EARLY",
"BUILD A TOWER OF EACH TYPE IN A SINGLE LEVEL",
"USE THE NITRUS IMPACT DRIVE",
"USE THE NITRUS IMPACT DRIVE 5 TIMES IN A LEVEL",
"KILL AN ENEMY",
"SELL A TOWER",
"BUILD 30 TOWERS",
"BUILD 100 TOWERS",
"OPEN 5 CREEP NOTIFICATIONS",
"EARN 15 STARS",
"EARN 30 STARS",
"EARN 45 STARS",
"LEVEL UP ANY RIG"};

/// <summary>
/// One integer per achievement, by the same index as the enum. The five total-kill tiers at indexes
/// 18 to 22 give 5, 20, 30, 50 and 100, and index 0 for the cannon upgrade gives 15.
/// </summary>
public static int[] achievementClaimNitrusValue = {15, 
    17 , 
    19 , 
    21 , 
    23 , 
    25 , 
    10 , 
    12 , 
    14 , 
    16 , 
    18 , 
    20 , 
    5 , 
    7 , 
    9 , 
    11 , 
    13 , 
    15 , 
    5 , 
    20 , 
    30 , 
    50 ,
    100,
    3 , 
    7 , 
    11 ,
    15 , 
    3 , 
    7 , 
    11 ,
    15 , 
    3 , 
    7 , 
    11 ,
    15 , 
    3 , 
    6 ,
    9 , 
    12 , 
    5 , 
    10 ,
    15 , 
    20 , 
    3 , 
    6 , 
    9 , 
    12 , 
    5 , 
    10 , 
    15 , 
    20 , 
    5 , 
    10 , 
    15 , 
    20 , 
    5 , 
    10 , 
    15 , 
    20 , 
    5 , 
    10 , 
    15 , 
    20 , 
    5 , 
    10 , 
    15 , 
    20 , 
    5 , 
    10 , 
    15 , 
    20 , 
    5 , 
    10 , 
    15 , 
    20 , 
    5 , 
    10 , 
    15 , 
    20 , 
    3 , 
    5 , 
    7 ,
    9 , 
    5 , 
    5 , 
    2 , 
    2 , 
    5 , 
    5 ,
    20, 
    2 , 
    2 , 
    5 , 
    7 , 
    3 , 
    5 , 
    10 , 
    15 , 
    2    };

    /// <summary>
    /// Maps an uppercase achievement key to the platform ID sent to Social.ReportProgress. The
    /// order of entries does not follow the enum, which does not matter because every lookup is by
    /// key.
    /// </summary>
    private Dictionary<string,string> achievementHolder = new Dictionary<string, string>();
    
	/// <summary>
	/// Set in Awake to the first instance that wakes; later duplicates destroy themselves and leave
	/// it unchanged.
	/// </summary>
	public static iOSGameCenterManager current;
    /// <summary>
    /// A single slot for the pending request. A later call to either Authenticate method overwrites
    /// it, even while an earlier sign-in callback has not yet arrived, and the callback then acts
    /// on whichever kind was stored last.
    /// </summary>
    private SocialEventType social_event_type;
    /// <summary>
    /// Achievement key saved by AuthenticateAndSetAchivement, read by ProcessAuthentication when
    /// social_event_type is Achievement_Set.
    /// </summary>
    private string AchievementID;
    /// <summary>
    /// Holds the caller's list itself, not a copy, so changes the caller makes before
    /// SyncAchievements runs are what gets reported.
    /// </summary>
    private List<string> achievementsToSync;
    
    /// <summary>
    /// Cleared by the first ProcessAuthentication call, whether sign-in succeeded or failed. After
    /// that, AuthenticateAndSyncAchievements never starts another sign-in; it reports only if the
    /// user is already authenticated.
    /// </summary>
    private bool authenticationNotTried = true;
    
    /// <summary>
    /// Runs before Start. It builds the key map and then enforces a single persistent instance.
    /// </summary>
    void Awake()
    {
        // Runs before the duplicate check, so even an instance about to be destroyed fills its own
        // map.
        InitAchievementList();

        // A second copy appears, for example, when a scene holding this object is loaded again
        // after the first copy was kept alive.
        if ( current != null && current != this ) 
		{
            // Destroys the whole GameObject, so any other component on that duplicate object goes
            // with it.
            Destroy( this.gameObject );
        } 
		else 
		{
            // Keeps this object when scenes change, so current stays valid for the life of the
            // app.
            DontDestroyOnLoad( this.gameObject );
            current = this;
        }
    }
    
    /// <summary>
    /// Clears the map before filling it, so calling this again does not make Dictionary.Add throw
    /// on keys that are already present.
    /// </summary>
    private void InitAchievementList()
    {
        //Start_Loading
        
        achievementHolder.Clear();

		// Dictionary.Add throws ArgumentException on a repeated key, so each key may appear only
		// once. Keys must stay fully uppercase, since callers' strings are uppercased before
		// lookup and a mixed-case key would never match.
		achievementHolder.Add("T1_UPGRADE_CANNON_TOWER_COMPLETELY","YOUR_ACHIEVEMENT_ID_00");
		achievementHolder.Add("T2_UPGRADE_ROCKET_TOWER_COMPLETELY","YOUR_ACHIEVEMENT_ID_01");
		achievementHolder.Add("T3_UPGRADE_NITRUS_TOWER_COMPLETELY","YOUR_ACHIEVEMENT_ID_02");
		achievementHolder.Add("T4_UPGRADE_WAR_FACTORY_COMPLETELY","YOUR_ACHIEVEMENT_ID_03");
		achievementHolder.Add("T1_UNLOCK_ATTACHMENTS_FOR_CANNON_TOWER","YOUR_ACHIEVEMENT_ID_04");
		achievementHolder.Add("T_SELL_A_TOWER","YOUR_ACHIEVEMENT_ID_05");
		achievementHolder.Add("T_KILL_ONE_ENEMY","YOUR_ACHIEVEMENT_ID_06");
		achievementHolder.Add("T2_UNLOCK_ATTACHMENTS_FOR_ROCKET_TOWER","YOUR_ACHIEVEMENT_ID_07");
		achievementHolder.Add("T_BUILD_A_TOWER","YOUR_ACHIEVEMENT_ID_08");
		achievementHolder.Add("T_CALL_A_WAVE_EARLY","YOUR_ACHIEVEMENT_ID_09");
		achievementHolder.Add("T5_UPGRADE_AIR_FORTRESS_COMPLETELY","YOUR_ACHIEVEMENT_ID_10");
		achievementHolder.Add("T6_UPGRADE_COMMAND_CENTER_COMPLETELY","YOUR_ACHIEVEMENT_ID_11");
		achievementHolder.Add("T3_UNLOCK_ATTACHMENTS_FOR_NITRUS_TOWER","YOUR_ACHIEVEMENT_ID_12");
		achievementHolder.Add("T4_UNLOCK_ATTACHMENTS_FOR_WAR_FACTORY","YOUR_ACHIEVEMENT_ID_13");
		achievementHolder.Add("T5_UNLOCK_ATTACHMENTS_FOR_AIR_FORTRESS","YOUR_ACHIEVEMENT_ID_14");
		achievementHolder.Add("T6_UNLOCK_ATTACHMENTS_FOR_COMMAND_CENTER","YOUR_ACHIEVEMENT_ID_15");
		achievementHolder.Add("T1_UPGRADE_CANNON_TOWER_COMPLETELY_IN_GAME","YOUR_ACHIEVEMENT_ID_16");
		achievementHolder.Add("T2_UPGRADE_ROCKET_TOWER_COMPLETELY_IN_GAME","YOUR_ACHIEVEMENT_ID_17");
		achievementHolder.Add("T3_UPGRADE_NITRUS_TOWER_COMPLETELY_IN_GAME","YOUR_ACHIEVEMENT_ID_18");
		achievementHolder.Add("T4_UPGRADE_WAR_FACTORY_COMPLETELY_IN_GAME","YOUR_ACHIEVEMENT_ID_19");
		achievementHolder.Add("T5_UPGRADE_AIR_FORTRESS_COMPLETELY_IN_GAME","YOUR_ACHIEVEMENT_ID_20");
		achievementHolder.Add("T6_UPGRADE_COMMAND_CENTER_COMPLETELY_IN_GAME","YOUR_ACHIEVEMENT_ID_21");
		achievementHolder.Add("T_TOTAL_KILLS_100","YOUR_ACHIEVEMENT_ID_22");
		achievementHolder.Add("T_TOTAL_KILLS_500","YOUR_ACHIEVEMENT_ID_23");
		achievementHolder.Add("T_TOTAL_KILLS_2000","YOUR_ACHIEVEMENT_ID_24");
		achievementHolder.Add("T_TOTAL_KILLS_3500","YOUR_ACHIEVEMENT_ID_25");
		achievementHolder.Add("T_TOTAL_KILLS_5000","YOUR_ACHIEVEMENT_ID_26");
		achievementHolder.Add("T1_KILLED_100_CREEPS_FROM_PROTO_LASER","YOUR_ACHIEVEMENT_ID_27");
		achievementHolder.Add("T1_KILLED_250_CREEPS_FROM_PROTO_LASER","YOUR_ACHIEVEMENT_ID_28");
		achievementHolder.Add("T1_KILLED_500_CREEPS_FROM_PROTO_LASER","YOUR_ACHIEVEMENT_ID_29");
		achievementHolder.Add("T1_KILLED_1000_CREEPS_FROM_PROTO_LASER","YOUR_ACHIEVEMENT_ID_30");
		achievementHolder.Add("T2_KILLED_100_CREEPS_FROM_HEAT_SEAKER","YOUR_ACHIEVEMENT_ID_31");
		achievementHolder.Add("T2_KILLED_250_CREEPS_FROM_HEAT_SEAKER","YOUR_ACHIEVEMENT_ID_32");
		achievementHolder.Add("T2_KILLED_500_CREEPS_FROM_HEAT_SEAKER","YOUR_ACHIEVEMENT_ID_33");
		achievementHolder.Add("T2_KILLED_1000_CREEPS_FROM_HEAT_SEAKER","YOUR_ACHIEVEMENT_ID_34");
		achievementHolder.Add("T3_KILLED_100_CREEPS_FROM_ELECTRO_MAGNETIC_VOID","YOUR_ACHIEVEMENT_ID_35");
		achievementHolder.Add("T3_KILLED_250_CREEPS_FROM_ELECTRO_MAGNETIC_VOID","YOUR_ACHIEVEMENT_ID_36");
		achievementHolder.Add("T3_KILLED_500_CREEPS_FROM_ELECTRO_MAGNETIC_VOID","YOUR_ACHIEVEMENT_ID_37");
		achievementHolder.Add("T3_KILLED_1000_CREEPS_FROM_ELECTRO_MAGNETIC_VOID","YOUR_ACHIEVEMENT_ID_38");
		achievementHolder.Add("U1_KILLED_100_CREEPS_FROM_DEATH_SCOUTS","YOUR_ACHIEVEMENT_ID_39");
		achievementHolder.Add("U1_KILLED_250_CREEPS_FROM_DEATH_SCOUTS","YOUR_ACHIEVEMENT_ID_40");
		achievementHolder.Add("U1_KILLED_500_CREEPS_FROM_DEATH_SCOUTS","YOUR_ACHIEVEMENT_ID_41");
		achievementHolder.Add("U1_KILLED_1000_CREEPS_FROM_DEATH_SCOUTS","YOUR_ACHIEVEMENT_ID_42");
		achievementHolder.Add("U2_KILLED_100_CREEPS_FROM_SNIPERS","YOUR_ACHIEVEMENT_ID_43");
		achievementHolder.Add("U2_KILLED_250_CREEPS_FROM_SNIPERS","YOUR_ACHIEVEMENT_ID_44");
		achievementHolder.Add("U2_KILLED_500_CREEPS_FROM_SNIPERS","YOUR_ACHIEVEMENT_ID_45");
		achievementHolder.Add("U2_KILLED_1000_CREEPS_FROM_SNIPERS","YOUR_ACHIEVEMENT_ID_46");
		achievementHolder.Add("U3_KILLED_100_CREEPS_FROM_SWAMMERS","YOUR_ACHIEVEMENT_ID_47");
		achievementHolder.Add("U3_KILLED_250_CREEPS_FROM_SWAMMERS","YOUR_ACHIEVEMENT_ID_48");
		achievementHolder.Add("U3_KILLED_500_CREEPS_FROM_SWAMMERS","YOUR_ACHIEVEMENT_ID_49");
		achievementHolder.Add("U3_KILLED_1000_CREEPS_FROM_SWAMMERS","YOUR_ACHIEVEMENT_ID_50");
		achievementHolder.Add("U4_KILLED_100_CREEPS_FROM_GUN_SHIPS","YOUR_ACHIEVEMENT_ID_51");
		achievementHolder.Add("U4_KILLED_250_CREEPS_FROM_GUN_SHIPS","YOUR_ACHIEVEMENT_ID_52");
		achievementHolder.Add("U4_KILLED_500_CREEPS_FROM_GUN_SHIPS","YOUR_ACHIEVEMENT_ID_53");
		achievementHolder.Add("U4_KILLED_1000_CREEPS_FROM_GUN_SHIPS","YOUR_ACHIEVEMENT_ID_54");
		achievementHolder.Add("T6_KILLED_100_CREEPS_FROM_IMPACT_DRIVE","YOUR_ACHIEVEMENT_ID_55");
		achievementHolder.Add("T6_KILLED_250_CREEPS_FROM_IMPACT_DRIVE","YOUR_ACHIEVEMENT_ID_56");
		achievementHolder.Add("T6_KILLED_500_CREEPS_FROM_IMPACT_DRIVE","YOUR_ACHIEVEMENT_ID_57");
		achievementHolder.Add("T6_KILLED_1000_CREEPS_FROM_IMPACT_DRIVE","YOUR_ACHIEVEMENT_ID_58");
		achievementHolder.Add("R1_KILLED_100_CREEPS_BY_RIG_DOZER","YOUR_ACHIEVEMENT_ID_59");
		achievementHolder.Add("R1_KILLED_250_CREEPS_BY_RIG_DOZER","YOUR_ACHIEVEMENT_ID_60");
		achievementHolder.Add("R1_KILLED_500_CREEPS_BY_RIG_DOZER","YOUR_ACHIEVEMENT_ID_61");
		achievementHolder.Add("R1_KILLED_1000_CREEPS_BY_RIG_DOZER","YOUR_ACHIEVEMENT_ID_62");
		achievementHolder.Add("R3_KILLED_100_CREEPS_BY_RIG_HAWKEYE","YOUR_ACHIEVEMENT_ID_63");
		achievementHolder.Add("R3_KILLED_250_CREEPS_BY_RIG_HAWKEYE","YOUR_ACHIEVEMENT_ID_64");
		achievementHolder.Add("R3_KILLED_500_CREEPS_BY_RIG_HAWKEYE","YOUR_ACHIEVEMENT_ID_65");
		achievementHolder.Add("R3_KILLED_1000_CREEPS_BY_RIG_HAWKEYE","YOUR_ACHIEVEMENT_ID_66");
		achievementHolder.Add("R5_KILLED_100_CREEPS_BY_RIG_KNUCKLES","YOUR_ACHIEVEMENT_ID_67");
		achievementHolder.Add("R5_KILLED_250_CREEPS_BY_RIG_KNUCKLES","YOUR_ACHIEVEMENT_ID_68");
		achievementHolder.Add("R5_KILLED_500_CREEPS_BY_RIG_KNUCKLES","YOUR_ACHIEVEMENT_ID_69");
		achievementHolder.Add("R5_KILLED_1000_CREEPS_BY_RIG_KNUCKLES","YOUR_ACHIEVEMENT_ID_70");
		achievementHolder.Add("R2_KILLED_100_CREEPS_BY_RIG_SHAKTHI","YOUR_ACHIEVEMENT_ID_71");
		achievementHolder.Add("R2_KILLED_250_CREEPS_BY_RIG_SHAKTHI","YOUR_ACHIEVEMENT_ID_72");
		achievementHolder.Add("R2_KILLED_500_CREEPS_BY_RIG_SHAKTHI","YOUR_ACHIEVEMENT_ID_73");
		achievementHolder.Add("R2_KILLED_1000_CREEPS_BY_RIG_SHAKTHI","YOUR_ACHIEVEMENT_ID_74");
		achievementHolder.Add("R6_KILLED_100_CREEPS_BY_RIG_THRAXIS","YOUR_ACHIEVEMENT_ID_75");
		achievementHolder.Add("R6_KILLED_250_CREEPS_BY_RIG_THRAXIS","YOUR_ACHIEVEMENT_ID_76");
		achievementHolder.Add("R6_KILLED_500_CREEPS_BY_RIG_THRAXIS","YOUR_ACHIEVEMENT_ID_77");
		achievementHolder.Add("R6_KILLED_1000_CREEPS_BY_RIG_THRAXIS","YOUR_ACHIEVEMENT_ID_78");
		achievementHolder.Add("R4_KILLED_100_CREEPS_BY_RIG_URANA","YOUR_ACHIEVEMENT_ID_79");
		achievementHolder.Add("R4_KILLED_250_CREEPS_BY_RIG_URANA","YOUR_ACHIEVEMENT_ID_80");
		achievementHolder.Add("R4_KILLED_500_CREEPS_BY_RIG_URANA","YOUR_ACHIEVEMENT_ID_81");
		achievementHolder.Add("R4_KILLED_1000_CREEPS_BY_RIG_URANA","YOUR_ACHIEVEMENT_ID_82");
		achievementHolder.Add("SB01_KILLED_SUB_BOSS_SICKLESIDE","YOUR_ACHIEVEMENT_ID_83");
		achievementHolder.Add("SB02_KILLED_SUB_BOSS_RRAKSIS","YOUR_ACHIEVEMENT_ID_84");
		achievementHolder.Add("SB03_KILLED_SUB_BOSS_BLOODSPINE","YOUR_ACHIEVEMENT_ID_85");
		achievementHolder.Add("BOSS_KILLED_BIG_BOSS_DEMIRAGE","YOUR_ACHIEVEMENT_ID_86");
		achievementHolder.Add("T_BUILD_ON_ALL_BASES_IN_A_SINGLE_LEVEL","YOUR_ACHIEVEMENT_ID_87");
		achievementHolder.Add("T_FINISHED_FIRST_LEVEL","YOUR_ACHIEVEMENT_ID_88");
		achievementHolder.Add("T_BUILD_EVERY_UNIQUE_TOWER_IN_A_LEVEL","YOUR_ACHIEVEMENT_ID_89");
		achievementHolder.Add("T6_USE_THE_NITRUS_IMPACT_DRIVE","YOUR_ACHIEVEMENT_ID_90");
		achievementHolder.Add("T6_USE_THE_NITRUS_IMPACT_DRIVE_5_TIMES_IN_A_LEVEL","YOUR_ACHIEVEMENT_ID_91");
		achievementHolder.Add("T_BUILD_30_TOWERS","YOUR_ACHIEVEMENT_ID_92");
		achievementHolder.Add("T_BUILD_100_TOWERS","YOUR_ACHIEVEMENT_ID_93");
		achievementHolder.Add("T_OPEN_5_CREEP_NOTIFICATIONS","YOUR_ACHIEVEMENT_ID_94");
		achievementHolder.Add("T_EARN_15_STARS","YOUR_ACHIEVEMENT_ID_95");
		achievementHolder.Add("T_EARN_30_STARS","YOUR_ACHIEVEMENT_ID_96");
		achievementHolder.Add("T_EARN_45_STARS","YOUR_ACHIEVEMENT_ID_97");
		achievementHolder.Add("R1_LEVEL_UP_ANY_HERO","YOUR_ACHIEVEMENT_ID_98");
    }
    
    /// <summary>
    /// Start runs after Awake, so the platform is activated after the singleton is settled.
    /// </summary>
    void Start() 
    {
		// Makes Google Play Games the active platform behind Unity's Social class, so the later
		// Social.localUser and Social.ReportProgress calls go to it.
		GooglePlayGames.PlayGamesPlatform.Activate ();

		Array achievement_Values = Enum.GetValues(typeof(Nitropia_AchivementList));
	}
    
    /// <summary>
    /// Opens the platform's achievements screen whether or not sign-in succeeded, since the success
    /// flag is not checked.
    /// </summary>
    private void ProcessAuthenticationGUI(bool success)
    {
        Social.ShowAchievementsUI();
    }


    /// <summary>
    /// Stores the key and the Achievement_Set kind, then reports only if the user is already signed
    /// in. When not signed in, it starts no sign-in and returns. The stored values wait until some
    /// later ProcessAuthentication call, which runs only if no other request has replaced
    /// social_event_type first.
    /// </summary>
    public void AuthenticateAndSetAchivement(string achievementID)
    {
        AchievementID = achievementID;
        social_event_type = SocialEventType.Achievement_Set;
        // Calls ProcessAuthentication directly with true, so the report runs in this call rather
        // than in a callback.
        if(Social.localUser.authenticated)
        {
            ProcessAuthentication(true);
        }
    }

    /// <summary>
    /// Queues a list of achievement keys to report, signing in first if needed and if no sign-in
    /// has been tried yet.
    /// </summary>
    public void AuthenticateAndSyncAchievements(List<string> syncList)
    {
        // An empty list returns without changing any state. A null list throws
        // NullReferenceException here, and this method does not catch it.
        if (syncList.Count>0)
        {
            // Overwrites any pending Achievement_Set request, so a single key stored earlier is
            // not reported by the coming callback.
            social_event_type = SocialEventType.Achivements_Sync;
            achievementsToSync = syncList;

            // When already signed in, the sync runs immediately inside this call.
            if (Social.localUser.authenticated)
            {
                ProcessAuthentication(true);
            }
            else if (authenticationNotTried)
            {
                // Authenticate calls back with a bool success, which ProcessAuthentication
                // receives later; this method returns before the sync runs.
                Social.localUser.Authenticate(ProcessAuthentication);
            }             
        }
    }
    
    /// <summary>
    /// Shared end point for both request kinds, reached either by a direct call with true or as the
    /// sign-in callback.
    /// </summary>
    private void ProcessAuthentication(bool success)
    {
        // Cleared on every call, success or failure, so a failed first sign-in is not retried by
        // AuthenticateAndSyncAchievements.
        authenticationNotTried = false;
        
        // On failure nothing is reported. The pending key, list and kind stay in their fields
        // until the next request overwrites them.
        if (success)
        {                
            // Reads the kind stored by the most recent request; the stored data for the other kind
            // is ignored.
            switch (social_event_type)
            {
                case SocialEventType.Achievement_Set:
                    CreateAchivement(AchievementID);
                    break;
                // Uses achievementsToSync as it stands when the callback arrives.
                case SocialEventType.Achivements_Sync:
                    SyncAchievements();
                    break;
            }
        }
    }
    
    /// <summary>
    /// Public, so it can also be called directly. It then skips the sign-in check and reports to
    /// whatever user state the platform has.
    /// </summary>
    public void CreateAchivement(string achievementID)
    {
        try
        {
            // A null achievementID throws on ToUpperInvariant, and the catch below handles it by logging
            // "Achievement ID not found".
            if (achievementHolder.ContainsKey(achievementID.ToUpperInvariant()))
            {
                // A progress of 100.0 marks the achievement as fully complete. The lambda runs
                // when the platform answers, and achievementID is captured for the log. A key
                // missing from the map returns silently, without a log.
                Social.ReportProgress(achievementHolder[achievementID.ToUpperInvariant()], 100.0, (result) =>
                {
                    // Only success is logged; a false result is dropped with no message.
                    if (result)
                    {
                        Debug.Log("Successfully reported progress " + achievementID);
                    }
                });
            }
        }
        catch (Exception)
        {
            Debug.Log("Achievement ID not found");
        }
    }

    /// <summary>
    /// Reports every key in achievementsToSync at 100 percent. Keys not in achievementHolder are
    /// skipped.
    /// </summary>
    public void SyncAchievements()
    {
        try
        {
            // One try surrounds the whole loop, so an exception on one item stops the rest. For
            // example, a null entry at index 2 lets indexes 0 and 1 be reported, but none after 2.
            // A null list fails before any report.
            for (int i = 0; i < achievementsToSync.Count; i++)
            {
                // Uppercasing lets callers pass enum names such as "T_Sell_a_tower" and still
                // match "T_SELL_A_TOWER".
                if (achievementHolder.ContainsKey(achievementsToSync[i].ToUpperInvariant()))
                {
                    // Each report is asynchronous, and the empty callback discards its result, so
                    // individual failures leave no trace.
                    Social.ReportProgress(achievementHolder[achievementsToSync[i].ToUpperInvariant()], 100.0, (result) =>
                    {
                    });
                }
            }
        }
        catch (Exception)
        {
            // Reached when the list itself or one of its entries is null, or when a report call
            // throws. Reports already started before the failure are not undone.
            Debug.Log("SyncAchievements failed");
        }
    }

    /// <summary>
    /// Virtual and empty, so a derived component can override it to add teardown without hiding a
    /// base implementation.
    /// </summary>
    protected virtual void OnDestroy()
    {
    }
}

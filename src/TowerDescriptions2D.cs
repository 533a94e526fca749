/// <summary>
/// Holds display text for towers in public static fields: level-name arrays for each tower line,
/// one description string per level, restriction prompt headings and messages, and pipe-delimited
/// info records. Nothing here computes anything; the class only supplies values. Six-entry name
/// arrays go in order with the _L_1 to _L_6 descriptions, and three-entry arrays with the L1 to L3
/// descriptions. The fields are static and neither readonly nor const, so an assignment or a change
/// to an array element is seen by every reader for the rest of the run.
/// </summary>
public class TowerDescriptions2D
{
	//BuildTower Name Dialog
	public static string[] CANNON = new string[6] { "PULSE CANNON", "PULSE CANNON II", "PULSE CANNON III", "HEAVY PULSE CANNON", "HEAVY PULSE CANNON II", "MAX PULSE CANNON" };
	/// <summary>
	/// Three-entry name arrays line up in order with the L1 to L3 descriptions. For example,
	/// CANNON_LASER[2], "MAX PROTO LASER", goes with CANNON_LASER_L3_Description.
	/// </summary>
	public static string[] CANNON_LASER = new string[3] { "PROTO LASER" , "HEAVY PROTO LASER" , "MAX PROTO LASER" };
	/// <summary>
	/// Same six-step pattern as CANNON: entries 0 to 2 are a base name followed by II and III, and
	/// entries 3 to 5 move to HEAVY forms and end with MAX.
	/// </summary>
	public static string[] ROCKET = new string[6] { "SPLASH ROCKET", "SPLASH ROCKET II", "SPLASH ROCKET III", "HEAVY SPLASH ROCKET", "HEAVY SPLASH ROCKET II", "MAX SPLASH ROCKET" };
	public static string[] ROCKET_HEAT = new string[3] { "MAGMA SEEKER" , "HEAVY MAGMA SEEKER" , "MAX MAGMA SEEKER" };
	public static string[] NITRO = new string[6] { "NITRUS MORTAR", "NITRUS MORTAR II", "NITRUS MORTAR III", "HEAVY NITRUS MORTAR", "HEAVY NITRUS MORTAR II", "MAX NITRUS MORTAR" };
	public static string[] NITRO_ELECTRIC = new string[3] { "ELECTRO MAGNETIC VOID" , "HEAVY ELECTRO MAGNETIC VOID" , "MAX ELECTRO MAGNETIC VOID" };
	/// <summary>
	/// Unlike the weapon lines, entries 3 to 5 switch to a different name, OPS CENTER, instead of a
	/// HEAVY or MAX form.
	/// </summary>
	public static string[] FACTORY = new string[6] { "WAR FACTORY", "WAR FACTORY II", "WAR FACTORY III", "OPS CENTER", "OPS CENTER II", "OPS CENTER III" };
	public static string[] FACTORY_SNIPER = new string[3] { "HEAVY RAIL FACILITY" , "HEAVY RAIL FACILITY II" , "HEAVY RAIL FACILITY III" };
	/// <summary>
	/// Entries 3 to 5 switch to PNEUMATIC CENTER, the same way FACTORY switches to OPS CENTER.
	/// </summary>
	public static string[] FORTRESS = new string[6] { "FLYING FORTRESS", "FLYING FORTRESS II", "FLYING FORTRESS III", "PNEUMATIC CENTER", "PNEUMATIC CENTER II", "PNEUMATIC CENTER III" };
	public static string[] FORTRESS_SHIP = new string[3] { "GUNSHIP FACILITY" , "GUNSHIP FACILITY II" , "GUNSHIP FACILITY III" };
	/// <summary>
	/// Entries 3 to 5 switch to TIME GATE, which matches the change of topic in
	/// CONTROL_L_4_Description.
	/// </summary>
	public static string[] CONTROL = new string[6] { "COMMAND CENTER", "COMMAND CENTER II", "COMMAND CENTER III", "TIME GATE", "TIME GATE II", "TIME GATE III" };
	/// <summary>
	/// All three entries hold the same text, so the name alone cannot tell the levels apart.
	/// </summary>
	public static string[] CONTROL_STORM = new string[3] { "NITRUS IMPACT DRIVE" , "NITRUS IMPACT DRIVE" , "NITRUS IMPACT DRIVE" };

	//Descriptions for Towers Level 1 - 6
	public static string CANNON_L_1_Description = "An all around weapon for ground control \nwith short ranged rapid fire attacks.  \n\nRange 15 | Damage 6 | Reload 0.5s";
	/// <summary>
	/// Levels 2, 3, 5 and 6 give only the new stat line. Levels 1 and 4 open with a paragraph of
	/// their own.
	/// </summary>
	public static string CANNON_L_2_Description = "Increased Range 17 | Damage 7.5 | Reload 0.5s";
	public static string CANNON_L_3_Description = "Increased Range 18 | Damage 9 | Reload 0.5s";
	/// <summary>
	/// Level 4 starts a new paragraph, as level 1 does, because the name changes to the HEAVY form
	/// at CANNON[3].
	/// </summary>
	public static string CANNON_L_4_Description = "Uses heavier ammuntion with longer reload but higher impact damage.  \n\nRange 21 | Damage 30 | Reload 1.5s";
	public static string CANNON_L_5_Description = "Increased Range 23 | Damage 34.5 | Reload 1.5s";
	public static string CANNON_L_6_Description = "Increased Range 25 | Damage 39 | Reload 1.5s";

	/// <summary>
	/// A \n in these strings is a hard line break, and two spaces followed by \n\n split the
	/// paragraph from the stat line. If the wording changes, the breaks have to be moved by hand.
	/// </summary>
	public static string CANNON_LASER_L1_Description = "A raw laser field coupled with an electro \nmagnetic pulse creates devastating \nimpact damage with long range.  \n\nRange 25 | Damage 90 | Reload 4s";
	public static string CANNON_LASER_L2_Description = "Increased Range 27.5 | Damage 120 | Reload 5s";
	public static string CANNON_LASER_L3_Description = "Increased Range 30 | Damage 150 | Reload 6s";

	/// <summary>
	/// Rocket stat lines list Splash where the cannon lines list Reload.
	/// </summary>
	public static string ROCKET_L_1_Description = "Long ranged attack with splash \ndamage that targets air and land.  \n\nRange 20 | Damage 12 | Splash 8";
	public static string ROCKET_L_2_Description = "Increased Range 21.5 | Damage 15 | Splash 8";
    public static string ROCKET_L_3_Description = "Increased  Range 23 | Damage 18 | Splash 8";
    public static string ROCKET_L_4_Description = "Uses rangefinder rockets with \nhigher impact and longer range.  \n\nRange 26 | Damage 40 | Splash 10";
    public static string ROCKET_L_5_Description = "Increased Range 28 | Damage 46 | Splash 10";
    public static string ROCKET_L_6_Description = "Increased Range 30 | Damage 52 | Splash 12";

    /// <summary>
    /// This is the only stat line whose range is text, Unlimited, and not a number.
    /// </summary>
    public static string ROCKET_HEAT_L1_Description = "Tracks magma signatures to \nfind enemies in the air, \nground or underground.  \n\nRange Unlimited | Damage 90 | Reload 8s";
    public static string ROCKET_HEAT_L2_Description = "Increases Damage 120 | Reload 9s";
    public static string ROCKET_HEAT_L3_Description = "Increases Damage 150 | Reload 10s";

	public static string NITRO_L_1_Description = "An artillery weapon using the highly \nvolatile but valuable element, \nNitrus with extensive splash damage.  \n\nRange 15 | Damage 30 | Splash 12";
	public static string NITRO_L_2_Description = "Increased Range 17 | Damage 36 | Splash 12";
	public static string NITRO_L_3_Description = "Increased Range 19 | Damage 42 | Splash 12";
	/// <summary>
	/// The level 4 text describes longer reload and splash but shows no reload value. The stat line
	/// keeps the Range, Damage and Splash order.
	/// </summary>
	public static string NITRO_L_4_Description = "Uses double coated shells for extra \nfreeze damage and longer splash. \nTakes longer to reload.  \n\nRange 21 | Damage 65 | Splash 14";
	public static string NITRO_L_5_Description = "Increased Range 23 | Damage 68 | Splash 14";
	public static string NITRO_L_6_Description = "Increased Range 25 | Damage 72 | Splash 16";

	/// <summary>
	/// This line's stat order is Range, Damage and Reload, like CANNON_LASER, not Splash as in the
	/// other NITRO lines.
	/// </summary>
	public static string NITRO_ELECTRIC_L1_Description = "Creates an extremely powerful electro \nmagnetic field that damages and slows air, \nland and burrowing enemies.  \n\nRange 15 | Damage 30 | Reload 3s";
	public static string NITRO_ELECTRIC_L2_Description = "Increased Range 16.5 | Damage 35 | Reload 3s";
    public static string NITRO_ELECTRIC_L3_Description = "Increased Range 18 | Damage 40 | Reload 4s";

	/// <summary>
	/// Factory descriptions give stats for the produced unit (Armor, Damage, Respawn) and not tower
	/// range.
	/// </summary>
	public static string FACTORY_L_1_Description = "Produces Death Scout LV1 units, \nan armored tactical vehicle that \nforms the frontline of a ground assault.  \n\nArmor 50 | Damage 5 | Respawn 8s";
	public static string FACTORY_L_2_Description = "Death Scout LV2.  Armor 75 | Damage 6 | Respawn 9s";
	public static string FACTORY_L_3_Description = "Death Scout LV3.  Armor 100 | Damage 7 | Respawn 10s";
	/// <summary>
	/// Level 4 again begins with a paragraph, because the unit changes to the Elite form and the
	/// name changes at FACTORY[3].
	/// </summary>
	public static string FACTORY_L_4_Description = "Upgrade to Elite Death Scout \nEL1 and add extra unit to squadron.  \n\nArmor 150 | Damage 10 | Respawn 15s";
	public static string FACTORY_L_5_Description = "Elite Death Scout EL2.  \n\nArmor 175 | Damage 12 | Respawn 16s";
	public static string FACTORY_L_6_Description = "Elite Death Scout EL3.  \n\nArmor 200 | Damage 14 | Respawn 17s";

	public static string FACTORY_SNIPER_L1_Description = "Produces Proto Sniper unit, a heavily \narmored tank equipped with a Proto Laser \nfor long ranged blitz attacks.  \n\nArmor 250 | Damage 40 | Range 18";
	public static string FACTORY_SNIPER_L2_Description = "Proto Sniper LV2.  \n\nUpgraded Armor 275 | Damage 50 | Range 19";
	public static string FACTORY_SNIPER_L3_Description = "Proto Sniper EL3.  \n\nUpgraded Armor 300 | Damage 60 | Range 20";

	public static string FORTRESS_L_1_Description = "Produces Swarmer LV1 units, a fast \nmoving flying unit equipped with \nrapid dual Splash Rockets.  \n\nArmor 25 | Damage 4x2 | Respawn 8s";
	public static string FORTRESS_L_2_Description = "Swarmer LV2.  Armor 37.5 | Damage 5x2 | Respawn 9s";
    public static string FORTRESS_L_3_Description = "Swarmer LV3.  Armor 50 | Damage 6x2 | Respawn 10s";
    public static string FORTRESS_L_4_Description = "Upgrade to Elite Swarmer \nEL1 and add extra unit to squadron.  \n\nArmor 97.5 | Damage 10x2 | Respawn 15s";
    public static string FORTRESS_L_5_Description = "Elite Swarmer EL2.  \n\nArmor 114 | Damage 12x2 | Respawn 16s";
    public static string FORTRESS_L_6_Description = "Elite Swarmer EL3.  \n\nArmor 130 | Damage 14x2 | Respawn 17s";

    /// <summary>
    /// The Damage field lists two values separated by a comma, "10x2, 50", so it is not a single
    /// number.
    /// </summary>
    public static string FORTRESS_SHIP_L1_Description = "Produces heavy artillery, \nflying Gun Ship equipped with \ndual Splash Rockets and a Magma Seeker.  \n\nArmor 250 | Damage 10x2, 50 | Respawn 20s";
    public static string FORTRESS_SHIP_L2_Description = "Gun Ship LV2.  \n\nArmor 275 | Damage 12x2, 60 | Respawn 25s";
    public static string FORTRESS_SHIP_L3_Description = "Gun Ship EL3.  \n\nArmor 300 | Damage 14x2 | Respawn 30s";

	/// <summary>
	/// CONTROL descriptions have no stat line, only prose.
	/// </summary>
	public static string CONTROL_L_1_Description = "A tactical operations center that \nproduces Gold and Nitrus. Can \nresearch powerful military technology.";
	public static string CONTROL_L_2_Description = "Increased Gold + Nitrus Production";
	public static string CONTROL_L_3_Description = "Max Gold + Nitrus Production";

	/// <summary>
	/// Levels 4 to 6 describe the Time Gate, which matches the name change at CONTROL[3].
	/// </summary>
	public static string CONTROL_L_4_Description = "Time Gate technology allows a \nsmall radius of enemies to be \nheld in time for a few seconds.  \nWorks on all units.";
	public static string CONTROL_L_5_Description = "Increased Time Gate hold.";
	public static string CONTROL_L_6_Description = "Max Time Gate hold.";

	public static string CONTROL_STORM_L1_Description = "The Nitrus Impact Drive causes a \nmeteorogical event attracting floating \nNitroid particles to come crashing down \non a target with severe force.";
	public static string CONTROL_STORM_L2_Description = "Increased area of effect and damage \nand leaves an Electro Magnetic Field \nin it's wake causing further burn damage.";
	public static string CONTROL_STORM_L3_Description = "Adds more Nitroid attacks and \ntargets random areas with \nincreased E.M. Field and burn damage.";

	
	//MainScene Restriction Prompts MSG
	public static string MaximumUnitsReachedHeadding = "MAX CAPACITY";
	/// <summary>
	/// The limit of 4 is written into the text and is not linked to any value in this class.
	/// </summary>
	public static string MaximumUnitsReachedMessage = "You can only build 4 total\nWar Factories & Flying Fortresses";
	public static string SellTowerHeading = "SELL TOWER";
	/// <summary>
	/// The message ends with a line break and a space, so any value appended to it appears on a new
	/// line.
	/// </summary>
	public static string SellTowerMessage = "You earn 90% Tower Cost X\nCurrent Health % which is: \n ";
	public static string CommandCenterRestrictionHeading = "NO CONTROL";
	public static string CommandCenterRestringMessage = "At least One CONTROL Tower \nshould available in..!!";

	/// <summary>
	/// Each info record is one string whose fields are split by '|'. Splitting "PULSE
	/// CANNON|1000|30|SINGLE" gives four parts: PULSE CANNON, 1000, 30 and SINGLE. Some names here
	/// differ from the CANNON array at the same index (PULSE CANNON IV against HEAVY PULSE CANNON),
	/// so the two arrays cannot be swapped for each other.
	/// </summary>
	public static string[] TowerCannonInfo = new string[6] { "PULSE CANNON|1000|30|SINGLE", "PULSE CANNON II|1100|36|SINGLE", "PULSE CANNON III|1200|42|SINGLE", "PULSE CANNON IV|1350|48|SINGLE", "HEAVY PULSE V|1500|53|SINGLE", "MAX PULSE CANNON|1650|63|SINGLE" };
	/// <summary>
	/// In the alt records the second field is the text NIL, not a number, so reading it as a number
	/// needs a check first.
	/// </summary>
	public static string[] TowerCannonAltInfo = new string[3] { "PROTO LASER|NIL|45|RANGE", "HEAVY PROTO LASER|NIL|48|RANGE", "MAX PROTO LASER|NIL|50|RANGE" };
	/// <summary>
	/// Indexes 3 and 4 have the same name, "SPLASH ROCKET IV", so only the index tells them apart.
	/// </summary>
	public static string[] TowersRocketInfo = new string[6] { "SPLASH ROCKET|1100|30|SPLASH", "SPLASH ROCKET II|1210|36|SPLASH", "SPLASH ROCKET III|1320|42|SPLASH", "SPLASH ROCKET IV|1485|46|SPLASH", "SPLASH ROCKET IV|1650|52|SPLASH", "MAX SPLASH ROCKET|1815|58|SPLASH" };
	public static string[] TowersRocketAltInfo = new string[3] { "MAGMA SEEKER|NIL|13|GLOBAL", "HEAVY SEEKER|NIL|19|GLOBAL", "MAX SEEKER|NIL|27|GLOBAL" };
	public static string[] NitusMortorInfo = new string[6] { "NITRUS MORTAR|1250|33|SPLASH", "NITRUS MORTAR II|1375|40|SPLASH", "NITRUS MORTAR III|1500|47|SPLASH", "NITRUS MORTAR IV|1688|50|SPLASH", "NITRUS MORTAR IV|1875|58|SPLASH", "MAX NITRUS MORTAR|2063|65|SPLASH" };
	/// <summary>
	/// In two of the three entries the last field, such as "3 sec", holds a digit and a space, not
	/// the single word used in the other records.
	/// </summary>
	public static string[] NitusMortorAltInfo = new string[3] { "E.M. VOID|NIL|60|AOE", "HEAVY E.M. VOID|NIL|70|3 sec", "MAX E.M. VOID|NIL|80|4 sec" };
	/// <summary>
	/// From index 1 onward the third field is 0. Only the first entry has 5.
	/// </summary>
	public static string[] WarFactoryInfo = new string[6] { "WAR FACTORY|1350|5|SCOUT", "WAR FACTORY II|1485|0|SCOUT", "WAR FACTORY III|1620|0|SCOUT", "WAR FACTORY IV|1823|0|SCOUT", "WAR FACTORY V|2025|0|SCOUT", "MAX WAR FACTORY|2228|0|SCOUT" };
	/// <summary>
	/// The first name ends with a space before the bar, and that space stays when the record is
	/// split.
	/// </summary>
	public static string[] WarFactoryAltInfo = new string[3] { "HEAVY RAILS |NIL|0|SNIPER", "HEAVY RAILS II|NIL|0|SNIPER", "MAX RAILS|NIL|0|SNIPER" };
	/// <summary>
	/// The last field changes from SWARMER at index 0 to UNITS for every later entry.
	/// </summary>
	public static string[] FlyingFortressInfo = new string[6] { "FLYING FORTRESS|1500|0|SWARMER", "FLYING FORTRESS II|1650|0|UNITS", "FLYING FORTRESS III|1800|0|UNITS", "FLYING FORTRESS IV|2025|0|UNITS", "FLYING FORTRESS V|2250|0|UNITS", "MAX FLYING FORTRESS|2475|0|UNITS" };
	public static string[] FlyingFortressAltInfo = new string[3] { "GUNSHIP DECK|NIL|0|GUNSHIP", "GUNSHIP DECK II|NIL|0|GUNSHIP", "MAX GUNSHIP DECK|NIL|0|GUNSHIP" };
	/// <summary>
	/// The last three entries are identical, including the name and 1500, so they cannot be told
	/// apart by content.
	/// </summary>
	public static string[] CommandCenterInfo = new string[6] { "COMMAND CENTER|2000|0|NONE", "COMMAND CENTER II|2200|0|NONE", "COMMAND CENTER III|2500|0|NONE", "COMMAND CENTER|1500|0|NONE", "COMMAND CENTER|1500|0|NONE", "COMMAND CENTER|1500|0|NONE" };
	/// <summary>
	/// Splitting these records on '|' gives three parts, not four. Here the second field is a
	/// number and the last is a word.
	/// </summary>
	public static string[] CommandCenterAltInfo = new string[3] { "IMPACT DRIVE|120|AOE", "IMPACT DRIVE II|170|AOE", "IMPACT DRIVE III|230|AOE" };
	public static string[] CommandCenterAltInfo2 = new string[3] { "TIME GATE|NIL|SLOW", "TIME GATE II|NIL|SLOW", "TIME GATE III|NIL|SLOW" };
	/// <summary>
	/// The layout is the same three fields as CommandCenterAltInfo2: name, NIL, then a word.
	/// </summary>
	public static string[] CommandCenterAltInfo3 = new string[3] { "HEAL|NIL|REPAIR", "HEAL II|NIL|REPAIR", "HEAL III|NIL|REPAIR" };
}

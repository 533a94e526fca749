/*
 * Holds fixed data for commanding officers and their upgrades. Every table is ordered by row in
 * the same sequence as COGROUP. The seven-column tables keep column 0 for a header or default
 * entry and columns 1–6 for six upgrade levels. The class has no methods, so callers read the
 * fields directly. The static tables are shared without needing a component instance, while the
 * protected arrays are created for each component and can be reached only from this class or a
 * subclass.
 */
using UnityEngine;

/// <summary>
/// Defines no Unity message methods such as Update, so as a component it only carries the data
/// below.
/// </summary>
public class COinfo : MonoBehaviour {

	/// <summary>
	/// Ten members whose integer values 0–9 match the row order of CO_SPname, CO_SPinfo,
	/// COUpgradeCosts and CO_Attrs, e.g. row 0 of CO_Attrs is the NIKA entry; reordering or
	/// inserting a member puts every table out of step.
	/// </summary>
	public enum COGROUP{NIKA,ARKO,CUFF,RHIKO,MORBIUS,SHERARA,CASSIUS,KORISHIYA,JORA,AUGURY};

	/// <summary>
	/// One name per enum member in enum order, so CO_SPname[(int)COGROUP.RHIKO] reads index 3,
	/// "TREMBLE".
	/// </summary>
	protected string[] CO_SPname={"RUINATION","FAR SIGHT","GAME PLAN","TREMBLE","MECHA BLITZ","ICE BLOOD","QI MANTRA","HACK","ECONOMIES OF SCALE","COLLATERAL DANAGE"};

	/// <summary>
	/// Ten rows of seven columns; C# rejects a non-rectangular initializer, so every row must keep
	/// exactly seven strings. Column 0 holds the same default text in each row and columns 1–6
	/// describe successive upgrades; "x%" is literal text with no format item to fill.
	/// </summary>
	protected  string[,] CO_SPinfo={{"DEFAULT UPGRADE","increase field effect by x% ","two units will be affected ","increase field effect by x% ",
		"increase the effect time of powerup by x% ","increase field effect by x% ","three units will be affected "},{"DEFAULT UPGRADE",
		"increase field effect by x% ","increase duration of Farsight by x% ","increase field effect by x% ","increase area of effect of farsight by x% ",
		"increase field effect by x% ", " increase damage of farsight by x%"},{"DEFAULT UPGRADE","Randomly increases damage, health or range of tower by 5%.",
		"increase power up effect by x%.","increase field effect by x% ","increase power up effect to randomly effect two things (damage, health or range) by x% ",
		"increase field effect by x% ","power up effect now affects all three categories by x% "},{"DEFAULT UPGRADE",
		"increase field effect by x% ","increase duration of freeze by x% ","increase field effect by x% ","increase area of effect of freeze by x% ",
		"increase field effect by x% ","increase duration and area of effect of freeze by % "},{"DEFAULT UPGRADE","increase field effect by x% ",
		"increase duration of stay of mech by x% ","increase field effect by x% ","increase duration of stay of mech by x% ","increase field effect by x% ",
		"summons two mechs "},{"DEFAULT UPGRADE","increase field effect by x% ","increase the damage of mines by x% ","increase field effect by x% ",
		"increase area of effect by x%","increase field effect by x% ","in addition to damage the mines stun any robits not dead "},{"DEFAULT UPGRADE",
		"increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ",
		"increase field effect by x% ","increase field effect by x% "},{"DEFAULT UPGRADE","increase field effect by x% ","increase field effect by x% ",
		"increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% "},{"DEFAULT UPGRADE",
		"increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ",
		"increase field effect by x% "},{"DEFAULT UPGRADE",
		"increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ",
		"increase field effect by x% "}};

	/// <summary>
	/// Ten values whose count matches the enum; each lies in 0–6, inside the seven columns of
	/// CO_SPinfo and COUpgradeCosts. As protected fields without SerializeField, Unity neither
	/// serializes them nor shows them in the Inspector, so every instance starts from these
	/// initializer values.
	/// </summary>
	protected int[] CO_SPlevels ={2,0,0,3,6,5,2,1,2,3};
	/// <summary>
	/// Same length and range as CO_SPlevels, differing only at indices 1, 2 and 4, e.g. index 2 is
	/// 4 here against 0 there.
	/// </summary>
	protected int[] RIG_SPlevels ={2,1,4,3,4,5,2,1,2,3};

	/// <summary>
	/// One row per enum member and one column per upgrade level: column 0 costs 0 in every row,
	/// lining up with the default entry in column 0 of CO_SPinfo, and columns 1–6 each cost 100.
	/// Being public static, a write from anywhere changes the cost for every reader; column index 7
	/// throws IndexOutOfRangeException.
	/// </summary>
	public static int[,] COUpgradeCosts = {{0,100,100,100,100,100,100},
											{0,100,100,100,100,100,100},
											{0,100,100,100,100,100,100},
											{0,100,100,100,100,100,100},
											{0,100,100,100,100,100,100},
											{0,100,100,100,100,100,100},
											{0,100,100,100,100,100,100},
											{0,100,100,100,100,100,100},
											{0,100,100,100,100,100,100},
											{0,100,100,100,100,100,100}};

	/// <summary>
	/// Ten rows of seven strings in COGROUP order: column 0 is the display name, 1 and 2 the two
	/// skill names, 3 a biography, 4 a short personal line, 5 the active skill text and 6 the
	/// passive text. Most column 6 entries end in "by" or "to" and read as a sentence only once a
	/// value is appended. Adjacent literals joined with + form one constant string.
	/// </summary>
	public static string[,] CO_Attrs ={ {"Nika Nielsen","REGEN","MANTRA","Commander Nielsen began her career as a field medic, utilizing her instinctive talent "+
		"in pain manipulation to save lives. These skills enabled her to endure imprisonment by the Rheiden; after two years, she successfully engineered her escape.",
		"Spends her free time harnessing her Qi.",	"Recharge health of units and towers.",	"Increases health recharge of all units by"}, 
		{"Arko Sen","RECON","TACTICS","Sen enlisted at age 14, quickly rising up the ranks. His boldness and bravery led some to label him a tactical prodigy - and others as a liability.",
			"As a young CO he was captured along with his best friend Major Niels Thorsson. He survived 11 years of imprisonment, but returned alone.",
			"All land units move at 3X speed taking no damage","Decreases respawn time of units to"}, 
		{"Cuff Decker","AUDACITY","VISION","Young, charismatic, and an amazing marksman, Decker is the youngest Commanding Officer in the Alliance army. He relishes his "+
			"reputation as a risk-taker, and the fact that all of his gambles have paid off...thus far.",
			"Cuff is the scion of Cassius Decker, head of the wealthy trade bloc, Gempeitokitsu. Their parting did not go well.","X2 Damage dealt and halve damage recieved",
			"Increases range of all towers by"},
		{"Maha Rhiko","SWARM","RADAR","An unorthodox leader who often fails to follow protocol, Rhiko Commands not by choice, but because " +
			" the Air Brigades will follow no other. He shuns any form of title, insisting on being called simply Rhiko.",
			"Aloft, his inherent leadership traits push to the foreground; on the ground, he acts the clown.",
			"All air units fly to targeted area at 3X speed",
			"Increases Range for all air units by"},
		{"Morbius Theff","IMPASS","HAVOC","In the eyes of the enigmatic Morbius Theff, Sacrifice and duty are one and the same. He believes any cost is acceptable, "+
			"so long as victory is achieved.  Not that he does not care for the lives he is so willing to risk; rather, he knows the price of peace.",
			"Raised on vodou, the occult feeds his soul.",
			"All units and Rigs take NO damage",
			"Increases Damage for all ground units by"},
		{"Shehara Zane","RELOAD","BOMBARD","Grew up a street rat earning her stripes the hard way - kicking in the teeth of anyone that stood in her way.  "+
			"Seeks vengeance for her fallen CO, Commander Khai, who rescued her from the slums.",
			"She enjoys a good cage fight.",
			"Doubles rate of fire for all under her command",
			"Increases range of ground units by"},
		{"Cassius Decker","COLLATERAL","DEPLOYMENT","Head of the Gempeitokitsu and father to Cuff Decker. Spends vast amounts of his fortune experimenting in cybernetics. Beleives humanity will "+
			"be overrun by the Rheiden unless a forced evolution occurs.",
			"Will sacrifice a thousand lives to save a million.",
			"Turn a unit into a bomb. Bigger units do more damage. ",
			"Reduces the cost of tower upgrades by "},
		{"Korishiya","TARGET","CRITICAL","An assassin general of the Gempeitokitsu. She is 'on loan' as tribute but Cuff suspects she is there to kill him "+
			"should he expose any weakness of his father.","Has no qualms bedding her victims before she kills them.",
			"All Rigs and Towers focus their attacks on the Target",
			"Increases the chance of critical attacks by "},
		{"Jora Busk","FROZEN VALE","SPLASH DAMAGE","If he wasn't a CO he'd be a rockstar. Being a demolitions expert, Jora uses his toys in the battlefield to explosive effect.",
			"Parties harder than you.",
			"Summons an ice field slowing enemy movement inflicting freeze damage",
			"Increase all splash damage effects"},
		{"The Augury","INVISIBLE HAND","DEPLOYMENT","Known only by title, controls the black market. Until recenly her identity was a mystery, she has brought her resources to the "+
			"front lines to fight for humanity.",
			"Holds an uneasy alliance with the Gempeitokitsu -- a ruthless crime syndicate posing as a mercantile group.",
			"Grants an automatic upgrade or heal to a tower",
			"Reduces cost of upgrades"}};
	
	/// <summary>
	/// Seven-entry effect tables keep a label at index 0 and one value per level at indices 1–6, so
	/// level n sits at index n; level 3 here is "70%".
	/// </summary>
	public static string[] NikaNiles_Effects_heal = {"HEALTH BOOST", "50%",	"60%", "70%", "80%", "90%", "100%"};
	public static string[] NikaNiles_Effects_range = {"COVERAGE", "100 M",	"120 M", "140 M", "160 M", "180 M", "200 M"};
	public static string[] NikaNiles_Effects_Cool = {"COOLDOWN", "60 SEC",	"56 SEC", "52 SEC", "47 SEC", "43 SEC", "39 SEC"};
	/// <summary>
	/// Passive tables have six entries and no label, so they sit one position off from the
	/// seven-entry tables: index 1 here is "2% PER SEC", the second level, and index 6 throws.
	/// </summary>
	public static string[] NikaNiles_Effects_passive = {"1% PER SEC", "2% PER SEC", "3% PER SEC", "4% PER SEC", "5% PER SEC", "6% PER SEC"};
	/// <summary>
	/// Values are display strings, not numbers; reading "x250%" or "0.5 SEC" as a number needs the
	/// prefix or suffix removed first.
	/// </summary>
	public static string[] ArkoSen_Effects_speed = {"SPEED BOOST", "x250%", "x275%", "x300%", "x325%", "x350%", "x375%"};
	/// <summary>
	/// All six level values are "100%", so this column reads the same at every level.
	/// </summary>
	public static string[] ArkoSen_Effects_shield = {"SHIELD BOOST", "100%", "100%", "100%", "100%", "100%", "100%"};
	public static string[] ArkoSen_Effects_cool = {"COOLDOWN", "5 SEC", "4 SEC", "3 SEC", "2 SEC", "1 SEC", "0.5 SEC"};
	public static string[] ArkoSen_Effects_passive = {"10% FASTER", "25% FASTER", "40% FASTER", "55% FASTER", "70% FASTER", "90% FASTER"};
	public static string[] CuffDecker_Effects_boost = {"DAMAGE BOOST", "50%", "60%", "70%", "80%", "90%", "100%"};
	public static string[] CuffDecker_Effects_shield = {"SHIELD BOOST", "50%", "54%", "57%", "60%", "64%", "68%"};
	public static string[] CuffDecker_Effects_cool = {"COOLDOWN", "30 SEC", "28 SEC", "26 SEC", "24 SEC", "22 SEC", "20 SEC"};
	public static string[] CuffDecker_Effects_passive = {"5% MORE", "10% MORE", "20% MORE", "30% MORE", "40% MORE", "50% MORE"};
	/// <summary>
	/// Speed, shield and cooldown hold the same values as the ArkoSen arrays, and passive matches
	/// CuffDecker_Effects_passive, but each is a separate array, so editing one leaves the other
	/// unchanged.
	/// </summary>
	public static string[] MahaRhiko_Effects_speed = {"SPEED BOOST", "x250%", "x275%", "x300%", "x325%", "x350%", "x375%"};
	public static string[] MahaRhiko_Effects_shield = {"SHIELD BOOST", "100%", "100%", "100%", "100%", "100%", "100%"};
	public static string[] MahaRhiko_Effects_cool = {"COOLDOWN", "5 SEC", "4 SEC", "3 SEC", "2 SEC", "1 SEC", "0.5 SEC"};
	public static string[] MahaRhiko_Effects_passive = {"5% MORE", "10% MORE", "20% MORE", "30% MORE", "40% MORE", "50% MORE"};
	/// <summary>
	/// Coverage rises 25 M per level from 100 M to 225 M while the cooldown falls from 45 SEC to 29
	/// SEC.
	/// </summary>
	public static string[] MorbiusTheft_Effects_range = {"COVERAGE", "100 M", "125 M", "150 M", "175 M", "200 M", "225 M"};
	public static string[] MorbiusTheft_Effects_duration = {"DURATION", "6.5 SEC", "7 SEC", "7.5 SEC", "8 SEC", "8.5 SEC", "9 SEC"};
	public static string[] MorbiusTheft_Effects_cool = {"COOLDOWN", "45 SEC", "42 SEC", "39 SEC", "36 SEC", "32 SEC", "29 SEC"};
	public static string[] MorbiusTheft_Effects_passive = {"5% MORE", "10% MORE", "15% MORE", "20% MORE", "25% MORE", "33% MORE"};
	/// <summary>
	/// Duration repeats the MorbiusTheft and Korishiya duration values and cooldown repeats
	/// CuffDecker's, again as independent arrays.
	/// </summary>
	public static string[] SheharaZane_Effects_range = {"COVERAGE", "300 M", "3305 M", "360 M", "390 M", "420 M", "450 M"};
	public static string[] SheharaZane_Effects_duration = {"DURATION", "6.5 SEC", "7 SEC", "7.5 SEC", "8 SEC", "8.5 SEC", "9 SEC"};
	public static string[] SheharaZane_Effects_cool = {"COOLDOWN", "30 SEC", "28 SEC", "26 SEC", "24 SEC", "22 SEC", "20 SEC"};
	public static string[] SheharaZane_Effects_passive = {"5% MORE", "10% MORE", "20% MORE", "30% MORE", "40% MORE", "50% MORE"};
	/// <summary>
	/// Same coverage strings as SheharaZane_Effects_range, held in a separate array.
	/// </summary>
	public static string[] CassiusDecker_Effects_range = {"COVERAGE", "300 M", "3305 M", "360 M", "390 M", "420 M", "450 M"};
	/// <summary>
	/// The factor grows by 0.15 per level: level n shows 1.5 + 0.15 × (n − 1), so level 4 at index
	/// 4 is "X 1.95".
	/// </summary>
	public static string[] CassiusDecker_Effects_damagePercentage = {"DMG. FACTOR ", "X 1.5", "X 1.65", "X 1.8", "X 1.95", "X 2.1", "X 2.25"};
	public static string[] CassiusDecker_Effects_cool = {"COOLDOWN", "20 SEC", "19 SEC", "17 SEC", "16 SEC", "14 SEC", "13 SEC"};
	/// <summary>
	/// Label-free like the other passive tables; the first step is 2.5 points and each later step
	/// adds 5 points, up to "25.00%".
	/// </summary>
	public static string[] CassiusDecker_Effects_passive = {"2.5%", "5.00%", "10.00%", "15.00%", "20.00%", "25.00%"};
	public static string[] Korishiya_Effects_duration = {"DURATION", "6.5 SEC", "7 SEC", "7.5 SEC", "8 SEC", "8.5 SEC", "9 SEC"};
	public static string[] Korishiya_Effects_shield = {"SHIELD BOOST", "100%", "100%", "100%", "100%", "100%", "100%"};
	public static string[] Korishiya_Effects_cool = {"COOLDOWN", "30 SEC", "28 SEC", "26 SEC", "24 SEC", "22 SEC", "20 SEC"};
	/// <summary>
	/// Display twin of Korishiya_Effects_passive_val: index i here shows the number stored at index
	/// i there.
	/// </summary>
	public static string[] Korishiya_Effects_passive = {"1%", "2.5%", "4.5%", "6%", "8%", "10%"};
	/// <summary>
	/// The only numeric effect table; entry i equals the percentage text at the same index of
	/// Korishiya_Effects_passive, e.g. 4.5f at index 2 beside "4.5%". Both are public static
	/// arrays, so changing one without the other leaves them out of step.
	/// </summary>
	public static float[] Korishiya_Effects_passive_val = {1.0f, 2.5f, 4.5f, 6.0f, 8.0f, 10.0f};

	/// <summary>
	/// Holds two "\n" breaks and ends with one, so any text appended to it begins on a new line.
	/// </summary>
	public static string criticalStrikeMessage = "NEW SKILLS EARNED \nEVERY 10 LEVELS \n";
}

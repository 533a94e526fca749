/*
 * Holds fixed text and number tables for commanders and rigs, which other code reads by row and
 * column index. The class has no methods and no Unity callbacks, so nothing in it runs on its own.
 * The protected tables can be reached only from derived classes, while the rig stat tables are
 * public static and shared by every reader. Almost every table has ten rows, so one index picks a
 * row in each table of a group, and the rig level tables have six columns. Many cells pack several
 * values into one string with '|' or ',' separators, so readers must split and parse them.
 */
using UnityEngine;
using System;

/// <summary>
/// Inherits MonoBehaviour but declares no Awake, Start or Update, so attaching it to a GameObject
/// does nothing by itself. Protected fields are built once for each component instance, and static
/// fields are built once when the class is first used.
/// </summary>
public class CO_RIGinfo : MonoBehaviour {

	/// <summary>
	/// Ten rows by five columns of commander text. Column 0 is a display name, column 1 an
	/// upper-case ability label, column 2 a one-line effect summary, and columns 3 and 4 longer
	/// prose. Indexing outside 0..9 or 0..4 throws IndexOutOfRangeException, and GetLength(0) and
	/// GetLength(1) return 10 and 5 for loops.
	/// </summary>
	protected string [,] CO_Attrs = new string[,] {
		{"NIKA NILSEN","BOMBARDMENT","Increases rate of fire of ground units","Although strikingly beautiful, she earned her stripes the hard way... by kicking in anyones teeth that stood in her way.  She wants nothing but to purge the Earth of the Robit menace.","Only one thing takes her mind of war, and that's cage fighting."},
		{"CUFF DECKER","VISION","Increases range of all towers","Young, good looking and an amazing marksman on the field, Decker is the youngest to ever Captain in the Earth Alliance army.  A dangerous risk taker but seemingly all his gambles pay off on the field, so far..","A avid gambler, there isn't a bet that Decker won't take.. and win."},
		{"ARKO SEN","TACTICS","Decreases cost of towers","Grizzled veteren leader of the 'Red Tigers Squad', his father, grandfather and father before him all served.  He knows nothing but war..","A Chess Grandmaster, he's been bred for strategy and tactics since day 1."},
		{"MORBIUS THEFT","HAVOC","Increases damage of all units","Many question his ethics but his results on the battlefield leave no doubt.  This is a bad, bad man.  Morbius was raised in the voodoo and taps into the occult arts to feed his soul.","A deeply spiritual man, it is believed he sold his soul to the voodoo gods in exhange for... what no one knows."},
		{"KIBOKA KIHO","BLITZ","Increases melee damage of mechs","A jolly presence in person but a brute on the field, quick to anger and take his frustrations out on whatever is closest.  When he is on the front lines it's safer for everyone.","There is seeminly no end to how much this man eats.  Whether it's field rations or a victory feast his appetite knows no bounds."},
		{"JORA BUSK","SPLASH DAMAGE","Increases all aoe effects","May be clinically insane, infatuated by anything with raw, destructive power.  A demolitions expert, it's a good thing he uses all his toys in the battlefield to explosive effect.","He's blown off 4 fingers but continues to play with the most volatile substances on Earth, creating new methods of devastation."},
		{"SHEHARA ZANE","REGENERATE","Increases all units health recharge","Began her millitary career as a field medic where her knowledge and abilities in pain management and manipulation saved many and enabled her to withstand 11 years of improsenment by the Robits.  The only known person to do so.","Spends her free time on meditation, yoga and harnessing her Chi."},
		{"RHIKO MAHA","AIR STRIKE","Increases range of all air units","Maha is an engineering and aviations expert.  The ultimate authority on all airborne craft and the leader of Earth's Air Tactical Infiltration Teams (E.A.T.I.T.)","Short in stature but big in smarts he studies capured Robit parts trying to learn their weaknesses.  None have been captured alive because they all self destruct."},
		{"THE AUGURY","DISCOUNT","Reduces cost of upgrades","Known only by her title, she controls the rise and flow of resources in the black market.  There are no secrets and nothing out of reach for her.  Many suspect she has psychic abilities.","Controls the neural network of information in the Colonies, spends her free time behind closed doors."},
		{"GREM WHISBER","ENDURANCE","Increases speed of mechs","A former disgraced CO, his file was wiped out and his history a mystery.  He's surfaced for reasons only he knows.  A steady presence of the battlefield, shows no hesitation making difficult sacrifices.","He would rather chain smoke than breathe."}
	};

	/// <summary>
	/// Ten names, the same count as the rows of CO_Attrs and CO_SPinfo, so one index 0..9 reaches
	/// an entry in all three.
	/// </summary>
	protected string [] CO_SPname = new string[]{"RUINATION","FAR SIGHT","GAME PLAN","TREMBLE","MECHA BLITZ","ICE BLOOD","QI MANTRA","HACK","ECONOMIES OF SCALE","COLLATERAL DAMAGE"};

	/// <summary>
	/// Ten rows by seven columns. Column 0 holds the same DEFAULT UPGRADE text in every row, and
	/// columns 1 to 6 hold one line each. In rows 6 to 9, columns 1 to 6 all repeat one sentence,
	/// so the column index alone does not change the text shown for those rows.
	/// </summary>
	protected string [,] CO_SPinfo = new string[,] {
		{"DEFAULT UPGRADE","increase field effect by x% ","two units will be affected ","increase field effect by x% ","increase the effect time of powerup by x% ","increase field effect by x% ","three units will be affected "},
		{"DEFAULT UPGRADE","increase field effect by x% ","increase duration of Farsight by x% ","increase field effect by x% ","increase area of effect of farsight by x% ","increase field effect by x% "," increase damage of farsight by x%"},
		{"DEFAULT UPGRADE","Randomly increases damage, health or range of tower by 5%.","increase power up effect by x%.","increase field effect by x% ","increase power up effect to randomly effect two things (damage, health or range) by x% ","increase field effect by x% ","power up effect now affects all three categories by x% "},
		{"DEFAULT UPGRADE","increase field effect by x% ","increase duration of freeze by x% ","increase field effect by x% ","increase area of effect of freeze by x% ","increase field effect by x% ","increase duration and area of effect of freeze by % "},
		{"DEFAULT UPGRADE","increase field effect by x% ","increase duration of stay of mech by x% ","increase field effect by x% ","increase duration of stay of mech by x% ","increase field effect by x% ","summons two mechs "},
		{"DEFAULT UPGRADE","increase field effect by x% ","increase the damage of mines by x% ","increase field effect by x% ","increase area of effect by x%","increase field effect by x% ","in addition to damage the mines stun any robits not dead "},
		{"DEFAULT UPGRADE","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% "},
		{"DEFAULT UPGRADE","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% "},
		{"DEFAULT UPGRADE","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% "},
		{"DEFAULT UPGRADE","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% ","increase field effect by x% "}
	};

	/// <summary>
	/// Ten rows by eight string columns: a name, five numeric texts, then two word labels such as
	/// QUICK or SHORT. Some cells, including two whole names, hold --NIL--, so int.Parse on columns
	/// 1 to 5 throws FormatException there, while int.TryParse returns false. Its row order differs
	/// from Rig_Attrs below: row 1 is POLLY here and SHAKTI there. C# keeps RIG_Attrs and Rig_Attrs
	/// as separate fields because names are case sensitive.
	/// </summary>
	protected string [,] RIG_Attrs = new string [,] {
		{"DOZER","20","45","45","45","0","SLOW","SHORT"},
		{"POLLY","50","35","0","15","50","QUICK","LONG"},
		{"SHAKTI","35","35","25","35","20","MEDIUM","MEDIUM"},
		{"THRAXIS","30","65","0","65","0","MEDIUM","MEDIUM"},
		{"PEACHES","55","55","15","15","15","QUICK","MEDIUM"},
		{"KALI","50","55","0","55","0","SLOW","MEDIUM"},
		{"KNUCKLES","55","55","55","0","0","NORMAL","SHORT"},
		{"CODEN THEORY","55","25","--NIL--","40","40","NORMAL","MEDIUM"},
		{"--NIL--","45","35","35","--NIL--","65","--NIL--","--NIL--"},
		{"--NIL--","45","35","35","--NIL--","65","--NIL--","--NIL--"}
	};

	/// <summary>
	/// Ten names, matching the ten rows of RIG_Attrs and RIG_SPinfo. Some also appear as ability
	/// names in Rig_Attrs at a different index: PUMMEL is index 6 here and row 4 there.
	/// </summary>
	protected string [] RIG_SPname = new string[]{"DEFIANCE","RAID","BOLSTER","SHRIKE","SHOCK","KARMA","PUMMEL","AERIUS","RAID JUMP","DECOY"};

	/// <summary>
	/// Same shape as CO_SPinfo: ten rows by seven columns, with column 0 shared. In rows 7 to 9,
	/// columns 2 to 5 hold the word choose followed by two spaces, so string comparisons must
	/// include those spaces or trim first.
	/// </summary>
	protected string [,] RIG_SPinfo = new string [,]{
		{"DEFAULT UPGRADE","increase mech melee by x%","increase mech armor by x%","increase mech cannon by x%","inrease damage dealt by x%","reduce damage received by x%","increase attack rate by x%"},
		{"DEFAULT UPGRADE","increase stun effect by x%","increase mech speed by x%","increase mech air by x%","increase attack rate by x%","increase mech armor by x%","increase all effects by x%"},
		{"DEFAULT UPGRADE","increase rate of fire boost by x%","increase mech speed by x%","increase mech armor by x%","increase mech cannon by x%","increase mech melee by x%","increase all effects by x%"},
		{"DEFAULT UPGRADE","increase mech cannon by x%","increase mech armor by x%","increase power up splash by x%","increase power up damage by x%","increase mech speed by x%","increase range by x%"},
		{"DEFAULT UPGRADE","increase freeze effect by x%","increase mech cannon by x%","increase mech melee by x%","increase mech air by x%","increase mech speed by x%","increase range by x%"},
		{"DEFAULT UPGRADE","increase damage over time by x%","increase duration of nitro field by x%","increase mech cannon by x%","increase mech armor by x%","increase attack rate by x%","shoots multiple nitro fields"},
		{"DEFAULT UPGRADE","increase support pounder class duration by x%","increase support pounder class damage by x%","increase mech melee by x%","increase mech armor by x%","increase attack rate by x%","increase damage of farsight by x%"},
		{"DEFAULT UPGRADE","increase field effect by x%","choose  ","choose  ","choose  ","choose  ","increase damage of farsight by x%"},
		{"DEFAULT UPGRADE","increase field effect by x%","choose  ","choose  ","choose  ","choose  ","increase damage of farsight by x%"},
		{"DEFAULT UPGRADE","increase field effect by x%","choose  ","choose  ","choose  ","choose  ","increase damage of farsight by x%"}
	};

	/// <summary>
	/// Ten rows by six columns. Each cell is a comma-separated list of five records, and each
	/// record has three '|'-separated fields headed title, Desc and Price. Calling Split(',') on a
	/// cell and then Split('|') on each part gives a 5 by 3 grid; for example, cell [0,0] yields
	/// five arrays {title, Desc, Price}. The third field here is the word Price, so int.Parse on it
	/// throws FormatException.
	/// </summary>
	protected string[,] RIG_DialogInfo = new string[,] {
		{"title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price"},
		{"title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price"},
		{"title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price"},
		{"title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price"},
		{"title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price"},
		{"title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price"},
		{"title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price"},
		{"title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price"},
		{"title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price"},
		{"title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price","title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price,title|Desc|Price"}
	};

	/// <summary>
	/// Ten members, valued 0 to 9 in the same order as column 0 of Rig_Attrs, so (int)RIGGROUP.KALI
	/// is 8 and selects the KALI row there. It does not follow RIG_Attrs, where row 1 is POLLY
	/// while value 1 here is SHAKTI. Reordering members shifts every index cast from them.
	/// </summary>
	public enum RIGGROUP{
		DOZER, SHAKTI, HAWKEYE, URANA, KNUCKLES, THRAXIS, NEMESIS, REI, KALI, CAESAR
	};

	/// <summary>
	/// Public static, so one array is shared by all code, and a write to any cell is seen by every
	/// reader. Ten rows by four columns: name, a HEAVY, MEDIUM or LIGHT class, ability name and
	/// ability description. Row r has the name of RIGGROUP value r.
	/// </summary>
	public static string [,] Rig_Attrs = new string [,] {
		{"DOZER","HEAVY","MALEVOLENCE","Shoots a poisoned shell that does splash poison damage"},
		{"SHAKTI","MEDIUM","REINFORCE","All towers around Shakti fire at selected target area"},
		{"HAWKEYE","LIGHT","MOMENTUM","Shoots an energy bolt that gets stronger the further it travels"},
		{"URANA","LIGHT","AERIUS","Slams the ground at target location freezing enemies plus stun damage"},
		{"KNUCKLES","MEDIUM","PUMMEL","Slams the ground at target location dealing massive aoe melee damage"},
		{"THRAXIS","HEAVY","KARMA","Any damage taken by Thraxis is also given to enemies within Karmas area of effect"},
		{"NEMESIS","MEDIUM","DELIVERANCE","Shoots a slow moving proto beam with a chance to insta kill an enemy"},
		{"REI","LIGHT","GHOST","Creates a ghost projection that enemies will target instead"},
		{"KALI","HEAVY","CHAIN","Shoots an electro charged bolt that chains surrounding enemies"},
		{"CAESAR","MEDIUM","THRUST","Shoots 5 beams in a cone, each unit hit gets teleports backward"}
	};

	/// <summary>
	/// Five integer costs running 10, 10, 20, 20, 40. That is one fewer than the six columns of the
	/// tables below, so index 5 here throws IndexOutOfRangeException.
	/// </summary>
	public static int [] Rig_Attrib_Costs = new int []{10,10,20,20,40};
	/// <summary>
	/// Ten rows, the number of RIGGROUP members, by six columns indexed 0 to 5. Every row rises
	/// from 0 to 1.0 in steps of 0.2, so [r, 3] is 0.6 for any r. The five float tables that follow
	/// have the same shape and the same values.
	/// </summary>
	public static float [,] Rig_Attrib_Speeds = new float [,] {
		{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},
		{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f}
	};
	/// <summary>
	/// Same values as Rig_Attrib_Speeds but a separate array, so writing a cell here leaves the
	/// speed table unchanged.
	/// </summary>
	public static float [,] Rig_Attrib_Armor = new float [,] {
		{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},
		{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f}
	};
	/// <summary>
	/// Another 10 by 6 copy of the 0 to 1.0 ramp. Indexing [r, c] needs r in 0..9 and c in 0..5.
	/// </summary>
	public static float [,] Rig_Attrib_Damage = new float [,] {
		{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},
		{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f}
	};
	/// <summary>
	/// Same ramp again. Its column 5 is 1.0, whereas column 5 of Rig_Attrib_ReloadStr below is .20,
	/// so the two tables are not interchangeable.
	/// </summary>
	public static float [,] Rig_Attrib_Reload = new float [,] {
		{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},
		{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f}
	};
	/// <summary>
	/// Same ramp. Column 0 is 0 in every row, so multiplying by [r, 0] always gives 0.
	/// </summary>
	public static float [,] Rig_Attrib_FieldEffect = new float [,] {
		{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},
		{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f}
	};
	/// <summary>
	/// Last copy of the ramp. Like the others, it is public static and shared, so one change
	/// affects every reader.
	/// </summary>
	public static float [,] Rig_Attrib_FieldEffectRecharge = new float [,] {
		{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},
		{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f},{0,.2f,.4f,.6f,.8f,1.0f}
	};

	/// <summary>
	/// Ten rows by six columns of display strings. Each cell is '|'-separated label and value
	/// pairs, and spacing around the colon varies (Poison : 60, Poison: 60.175, Poison:60.175), so
	/// a parser should split on ':' and trim both sides. Row labels line up with Rig_Attrs at the
	/// same index; row 8 lists Chain fields, and Rig_Attrs row 8 is KALI with CHAIN. In row 3,
	/// Damage 60 becomes 61.2, 62.4, 64.8, 67.2 and 72, which is 60 times 1.02, 1.04, 1.08, 1.12
	/// and 1.20.
	/// </summary>
	public static string [,] Rig_Attrib_Effect = new string [,] {
		{"Poison : 60|Duration : 10|Cool down : 45.0","Poison : 60.07|Duration : 10|Cool down : 45.0","Poison : 60.07|Duration : 10|Cool down : 43.95","Poison: 60.175|Duration: 10|Cool down : 43.95","Poison:60.175|Duration: 10|Cool down : 42.38","Poison: 60.35|Duration: 10|Cool down : 39.75"},
		{"Base aoe : 7|Cool down : 45.0","Base aoe : 7.07|Cool down : 45.0","Base aoe : 7.07|Cool down : 43.95","Base aoe: 7.175|Cool down : 43.95","Base aoe: 7.175|Cool down : 42.38","Base aoe: 7.35|Cool down : 39.75"},
		{"Base Damage : 60|Base aoe : 1|Cool down : 15.0","Base Damage : 64.2|Base aoe : 1.07|Cool down : 15.0","Base Damage : 64.2|Base aoe : 1.07|Cool down : 13.95","Base Damage: 70.5|Base aoe: 1.175|Cool down : 13.95","Base Damage: 70.5|Base aoe: 1.175|Cool down : 12.375","Base Damage: 81|Base aoe: 1.35|Cool down : 9.75"},
		{"Damage : 60|Stun : 2.5|Range : 15","Damage : 61.2|Stun : 2.55|Range : 15.3","Damage:62.4|Stun:2.6|Range:15.6","Damage:64.8|Stun:2.7|Range:16.2","Damage:67.2|Stun:2.8|Range:16.8","Damage:72|Stun:3.0|Range:18"},
		{"Range : 15","Range : 15.3","Range : 15.6","Range:16.2","Range:16.8","Range:18"},
		{"Shield : 0.25|Range : 15","Shield : 0.255|Range : 15.3","Shield : 0.26|Range : 15.6","Shield:0.27|Range:16.2","Shield:0.28|Range:16.8","Shield:0.3|Range:18"},
		{"Damage : 75|Kill% : 2.5|Range : 15","Damage : 76.5|Kill% : 2.55|Range : 15.3","Damage : 78|Kill% : 2.6|Range : 15.6","Damage:81|Kill% : 2.7|Range:16.2","Damage:84|Kill% : 2.8|Range:16.8","Damage:90|Kill% : 3|Range:18"},
		{"Range : 20","Range : 20.4","Range : 20.8","Range : 21.6","Range : 22.4","Range : 24"},
		{"Damage : 75|Chain : 10|Chain Damage : 0.55|Range : 15","Damage : 76.5|Chain : 10.2|Chain Damage : 0.561|Range : 15.3","Damage : 78|Chain : 10.4|Chain Damage : 0.572|Range:15.6","Damage : 81|Chain : 10.8|Chain Damage : 0.594|Range:16.2","Damage : 84|Chain : 11.2|Chain Damage : 0.616|Range:16.8","Damage : 90|Chain : 12|Chain Damage : 0.66|Range:18"},
		{"Distance : 15|Range : 15","Distance : 15.3|Range : 15.3","Distance : 15.6|Range : 15.6","Distance:16.2|Range:16.2","Distance:16.8|Range:16.85","Distance:18|Range:18"}
	};


	/// <summary>
	/// Ten rows by six columns. Each cell is three numbers joined by '|', so Split('|') then
	/// float.Parse gives three values. float.Parse uses the current culture, so a locale with a
	/// comma decimal separator misreads 91.8 unless CultureInfo.InvariantCulture is passed. Row 1
	/// grows like row 3 of Rig_Attrib_Effect: 50 and 10 become 51 and 10.2 at column 1, and 60 and
	/// 12 at column 5.
	/// </summary>
	public static string [,] Rig_Attrib_DamageStr = new string [,] {
		{"90|0|30","91.8|0|30.6","93.6|0|31.2","97.2|0|32.4","100.8|0|33.6","109|0|36"},
		{"50|10|0","51|10.2|0","52|10.4|0","54|10.8|0","56|11.2|0","60|12|0"},
		{"0|22.5|25","0|22.95|25.5","0|22.9|26","0|24.3|27","0|25.2|28","0|27|30"},
		{"0|45|25","0|45.9|26","0|46.8|26","0|48.6|26","0|50.4|26","0|54|26"},
		{"0|22.5|25","0|22.95|26","0|22.95|26","0|22.95|26","0|22.95|26","0|22.95|26"},
		{"0|22.5|25","0|22.95|26","0|22.95|26","0|22.95|26","0|22.95|26","0|22.95|26"},
		{"0|22.5|25","0|22.95|26","0|22.95|26","0|22.95|26","0|22.95|26","0|22.95|26"},
		{"0|22.5|25","0|22.95|26","0|22.95|26","0|22.95|26","0|22.95|26","0|22.95|26"},
		{"0|22.5|25","0|22.95|26","0|22.95|26","0|22.95|26","0|22.95|26","0|22.95|26"},
		{"0|22.5|25","0|22.95|26","0|22.95|26","0|22.95|26","0|22.95|26","0|22.95|26"}
	};
	/// <summary>
	/// Same three-field format as Rig_Attrib_DamageStr, but values shrink across the columns. In
	/// row 0 the middle field goes 0.75, 0.735, 0.72, 0.69, 0.66, 0.6, which is 0.75 times 1 minus
	/// .02, .04, .08, .12 and .20. Every row except row 1 holds the same six cells.
	/// </summary>
	public static string [,] Rig_Attrib_DamageReload_Str = new string [,] {
		{"0|0.75|1","0|0.735|0.98","0|0.72|0.96","0|0.69|0.96","0|0.66|0.88","0|0.6|0.8"},
		{"1.25|0.5|0","1.225|0.49|0","1.2|0.48|0","1.15|0.46|0","1.1|0.44|0","1|0.4|0"},
		{"0|0.75|1","0|0.735|0.98","0|0.72|0.96","0|0.69|0.96","0|0.66|0.88","0|0.6|0.8"},
		{"0|0.75|1","0|0.735|0.98","0|0.72|0.96","0|0.69|0.96","0|0.66|0.88","0|0.6|0.8"},
		{"0|0.75|1","0|0.735|0.98","0|0.72|0.96","0|0.69|0.96","0|0.66|0.88","0|0.6|0.8"},
		{"0|0.75|1","0|0.735|0.98","0|0.72|0.96","0|0.69|0.96","0|0.66|0.88","0|0.6|0.8"},
		{"0|0.75|1","0|0.735|0.98","0|0.72|0.96","0|0.69|0.96","0|0.66|0.88","0|0.6|0.8"},
		{"0|0.75|1","0|0.735|0.98","0|0.72|0.96","0|0.69|0.96","0|0.66|0.88","0|0.6|0.8"},
		{"0|0.75|1","0|0.735|0.98","0|0.72|0.96","0|0.69|0.96","0|0.66|0.88","0|0.6|0.8"},
		{"0|0.75|1","0|0.735|0.98","0|0.72|0.96","0|0.69|0.96","0|0.66|0.88","0|0.6|0.8"}
	};
	/// <summary>
	/// Fractions stored as strings, identical in all ten rows. float.Parse accepts .08 without a
	/// leading zero and returns 0.08 under a culture whose decimal separator is a period. Columns 1
	/// to 5 match the growth seen in several rows of the effect and damage tables above. Column 0
	/// (.01) does not match column 0 of those tables, which keeps the base value.
	/// </summary>
	public static string [,] Rig_Attrib_ReloadStr = new string [,] {
		{".01",".02",".04",".08",".12",".20"},{".01",".02",".04",".08",".12",".20"},{".01",".02",".04",".08",".12",".20"},
		{".01",".02",".04",".08",".12",".20"},{".01",".02",".04",".08",".12",".20"},{".01",".02",".04",".08",".12",".20"},
		{".01",".02",".04",".08",".12",".20"},{".01",".02",".04",".08",".12",".20"},{".01",".02",".04",".08",".12",".20"},
		{".01",".02",".04",".08",".12",".20"}
	};

	/// <summary>
	/// Float table with the same growth in every row: 10.5 times 1.04, 1.08, 1.12 and 1.20 gives
	/// 10.92, 11.34, 11.76 and 12.6 in columns 2 to 5. Its name is spelled differently from
	/// Rig_Attrib_FieldEffect and Rig_Attrib_FieldEffectRecharge, so references must use it exactly
	/// as declared.
	/// </summary>
	public static float [,] Rig_Attrib_FildEffectReload = new float [,] {
		{10.5f,10.7f,10.92f,11.34f,11.76f,12.6f},{10.5f,10.7f,10.92f,11.34f,11.76f,12.6f},{10.5f,10.7f,10.92f,11.34f,11.76f,12.6f},
		{10.5f,10.7f,10.92f,11.34f,11.76f,12.6f},{10.5f,10.7f,10.92f,11.34f,11.76f,12.6f},{10.5f,10.7f,10.92f,11.34f,11.76f,12.6f},
		{10.5f,10.7f,10.92f,11.34f,11.76f,12.6f},{10.5f,10.7f,10.92f,11.34f,11.76f,12.6f},{10.5f,10.7f,10.92f,11.34f,11.76f,12.6f},
		{10.5f,10.7f,10.92f,11.34f,11.76f,12.6f}
	};
	

}

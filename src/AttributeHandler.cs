/*
 * Fills a rig stats panel from fixed per-level tables. For a rig id and a level, it passes
 * fractions and numbers to seven AttributeInfo rows (melee, cannon, rocket, AOE, range, armour,
 * speed) and to up to four field-effect label/value pairs. Three public "FirstTime" entry points
 * dispatch by RigID to per-rig Start methods, which set the current values without an upgrade
 * step. Three Upgrade entry points wait 0.6 s in a coroutine, then dispatch to per-rig methods
 * that pass the previous level's fraction beside the new one. Upgrade field-effect methods change
 * only the amounts, so the matching Start field-effect call must run first. That call sets the
 * labels and decides which rows are visible.
 */
using System.Collections;
using UnityEngine;

public class AttributeHandler : MonoBehaviour
{
    /// <summary>
    /// Each row gets one of three calls. InformInitialValues takes a label, a value, the current
    /// fraction and the level-5 fraction. InformUpgrades takes the previous fraction, the new
    /// fraction and the new value. InformUnAvailability takes a label and is used for weapons a rig
    /// lacks. ArmorInfo and SpeedInfo follow the defence level; the other five rows follow the
    /// attack level, except where a rig's range table has only one entry.
    /// </summary>
    public AttributeInfo MeleeInfo;
    public AttributeInfo CannonInfo;
    public AttributeInfo RocketsInfo;
    public AttributeInfo AOEInfo;
    public AttributeInfo RangeInfo;
    public AttributeInfo ArmorInfo;
    public AttributeInfo SpeedInfo;

    /// <summary>
    /// FE_n_Text holds the label and FE_n_Amount the number for field-effect row n. Start
    /// field-effect methods switch all four pairs on or off and write the labels. Upgrade
    /// field-effect methods touch only the Amount components, so hidden rows stay hidden and labels
    /// stay as last written.
    /// </summary>
    public UILabel FE_1_Text;
    public AttributeValueAnim FE_1_Amount;
    public UILabel FE_2_Text;
    public AttributeValueAnim FE_2_Amount;
    public UILabel FE_3_Text;
    public AttributeValueAnim FE_3_Amount;
    public UILabel FE_4_Text;
    public AttributeValueAnim FE_4_Amount;

    //----------DOZER-----------------------------------------

    private float[] dozer_Mele = new float[] { 0.46f, 0.55f, 0.64f, 0.72f, 0.81f, 0.90f };
    /// <summary>
    /// Tables are indexed by level, from 0 to 5. Each stat comes as a pair at the same index. The
    /// array without _val holds a fraction between 0 and 1. The _val array holds the number passed
    /// to the row with it. For example, Dozer melee at level 2 reads 0.64 and 111. Both arrays of a
    /// pair need six entries, because the methods below read index 5 and any level up to 5.
    /// </summary>
    private float[] dozer_Mele_val = new float[] { 81, 96, 111, 126, 141, 156 };

    /// <summary>
    /// Dozer has melee, rocket and AOE tables but no cannon table; its attack methods mark cannon
    /// unavailable.
    /// </summary>
    private float[] dozer_Rocket = new float[] { 0.20f, 0.28f, 0.35f, 0.43f, 0.51f, 0.59f };
    private float[] dozer_Rocket_val = new float[] { 25, 35, 45, 54, 64, 74 };

    private float[] dozer_AOE = new float[] { 0.14f, 0.22f, 0.30f, 0.37f, 0.44f, 0.51f };
    private float[] dozer_AOE_val = new float[] { 25, 38, 51, 63, 76, 89 };

    /// <summary>
    /// Range has a single entry and is always read at index 0, so it does not change with the
    /// attack level. In every range table of this class, the value is the fraction times 1000: 0.30
    /// gives 300.
    /// </summary>
    private float[] dozer_Range = new float[] { 0.30f };
    private float[] dozer_Range_val = new float[] { 300 };

    /// <summary>
    /// Armour and speed pairs are indexed by the defence level, not by the attack level.
    /// </summary>
    private float[] dozer_Armour = new float[] { 0.51f, 0.56f, 0.61f, 0.67f, 0.72f, 0.77f };
    private float[] dozer_Armour_val = new float[] { 2500, 2750, 3000, 3250, 3500, 3750 };

    private float[] dozer_Speed = new float[] { 0.05f, 0.07f, 0.09f, 0.11f, 0.13f, 0.15f };
    private float[] dozer_Speed_val = new float[] { 20, 28, 37, 45, 54, 62 };


    /// <summary>
    /// Field-effect tables hold values only, with no fractions. They go straight to the FE_n_Amount
    /// components and are indexed by the field-effect level. Cooldown falls from 60 to 39 across
    /// the six levels, while base damage and duration rise.
    /// </summary>
    private float[] dozer_CoolDown_val = new float[] { 60f, 56, 52, 47, 43, 39 };
    private float[] dozer_BaseDamage_val = new float[] { 60f, 66, 72, 78, 84, 90 };
    private float[] dozer_DurationSec_val = new float[] { 6f, 6.6f, 7.2f, 7.8f, 8.4f, 9f };


    //-------------SHAKTHI-------------------------------------------

    private float[] shakthi_Mele = new float[] { 0.46f, 0.55f, 0.63f, 0.71f, 0.80f, 0.89f };
    /// <summary>
    /// Shakthi has melee and cannon but no rocket or AOE tables; both attack methods report those
    /// two rows as unavailable.
    /// </summary>
    private float[] shakthi_Mele_val = new float[] { 80, 95, 110, 124, 139, 154 };

    private float[] shakthi_Cannon = new float[] { 0.29f, 0.34f, 0.39f, 0.44f, 0.50f, 0.55f };
    private float[] shakthi_Cannon_val = new float[] { 44, 52, 60, 68, 76, 84 };

    /// <summary>
    /// Single entry, like Dozer's range: read at index 0 for every attack level, with 0.20 paired
    /// with 200.
    /// </summary>
    private float[] shakthi_Range = new float[] { 0.20f };
    private float[] shakthi_Range_val = new float[] { 200 };

    private float[] shakthi_Armour = new float[] { 0.43f, 0.47f, 0.51f, 0.56f, 0.60f, 0.65f };
    private float[] shakthi_Armour_val = new float[] { 2100, 2310, 2520, 2730, 2940, 3150 };

    private float[] shakthi_Speed = new float[] { 0.15f, 0.18f, 0.20f, 0.23f, 0.26f, 0.29f };
    private float[] shakthi_Speed_val = new float[] { 60, 71, 82, 94, 105, 116 };


    /// <summary>
    /// Two field-effect stats fill the two rows that Shakthi's start method turns on. The range
    /// values here (700 to 1050) are separate from the RangeInfo row value of 200.
    /// </summary>
    private float[] shakthi_CoolDown_val = new float[] { 45f, 42, 39, 36, 32, 29 };
    private float[] shakthi_RangeMeater_val = new float[] { 700f, 770, 840, 910, 980, 1050 };

    //--------HAWKEYE-------------------------------

    private float[] hawkeye_Cannon = new float[] { 0.49f, 0.58f, 0.67f, 0.76f, 0.85f, 0.94f };
    /// <summary>
    /// Hawkeye has no melee table; its attack methods mark melee unavailable.
    /// </summary>
    private float[] hawkeye_Cannon_val = new float[] { 75, 89, 103, 116, 130, 144 };

    private float[] hawkeye_Rocket = new float[] { 0.42f, 0.50f, 0.57f, 0.65f, 0.73f, 0.80f };
    private float[] hawkeye_Rocket_val = new float[] { 53, 63, 72, 82, 91, 101 };

    private float[] hawkeye_AOE = new float[] { 0.30f, 0.36f, 0.42f, 0.47f, 0.53f, 0.58f };
    /// <summary>
    /// Holds the same numbers as hawkeye_Rocket_val but different fractions. The arrays are
    /// separate, so editing one leaves the other unchanged.
    /// </summary>
    private float[] hawkeye_AOE_val = new float[] { 53, 63, 72, 82, 91, 101 };

    private float[] hawkeye_Range = new float[] { 0.35f };
    private float[] hawkeye_Range_val = new float[] { 350 };

    private float[] hawkeye_Armour = new float[] { 0.35f, 0.38f, 0.42f, 0.45f, 0.49f, 0.52f };
    private float[] hawkeye_Armour_val = new float[] { 1700, 1870, 2040, 2210, 2380, 2550 };

    private float[] hawkeye_Speed = new float[] { 0.27f, 0.31f, 0.34f, 0.38f, 0.41f, 0.45f };
    private float[] hawkeye_Speed_val = new float[] { 110, 125, 139, 154, 168, 183 };

    /// <summary>
    /// Three field-effect stats for rows 1 to 3. The third, hawkwye_AOEmeter_val, rises from 100 to
    /// 200 in steps of 20 and sits under the "AOE" label.
    /// </summary>
    private float[] hawkwye_Cooldown_val = new float[] { 30f, 27, 24, 21, 18, 15 };
    private float[] hawkwye_BaseDamage_val = new float[] { 60f, 66, 72, 79, 85, 90 };
    private float[] hawkwye_AOEmeter_val = new float[] { 100f, 120, 140, 160, 180, 200 };

    //----------KNUCKLES-------------------------------------

    private float[] knuckles_Melee = new float[] { 0.52f, 0.62f, 0.71f, 0.81f, 0.90f, 1.00f };
    /// <summary>
    /// Knuckles has melee and AOE but no cannon or rocket tables; the melee and AOE pairs hold
    /// identical numbers.
    /// </summary>
    private float[] knuckles_Melee_val = new float[] { 90, 107, 123, 140, 156, 173 };

    private float[] knuckles_AOE = new float[] { 0.52f, 0.62f, 0.71f, 0.81f, 0.90f, 1.00f };
    private float[] knuckles_AOE_val = new float[] { 90, 107, 123, 140, 156, 173 };

    /// <summary>
    /// Unlike every other rig here, Knuckles' range has six entries and follows the attack level,
    /// so its range row gets previous and new fractions like a weapon row. Level 3 gives 0.165 and
    /// 165.
    /// </summary>
    private float[] knuckles_Range = new float[] { 0.15f, 0.155f, 0.16f, 0.165f, 0.17f, 0.175f };
    private float[] knuckles_Range_val = new float[] { 150, 155, 160, 165, 170, 175 };

    private float[] knuckles_Armour = new float[] { 0.45f, 0.50f, 0.54f, 0.59f, 0.63f, 0.68f };
    private float[] knuckles_Armour_val = new float[] { 2200, 2420, 2640, 2860, 3080, 3300 };

    private float[] knuckles_Speed = new float[] { 0.15f, 0.18f, 0.20f, 0.23f, 0.26f, 0.29f };
    private float[] knuckles_Speed_val = new float[] { 60, 71, 82, 94, 105, 116 };


    private float[] knuckles_CoolDown_val = new float[] { 45f, 42, 39, 36, 32, 29 };
    /// <summary>
    /// Base damage climbs from 188 to 666, a wider spread than any other field-effect damage table
    /// in this class.
    /// </summary>
    private float[] knuckles_BaseDamge_val = new float[] { 188f, 238, 304, 391, 506, 666 };
    private float[] knuckles_Duration_val = new float[] { 6f, 6.6f, 7.2f, 7.8f, 8.4f, 9f };



    //--------URANA------------------------------------------------

    private float[] urana_Cannon = new float[] { 0.39f, 0.46f, 0.53f, 0.60f, 0.68f, 0.75f };
    /// <summary>
    /// Urana has cannon, rocket and AOE but no melee table.
    /// </summary>
    private float[] urana_Cannon_val = new float[] { 60, 71, 82, 93, 104, 115 };

    private float[] urana_Rocket = new float[] { 0.50f, 0.59f, 0.68f, 0.77f, 0.86f, 0.95f };
    private float[] urana_Rocket_val = new float[] { 63, 71, 80, 91, 104, 120 };

    private float[] urana_AOE = new float[] { 0.36f, 0.43f, 0.50f, 0.56f, 0.63f, 0.69f };
    private float[] urana_AOE_val = new float[] { 63, 71, 86, 97, 109, 120 };

    /// <summary>
    /// A fraction of 1.00 with 1000, the largest range in these tables; like most rigs it has a
    /// single entry read at index 0.
    /// </summary>
    private float[] urana_Range = new float[] { 1.00f };
    private float[] urana_Range_val = new float[] { 1000 };

    private float[] urana_Armour = new float[] { 0.31f, 0.34f, 0.37f, 0.40f, 0.43f, 0.46f };
    private float[] urana_Armour_val = new float[] { 1500, 1650, 1800, 1950, 2100, 2250 };

    /// <summary>
    /// Speed starts at 0.74 and reaches 1.00 at level 5, far above the other rigs' speed fractions.
    /// </summary>
    private float[] urana_Speed = new float[] { 0.74f, 0.79f, 0.84f, 0.90f, 0.95f, 1.00f };
    private float[] urana_Speed_val = new float[] { 300, 321, 342, 363, 384, 405 };


    private float[] urana_CoolDown_val = new float[] { 30f, 28, 26, 24, 22, 20 };
    private float[] urana_BaseDamage_val = new float[] { 30f, 33, 36, 39, 42, 45 };
    /// <summary>
    /// Urana has four field-effect stats, matching the four rows its start method shows: cooldown,
    /// base damage, freeze radius and duration.
    /// </summary>
    private float[] urana_FreezeRad_val = new float[] { 300f, 330, 360, 390, 420, 450 };
    private float[] urana_DurationSec_val = new float[] { 6f, 6.6f, 7.2f, 7.8f, 8.4f, 9f };


    //------THRAXIS--------------------------------------

    private float[] thraxis_Cannon = new float[] { 0.52f, 0.62f, 0.71f, 0.81f, 0.90f, 1.00f };
    /// <summary>
    /// Thraxis has cannon, rocket and AOE but no melee table. Its armour fraction reaches 1.00 at
    /// level 5, and its speed table is the lowest here.
    /// </summary>
    private float[] thraxis_Cannon_val = new float[] { 80, 95, 110, 124, 139, 154 };

    private float[] thraxis_Rocket = new float[] { 0.41f, 0.49f, 0.56f, 0.64f, 0.72f, 0.79f };
    private float[] thraxis_Rocket_val = new float[] { 52, 62, 71, 81, 90, 100 };

    private float[] thraxis_AOE = new float[] { 0.30f, 0.36f, 0.41f, 0.47f, 0.52f, 0.58f };
    private float[] thraxis_AOE_val = new float[] { 52, 62, 71, 81, 90, 100 };

    private float[] thraxis_Range = new float[] { 0.25f };
    private float[] thraxis_Range_val = new float[] { 250 };

    private float[] thraxis_Armour = new float[] { 0.67f, 0.73f, 0.80f, 0.87f, 0.93f, 1.00f };
    private float[] thraxis_Armour_val = new float[] { 3250, 3575, 3900, 4225, 4550, 4875 };

    private float[] thraxis_Speed = new float[] { 0.04f, 0.05f, 0.07f, 0.08f, 0.10f, 0.12f };
    private float[] thraxis_Speed_val = new float[] { 15, 21, 28, 34, 41, 47 };


    private float[] thraxis_CoolDown_val = new float[] { 30f, 28, 26, 24, 22, 20 };
    /// <summary>
    /// Single entry, read at index 0 for every field-effect level, so the damage row shows the same
    /// number after each upgrade.
    /// </summary>
    private float[] thraxis_Damage_val = new float[] { 10001 };
    private float[] thraxis_RangeMeter_val = new float[] { 300f, 330, 360, 390, 420, 450 };
    private float[] thraxis_DurationSec_val = new float[] { 6f, 6.6f, 7.2f, 7.8f, 8.4f, 9f };



    //--------NEMISIS-------------------------

    private float[] nemisis_Cannon = new float[] { 0.34f, 0.41f, 0.48f, 0.55f, 0.61f, 0.68f };
    /// <summary>
    /// Nemisis has cannon, rocket and AOE but no melee table.
    /// </summary>
    private float[] nemisis_Cannon_val = new float[] { 53, 63, 74, 84, 95, 105 };

    private float[] nemisis_Rocket = new float[] { 0.52f, 0.61f, 0.71f, 0.81f, 0.90f, 1.00f };
    private float[] nemisis_Rocket_val = new float[] { 65, 77, 89, 102, 114, 126 };

    private float[] nemisis_AOE = new float[] { 0.37f, 0.45f, 0.52f, 0.59f, 0.66f, 0.73f };
    private float[] nemisis_AOE_val = new float[] { 65, 77, 89, 102, 114, 126 };

    private float[] nemisis_Range = new float[] { 0.35f };
    private float[] nemisis_Range_val = new float[] { 350 };

    private float[] nemisis_Armour = new float[] { 0.67f, 0.70f, 0.74f, 0.78f, 0.81f, 0.85f };
    private float[] nemisis_Armour_val = new float[] { 2750, 3025, 3300, 3575, 3850, 4125 };

    private float[] nemisis_Speed = new float[] { 0.06f, 0.08f, 0.105f, 0.127f, 0.149f, 0.170f };
    private float[] nemisis_Speed_val = new float[] { 25, 34, 43, 51, 60, 69 };

    private float[] nemisis_CoolDown_val = new float[] { 60.00f, 56.00f, 52.00f, 47.00f, 43.00f, 39.00f };
    private float[] nemisis_Damage_val = new float[] { 360.00f, 396.00f, 432.00f, 468.00f, 504.00f, 540.00f };
    /// <summary>
    /// Single entry like thraxis_Damage_val: the range row stays constant. The other three Nemisis
    /// field-effect tables have six entries.
    /// </summary>
    private float[] nemisis_RangeMeter_val = new float[] { 10001 };
    /// <summary>
    /// These values are passed along with the ".00 %" string, the only field-effect row given a
    /// second argument.
    /// </summary>
    private float[] nemisis_Instakill_val = new float[] { 10.00f, 12.00f, 14.00f, 16.00f, 18.00f, 20.00f };
    //------------REI------------------------------
    private float[] rei_Mele = new float[] { 0.50f, 0.59f, 0.68f, 0.77f, 0.86f, 0.95f };
    /// <summary>
    /// Rei has melee and cannon only; its attack methods mark rocket and AOE unavailable.
    /// </summary>
    private float[] rei_Mele_val = new float[] { 86, 102, 118, 133, 149, 165 };

    private float[] rei_Cannon = new float[] { 0.25f, 0.29f, 0.33f, 0.38f, 0.42f, 0.47f };
    private float[] rei_Cannon_val = new float[] { 38, 45, 52, 58, 65, 72 };

    private float[] rei_Range = new float[] { 0.25f };
    private float[] rei_Range_val = new float[] { 250 };

    private float[] rei_Armour = new float[] { 0.39f, 0.43f, 0.47f, 0.51f, 0.55f, 0.58f };
    private float[] rei_Armour_val = new float[] { 1900, 2090, 2280, 2470, 2660, 2850 };

    private float[] rei_Speed = new float[] { 0.49f, 0.53f, 0.56f, 0.60f, 0.63f, 0.67f };
    private float[] rei_Speed_val = new float[] { 200, 214, 228, 242, 256, 270 };

    /// <summary>
    /// Two field-effect stats. Ghost duration fills row 1 and cooldown row 2, the reverse of the
    /// rigs that put cooldown first.
    /// </summary>
    private float[] rei_ghostDuration_val = new float[] { 15f, 19, 23, 27, 31, 35 };
    private float[] rei_coolDown_val = new float[] { 30f, 26, 22, 18, 14, 10 };

    //--------------------------------------------------------------

    public void ShowAttributesFirstTime_FE(int RigID, int fieldEffectLevel)
	{
		// RigID picks the rig's tables: 0 Dozer, 1 Shakthi, 2 Hawkeye, 3 Urana, 4 Knuckles, 5
		// Thraxis, 6 Nemisis, 7 Rei. Any other id, negative ones included, falls to the Dozer
		// tables. The other five dispatchers use the same mapping, so adding a rig means adding a
		// case to all six.
		switch (RigID)
		{
			case 0:
				SetAttribute_DOZER_Start_FE(fieldEffectLevel);
				break;
			case 1:
				SetAttribute_SHAKTHI_Start_FE(fieldEffectLevel);
				break;
			case 2:
				SetAttribute_HAWKEYE_Start_FE(fieldEffectLevel);
				break;
			case 3:
				SetAttribute_URANA_Start_FE(fieldEffectLevel);
				break;
			case 4:
				SetAttribute_KNUCKLES_Start_FE(fieldEffectLevel);
				break;
			case 5:
				SetAttribute_THRAXIS_Start_FE(fieldEffectLevel);
				break;
			case 6:
				SetAttribute_NEMISIS_Start_FE(fieldEffectLevel);
				break;
			case 7:
				SetAttribute_REI_Start_FE(fieldEffectLevel);
				break;
			default:
				SetAttribute_DOZER_Start_FE(fieldEffectLevel);
				break;
		}
	}

	/// <summary>
	/// Sets the armour and speed rows for a defence level without an upgrade step. Level 0 is valid
	/// here because no level-1 index is read. Levels above 5 throw IndexOutOfRangeException.
	/// </summary>
	public void ShowAttributesFirstTime_Defence(int RigID, int defenceLevel)
    {
        switch (RigID)
        {
            case 0:
                SetAttribute_DOZER_Start_Defence(defenceLevel);
                break;
            case 1:
                SetAttribute_SHAKTHI_Start_Defence(defenceLevel);
                break;
            case 2:
                SetAttribute_HAWKEYE_Start_Defence(defenceLevel);
                break;
            case 3:
                SetAttribute_URANA_Start_Defence(defenceLevel);
                break;
            case 4:
                SetAttribute_KNUCKLES_Start_Defence(defenceLevel);
                break;
            case 5:
                SetAttribute_THRAXIS_Start_Defence(defenceLevel);
                break;
            case 6:
                SetAttribute_NEMISIS_Start_Defence(defenceLevel);
                break;
            case 7:
                SetAttribute_REI_Start_Defence(defenceLevel);
                break;
            default:
                SetAttribute_DOZER_Start_Defence(defenceLevel);
                break;
        }
    }

    /// <summary>
    /// Fills the five weapon rows for an attack level. In every rig's start-attack method, each of
    /// the five rows receives either values or an unavailability call, so no row keeps data from
    /// the rig shown before.
    /// </summary>
    public void ShowAttributesFirstTime_Attack(int RigID, int attackLevel)
    {
        switch (RigID)
        {
            case 0:
                SetAttribute_DOZER_Start_Attack(attackLevel);
                break;
            case 1:
                SetAttribute_SHAKTHI_Start_Attack(attackLevel);
                break;
            case 2:
                SetAttribute_HAWKEYE_Start_Attack(attackLevel);
                break;
            case 3:
                SetAttribute_URANA_Start_Attack(attackLevel);
                break;
            case 4:
                SetAttribute_KNUCKLES_Start_Attack(attackLevel);
                break;
            case 5:
                SetAttribute_THRAXIS_Start_Attack(attackLevel);
                break;
            case 6:
                SetAttribute_NEMISIS_Start_Attack(attackLevel);
                break;
            case 7:
                SetAttribute_REI_Start_Attack(attackLevel);
                break;
            default:
                SetAttribute_DOZER_Start_Attack(attackLevel);
                break;
        }
    }

    public void UpgradeOnFieldEffect(int RigID, int fieldEffectLevel)
    {
        // Level 0 is skipped because the upgrade methods read index level-1; level 0 would read
        // index -1 and throw inside the coroutine. Levels above 5 also throw there, since every
        // levelled table holds six entries.
        if (fieldEffectLevel >= 1)
            StartCoroutine(UpgradeOnFieldEffectDelay(RigID, fieldEffectLevel));
    }

    /// <summary>
    /// Waits 0.6 s and then applies the new field-effect values. The coroutine runs on this
    /// component, so deactivating or destroying its GameObject during the wait stops it, and that
    /// update is never applied. Several calls made within the wait each run their own coroutine and
    /// apply in the order they were started.
    /// </summary>
    IEnumerator UpgradeOnFieldEffectDelay(int RigID, int fieldEffectLevel)
    {
        // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the update waits until time
        // runs again.
        yield return new WaitForSeconds(0.6f);

        // Same RigID mapping as the start dispatchers, with Dozer as the fallback for unknown ids.
        switch (RigID)
        {
            case 0:
                SetAttribute_DOZER_FE(fieldEffectLevel);
                break;
            case 1:
                SetAttribute_SHAKTHI_FE(fieldEffectLevel);
                break;
            case 2:
                SetAttribute_HAWKEYE_FE(fieldEffectLevel);
                break;
            case 3:
                SetAttribute_URANA_FE(fieldEffectLevel);
                break;
            case 4:
                SetAttribute_KNUCKLES_FE(fieldEffectLevel);
                break;
            case 5:
                SetAttribute_THRAXIS_FE(fieldEffectLevel);
                break;
            case 6:
                SetAttribute_NEMISIS_FE(fieldEffectLevel);
                break;
            case 7:
                SetAttribute_REI_FE(fieldEffectLevel);
                break;
            default:
                SetAttribute_DOZER_FE(fieldEffectLevel);
                break;
        }
    }

    public void UpgradeOnDefence(int RigID, int defenceLevel)
    {
        // Same guard as the field-effect path. For defenceLevel 3, the rows get fractions from
        // indexes 2 and 3 and the value from index 3.
        if (defenceLevel >= 1)
            StartCoroutine(UpgradeOnDefenceDelay(RigID, defenceLevel));
    }

    /// <summary>
    /// Same 0.6 s delay and lifetime rules as the field-effect coroutine, then a dispatch to the
    /// rig's defence upgrade method.
    /// </summary>
    IEnumerator UpgradeOnDefenceDelay(int RigID, int defenceLevel)
    {
        yield return new WaitForSeconds(0.6f);

        switch (RigID)
        {
            case 0:
                SetAttribute_DOZER_Defence(defenceLevel);
                break;
            case 1:
                SetAttribute_SHAKTHI_Defence(defenceLevel);
                break;
            case 2:
                SetAttribute_HAWKEYE_Defence(defenceLevel);
                break;
            case 3:
                SetAttribute_URANA_Defence(defenceLevel);
                break;
            case 4:
                SetAttribute_KNUCKLES_Defence(defenceLevel);
                break;
            case 5:
                SetAttribute_THRAXIS_Defence(defenceLevel);
                break;
            case 6:
                SetAttribute_NEMISIS_Defence(defenceLevel);
                break;
            case 7:
                SetAttribute_REI_Defence(defenceLevel);
                break;
            default:
                SetAttribute_DOZER_Defence(defenceLevel);
                break;
        }
    }

    public void UopgradeOnAttack(int RigID, int attackLevel)
    {
        // Same level guard as the other two upgrade paths. Knuckles' range row is also read at
        // attackLevel-1 here, so level 0 would fail for it too.
        if (attackLevel >= 1)
            StartCoroutine(UopgradeOnAttackDelay(RigID, attackLevel));
    }

    /// <summary>
    /// After the 0.6 s wait, dispatches to the rig's attack upgrade method. Unknown ids fall back
    /// to Dozer.
    /// </summary>
    IEnumerator UopgradeOnAttackDelay(int RigID, int attackLevel)
    {
        yield return new WaitForSeconds(0.6f);

        switch (RigID)
        {
            case 0:
                SetAttribute_DOZER_Attack(attackLevel);
                break;
            case 1:
                SetAttribute_SHAKTHI_Attack(attackLevel);
                break;
            case 2:
                SetAttribute_HAWKEYE_Attack(attackLevel);
                break;
            case 3:
                SetAttribute_URANA_Attack(attackLevel);
                break;
            case 4:
                SetAttribute_KNUCKLES_Attack(attackLevel);
                break;
            case 5:
                SetAttribute_THRAXIS_Attack(attackLevel);
                break;
            case 6:
                SetAttribute_NEMISIS_Attack(attackLevel);
                break;
            case 7:
                SetAttribute_REI_Attack(attackLevel);
                break;
            default:
                SetAttribute_DOZER_Attack(attackLevel);
                break;
        }
    }

    //-----------------------DOZER-----------------------------------------

    private void SetAttribute_DOZER_Start_FE(int fieldEffectLevel)
    {
        // All four rows get an explicit visibility call every time, because the rig shown before
        // may have used a different number of rows. Dozer uses three.
        FE_1_Text.gameObject.SetActive(true);
        FE_1_Amount.gameObject.SetActive(true);

        FE_2_Text.gameObject.SetActive(true);
        FE_2_Amount.gameObject.SetActive(true);

        FE_3_Text.gameObject.SetActive(true);
        FE_3_Amount.gameObject.SetActive(true);

        // Row 4 is hidden, and SetAttribute_DOZER_FE never writes FE_4_Amount.
        FE_4_Text.gameObject.SetActive(false);
        FE_4_Amount.gameObject.SetActive(false);

        FE_1_Text.text = "COOL DOWN";
        FE_2_Text.text = "BASE DAMAGE";
        // In a regular C# string, "\\" is one backslash, so the label reads DURATION\SEC.
        FE_3_Text.text = "DURATION\\SEC";

        // Start methods set the amounts through ChangeValueOnly; the upgrade methods use
        // ChangeValueAndPlayAnimation on the same rows.
        FE_1_Amount.ChangeValueOnly(dozer_CoolDown_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueOnly(dozer_BaseDamage_val[fieldEffectLevel]);
        FE_3_Amount.ChangeValueOnly(dozer_DurationSec_val[fieldEffectLevel]);
    }


    /// <summary>
    /// The last argument is always index 5, the top level's fraction. At defenceLevel 1, ArmorInfo
    /// gets ("ARMOR", 2750, 0.56, 0.77) and SpeedInfo gets ("SPEED", 28, 0.07, 0.15).
    /// </summary>
    private void SetAttribute_DOZER_Start_Defence(int defenceLevel)
    {
        ArmorInfo.InformInitialValues("ARMOR", dozer_Armour_val[defenceLevel], dozer_Armour[defenceLevel], dozer_Armour[5]);
        SpeedInfo.InformInitialValues("SPEED", dozer_Speed_val[defenceLevel], dozer_Speed[defenceLevel], dozer_Speed[5]);
    }

    /// <summary>
    /// At attackLevel 0, MeleeInfo gets ("MELEE", 81, 0.46, 0.90), RocketsInfo gets ("ROCKET", 25,
    /// 0.20, 0.59) and AOEInfo gets ("AOE", 25, 0.14, 0.51).
    /// </summary>
    private void SetAttribute_DOZER_Start_Attack(int attackLevel)
    {
        MeleeInfo.InformInitialValues("MELEE", dozer_Mele_val[attackLevel], dozer_Mele[attackLevel], dozer_Mele[5]);
        CannonInfo.InformUnAvailability("CANNON");
        RocketsInfo.InformInitialValues("ROCKET", dozer_Rocket_val[attackLevel], dozer_Rocket[attackLevel], dozer_Rocket[5]);
        AOEInfo.InformInitialValues("AOE", dozer_AOE_val[attackLevel], dozer_AOE[attackLevel], dozer_AOE[5]);
        // The one-entry range table fills both the current and the top fraction slot with index 0,
        // so the two are equal (0.30).
        RangeInfo.InformInitialValues("RANGE", dozer_Range_val[0], dozer_Range[0], dozer_Range[0]);

    }


    /// <summary>
    /// Only the amounts change. Labels and visible rows are the ones left by
    /// SetAttribute_DOZER_Start_FE, so that method must have run for Dozer first. At level 3 the
    /// rows get 47, 78 and 7.8.
    /// </summary>
    private void SetAttribute_DOZER_FE(int fieldEffectLevel)
    {
        FE_1_Amount.ChangeValueAndPlayAnimation(dozer_CoolDown_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueAndPlayAnimation(dozer_BaseDamage_val[fieldEffectLevel]);
        FE_3_Amount.ChangeValueAndPlayAnimation(dozer_DurationSec_val[fieldEffectLevel]);
    }
    /// <summary>
    /// Previous fraction from defenceLevel-1, new fraction and value from defenceLevel. At level 2:
    /// ArmorInfo.InformUpgrades(0.56, 0.61, 3000) and SpeedInfo.InformUpgrades(0.07, 0.09, 37).
    /// </summary>
    private void SetAttribute_DOZER_Defence(int defenceLevel)
    {
        ArmorInfo.InformUpgrades(dozer_Armour[defenceLevel - 1], dozer_Armour[defenceLevel], dozer_Armour_val[defenceLevel]);
        SpeedInfo.InformUpgrades(dozer_Speed[defenceLevel - 1], dozer_Speed[defenceLevel], dozer_Speed_val[defenceLevel]);

    }
    /// <summary>
    /// At attackLevel 5, melee gets (0.81, 0.90, 156), rocket gets (0.51, 0.59, 74) and AOE gets
    /// (0.44, 0.51, 89).
    /// </summary>
    private void SetAttribute_DOZER_Attack(int attackLevel)
    {
        MeleeInfo.InformUpgrades(dozer_Mele[attackLevel - 1], dozer_Mele[attackLevel], dozer_Mele_val[attackLevel]);
        // The unavailability call is repeated on each upgrade, matching the start path.
        CannonInfo.InformUnAvailability("CANNON");
        RocketsInfo.InformUpgrades(dozer_Rocket[attackLevel - 1], dozer_Rocket[attackLevel], dozer_Rocket_val[attackLevel]);
        AOEInfo.InformUpgrades(dozer_AOE[attackLevel - 1], dozer_AOE[attackLevel], dozer_AOE_val[attackLevel]);
        // Range passes the same fraction as both old and new, because the table does not vary with
        // level.
        RangeInfo.InformUpgrades(dozer_Range[0], dozer_Range[0], dozer_Range_val[0]);
    }


    //------------SHAKTHI----------------------------------

    private void SetAttribute_SHAKTHI_Start_FE(int fieldEffectLevel)
    {
        // Shakthi shows two rows, so rows 3 and 4 are switched off.
        FE_1_Text.gameObject.SetActive(true);
        FE_1_Amount.gameObject.SetActive(true);

        FE_2_Text.gameObject.SetActive(true);
        FE_2_Amount.gameObject.SetActive(true);

        FE_3_Text.gameObject.SetActive(false);
        FE_3_Amount.gameObject.SetActive(false);

        FE_4_Text.gameObject.SetActive(false);
        FE_4_Amount.gameObject.SetActive(false);


        FE_1_Text.text = "COOL DOWN";
        // This row shows shakthi_RangeMeater_val, from 700 to 1050, not the RangeInfo value.
        FE_2_Text.text = "RANGE";

        FE_1_Amount.ChangeValueOnly(shakthi_CoolDown_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueOnly(shakthi_RangeMeater_val[fieldEffectLevel]);
    }

    /// <summary>
    /// At defenceLevel 4: ("ARMOR", 2940, 0.60, 0.65) and ("SPEED", 105, 0.26, 0.29).
    /// </summary>
    private void SetAttribute_SHAKTHI_Start_Defence(int defenceLevel)
    {
        ArmorInfo.InformInitialValues("ARMOR", shakthi_Armour_val[defenceLevel], shakthi_Armour[defenceLevel], shakthi_Armour[5]);
        SpeedInfo.InformInitialValues("SPEED", shakthi_Speed_val[defenceLevel], shakthi_Speed[defenceLevel], shakthi_Speed[5]);
    }

    /// <summary>
    /// At attackLevel 0, cannon gets ("CANNON", 44, 0.29, 0.55) and melee gets ("MELEE", 80, 0.46,
    /// 0.89).
    /// </summary>
    private void SetAttribute_SHAKTHI_Start_Attack(int attackLevel)
    {
        MeleeInfo.InformInitialValues("MELEE", shakthi_Mele_val[attackLevel], shakthi_Mele[attackLevel], shakthi_Mele[5]);
        CannonInfo.InformInitialValues("CANNON", shakthi_Cannon_val[attackLevel], shakthi_Cannon[attackLevel], shakthi_Cannon[5]);
        // Rocket and AOE have no Shakthi tables, so both rows are marked unavailable.
        RocketsInfo.InformUnAvailability("ROCKET");
        AOEInfo.InformUnAvailability("AOE");
        RangeInfo.InformInitialValues("RANGE", shakthi_Range_val[0], shakthi_Range[0], shakthi_Range[0]);

    }

    /// <summary>
    /// Only rows 1 and 2 are updated, matching the two rows the start method shows.
    /// </summary>
    private void SetAttribute_SHAKTHI_FE(int fieldEffectLevel)
    {
        FE_1_Amount.ChangeValueAndPlayAnimation(shakthi_CoolDown_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueAndPlayAnimation(shakthi_RangeMeater_val[fieldEffectLevel]);
    }
    /// <summary>
    /// At defenceLevel 1: armour (0.43, 0.47, 2310) and speed (0.15, 0.18, 71).
    /// </summary>
    private void SetAttribute_SHAKTHI_Defence(int defenceLevel)
    {
        ArmorInfo.InformUpgrades(shakthi_Armour[defenceLevel - 1], shakthi_Armour[defenceLevel], shakthi_Armour_val[defenceLevel]);
        SpeedInfo.InformUpgrades(shakthi_Speed[defenceLevel - 1], shakthi_Speed[defenceLevel], shakthi_Speed_val[defenceLevel]);

    }
    /// <summary>
    /// At attackLevel 2, cannon gets (0.34, 0.39, 60) and melee gets (0.55, 0.63, 110).
    /// </summary>
    private void SetAttribute_SHAKTHI_Attack(int attackLevel)
    {
        MeleeInfo.InformUpgrades(shakthi_Mele[attackLevel - 1], shakthi_Mele[attackLevel], shakthi_Mele_val[attackLevel]);
        CannonInfo.InformUpgrades(shakthi_Cannon[attackLevel - 1], shakthi_Cannon[attackLevel], shakthi_Cannon_val[attackLevel]);
        RocketsInfo.InformUnAvailability("ROCKET");
        AOEInfo.InformUnAvailability("AOE");
        RangeInfo.InformUpgrades(shakthi_Range[0], shakthi_Range[0], shakthi_Range_val[0]);
    }

    //-----------------HAWKEYE-----------------------------------------

    private void SetAttribute_HAWKEYE_Start_FE(int fieldEffectLevel)
    {
        // Hawkeye shows three rows; row 4 is hidden.
        FE_1_Text.gameObject.SetActive(true);
        FE_1_Amount.gameObject.SetActive(true);

        FE_2_Text.gameObject.SetActive(true);
        FE_2_Amount.gameObject.SetActive(true);

        FE_3_Text.gameObject.SetActive(true);
        FE_3_Amount.gameObject.SetActive(true);

        FE_4_Text.gameObject.SetActive(false);
        FE_4_Amount.gameObject.SetActive(false);

        FE_1_Text.text = "COOL DOWN";
        FE_2_Text.text = "BASE DAMAGE";
        FE_3_Text.text = "AOE";

        // Values come from the hawkwye_ tables; at level 0 they are 30, 60 and 100.
        FE_1_Amount.ChangeValueOnly(hawkwye_Cooldown_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueOnly(hawkwye_BaseDamage_val[fieldEffectLevel]);
        FE_3_Amount.ChangeValueOnly(hawkwye_AOEmeter_val[fieldEffectLevel]);
    }

    /// <summary>
    /// At defenceLevel 0: ("ARMOR", 1700, 0.35, 0.52) and ("SPEED", 110, 0.27, 0.45).
    /// </summary>
    private void SetAttribute_HAWKEYE_Start_Defence(int defenceLevel)
    {
        ArmorInfo.InformInitialValues("ARMOR", hawkeye_Armour_val[defenceLevel], hawkeye_Armour[defenceLevel], hawkeye_Armour[5]);
        SpeedInfo.InformInitialValues("SPEED", hawkeye_Speed_val[defenceLevel], hawkeye_Speed[defenceLevel], hawkeye_Speed[5]);
    }

    /// <summary>
    /// Melee is unavailable. At attackLevel 1, cannon gets ("CANNON", 89, 0.58, 0.94).
    /// </summary>
    private void SetAttribute_HAWKEYE_Start_Attack(int attackLevel)
    {
        MeleeInfo.InformUnAvailability("MELEE");
        CannonInfo.InformInitialValues("CANNON", hawkeye_Cannon_val[attackLevel], hawkeye_Cannon[attackLevel], hawkeye_Cannon[5]);
        RocketsInfo.InformInitialValues("ROCKET", hawkeye_Rocket_val[attackLevel], hawkeye_Rocket[attackLevel], hawkeye_Rocket[5]);
        AOEInfo.InformInitialValues("AOE", hawkeye_AOE_val[attackLevel], hawkeye_AOE[attackLevel], hawkeye_AOE[5]);
        RangeInfo.InformInitialValues("RANGE", hawkeye_Range_val[0], hawkeye_Range[0], hawkeye_Range[0]);
    }

    /// <summary>
    /// Updates the three visible rows; at level 5 they get 15, 90 and 200.
    /// </summary>
    private void SetAttribute_HAWKEYE_FE(int fieldEffectLevel)
    {
        FE_1_Amount.ChangeValueAndPlayAnimation(hawkwye_Cooldown_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueAndPlayAnimation(hawkwye_BaseDamage_val[fieldEffectLevel]);
        FE_3_Amount.ChangeValueAndPlayAnimation(hawkwye_AOEmeter_val[fieldEffectLevel]);
    }
    /// <summary>
    /// At defenceLevel 5: armour (0.49, 0.52, 2550) and speed (0.41, 0.45, 183).
    /// </summary>
    private void SetAttribute_HAWKEYE_Defence(int defenceLevel)
    {
        ArmorInfo.InformUpgrades(hawkeye_Armour[defenceLevel - 1], hawkeye_Armour[defenceLevel], hawkeye_Armour_val[defenceLevel]);
        SpeedInfo.InformUpgrades(hawkeye_Speed[defenceLevel - 1], hawkeye_Speed[defenceLevel], hawkeye_Speed_val[defenceLevel]);

    }
    /// <summary>
    /// At attackLevel 3: cannon (0.67, 0.76, 116), rocket (0.57, 0.65, 82), AOE (0.42, 0.47, 82).
    /// </summary>
    private void SetAttribute_HAWKEYE_Attack(int attackLevel)
    {
        MeleeInfo.InformUnAvailability("MELEE");
        CannonInfo.InformUpgrades(hawkeye_Cannon[attackLevel - 1], hawkeye_Cannon[attackLevel], hawkeye_Cannon_val[attackLevel]);
        RocketsInfo.InformUpgrades(hawkeye_Rocket[attackLevel - 1], hawkeye_Rocket[attackLevel], hawkeye_Rocket_val[attackLevel]);
        AOEInfo.InformUpgrades(hawkeye_AOE[attackLevel - 1], hawkeye_AOE[attackLevel], hawkeye_AOE_val[attackLevel]);
        RangeInfo.InformUpgrades(hawkeye_Range[0], hawkeye_Range[0], hawkeye_Range_val[0]);
    }





    //----------URANA--------------------------------------

    private void SetAttribute_URANA_Start_FE(int fieldEffectLevel)

    {
        // Urana uses all four rows, so all four pairs are switched on.
        FE_1_Text.gameObject.SetActive(true);
        FE_1_Amount.gameObject.SetActive(true);

        FE_2_Text.gameObject.SetActive(true);
        FE_2_Amount.gameObject.SetActive(true);

        FE_3_Text.gameObject.SetActive(true);
        FE_3_Amount.gameObject.SetActive(true);

        FE_4_Text.gameObject.SetActive(true);
        FE_4_Amount.gameObject.SetActive(true);


        FE_1_Text.text = "COOL DOWN";
        FE_2_Text.text = "BASE DAMAGE";
        // The third label pairs with urana_FreezeRad_val, from 300 to 450.
        FE_3_Text.text = "FREEZE RADIUS";
        FE_4_Text.text = "DURATION\\SEC";

        FE_1_Amount.ChangeValueOnly(urana_CoolDown_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueOnly(urana_BaseDamage_val[fieldEffectLevel]);
        FE_3_Amount.ChangeValueOnly(urana_FreezeRad_val[fieldEffectLevel]);
        FE_4_Amount.ChangeValueOnly(urana_DurationSec_val[fieldEffectLevel]);
    }

    /// <summary>
    /// At defenceLevel 2: ("ARMOR", 1800, 0.37, 0.46) and ("SPEED", 342, 0.84, 1.00).
    /// </summary>
    private void SetAttribute_URANA_Start_Defence(int defenceLevel)
    {
        ArmorInfo.InformInitialValues("ARMOR", urana_Armour_val[defenceLevel], urana_Armour[defenceLevel], urana_Armour[5]);
        SpeedInfo.InformInitialValues("SPEED", urana_Speed_val[defenceLevel], urana_Speed[defenceLevel], urana_Speed[5]);
    }

    /// <summary>
    /// Melee is unavailable. At attackLevel 0, rocket gets ("ROCKET", 63, 0.50, 0.95).
    /// </summary>
    private void SetAttribute_URANA_Start_Attack(int attackLevel)
    {

        MeleeInfo.InformUnAvailability("MELEE");
        CannonInfo.InformInitialValues("CANNON", urana_Cannon_val[attackLevel], urana_Cannon[attackLevel], urana_Cannon[5]);
        RocketsInfo.InformInitialValues("ROCKET", urana_Rocket_val[attackLevel], urana_Rocket[attackLevel], urana_Rocket[5]);
        AOEInfo.InformInitialValues("AOE", urana_AOE_val[attackLevel], urana_AOE[attackLevel], urana_AOE[5]);
        RangeInfo.InformInitialValues("RANGE", urana_Range_val[0], urana_Range[0], urana_Range[0]);
    }

    /// <summary>
    /// Updates all four rows; at level 4 they get 22, 42, 420 and 8.4.
    /// </summary>
    private void SetAttribute_URANA_FE(int fieldEffectLevel)
    {
        FE_1_Amount.ChangeValueAndPlayAnimation(urana_CoolDown_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueAndPlayAnimation(urana_BaseDamage_val[fieldEffectLevel]);
        FE_3_Amount.ChangeValueAndPlayAnimation(urana_FreezeRad_val[fieldEffectLevel]);
        FE_4_Amount.ChangeValueAndPlayAnimation(urana_DurationSec_val[fieldEffectLevel]);
    }
    /// <summary>
    /// At defenceLevel 3: armour (0.37, 0.40, 1950) and speed (0.84, 0.90, 363).
    /// </summary>
    private void SetAttribute_URANA_Defence(int defenceLevel)
    {
        ArmorInfo.InformUpgrades(urana_Armour[defenceLevel - 1], urana_Armour[defenceLevel], urana_Armour_val[defenceLevel]);
        SpeedInfo.InformUpgrades(urana_Speed[defenceLevel - 1], urana_Speed[defenceLevel], urana_Speed_val[defenceLevel]);


    }
    /// <summary>
    /// At attackLevel 2: cannon (0.46, 0.53, 82), rocket (0.59, 0.68, 80), AOE (0.43, 0.50, 86).
    /// </summary>
    private void SetAttribute_URANA_Attack(int attackLevel)
    {
        MeleeInfo.InformUnAvailability("MELEE");
        CannonInfo.InformUpgrades(urana_Cannon[attackLevel - 1], urana_Cannon[attackLevel], urana_Cannon_val[attackLevel]);
        RocketsInfo.InformUpgrades(urana_Rocket[attackLevel - 1], urana_Rocket[attackLevel], urana_Rocket_val[attackLevel]);
        AOEInfo.InformUpgrades(urana_AOE[attackLevel - 1], urana_AOE[attackLevel], urana_AOE_val[attackLevel]);
        RangeInfo.InformInitialValues("RANGE", urana_Range_val[0], urana_Range[0], urana_Range[0]);
    }


    //-----------KNUCKLES------------------------------------

    private void SetAttribute_KNUCKLES_Start_FE(int fieldEffectLevel)
    {
        // Knuckles shows three rows; row 4 is hidden.
        FE_1_Text.gameObject.SetActive(true);
        FE_1_Amount.gameObject.SetActive(true);

        FE_2_Text.gameObject.SetActive(true);
        FE_2_Amount.gameObject.SetActive(true);

        FE_3_Text.gameObject.SetActive(true);
        FE_3_Amount.gameObject.SetActive(true);

        FE_4_Text.gameObject.SetActive(false);
        FE_4_Amount.gameObject.SetActive(false);

        // These labels end with a colon, unlike the other rigs' field-effect labels.
        FE_1_Text.text = "COOL DOWN:";
        FE_2_Text.text = "BASE DAMAGE:";
        FE_3_Text.text = "DURATION\\SEC";

        FE_1_Amount.ChangeValueOnly(knuckles_CoolDown_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueOnly(knuckles_BaseDamge_val[fieldEffectLevel]);
        FE_3_Amount.ChangeValueOnly(knuckles_Duration_val[fieldEffectLevel]);
    }

    /// <summary>
    /// At defenceLevel 0: ("ARMOR", 2200, 0.45, 0.68) and ("SPEED", 60, 0.15, 0.29).
    /// </summary>
    private void SetAttribute_KNUCKLES_Start_Defence(int defenceLevel)
    {
        ArmorInfo.InformInitialValues("ARMOR", knuckles_Armour_val[defenceLevel], knuckles_Armour[defenceLevel], knuckles_Armour[5]);
        SpeedInfo.InformInitialValues("SPEED", knuckles_Speed_val[defenceLevel], knuckles_Speed[defenceLevel], knuckles_Speed[5]);
    }

    /// <summary>
    /// Cannon and rocket are unavailable. At attackLevel 0, melee and AOE each get 90, 0.52 and
    /// 1.00.
    /// </summary>
    private void SetAttribute_KNUCKLES_Start_Attack(int attackLevel)
    {
        MeleeInfo.InformInitialValues("MELEE", knuckles_Melee_val[attackLevel], knuckles_Melee[attackLevel], knuckles_Melee[5]);
        CannonInfo.InformUnAvailability("CANNON");
        RocketsInfo.InformUnAvailability("ROCKET");
        AOEInfo.InformInitialValues("AOE", knuckles_AOE_val[attackLevel], knuckles_AOE[attackLevel], knuckles_AOE[5]);
        // Range is indexed by attackLevel and takes index 5 as its top, like a weapon row. At
        // level 2 it gets ("RANGE", 160, 0.16, 0.175).
        RangeInfo.InformInitialValues("RANGE", knuckles_Range_val[attackLevel], knuckles_Range[attackLevel], knuckles_Range[5]);

    }

    /// <summary>
    /// At level 2, the three rows get 39, 304 and 7.2.
    /// </summary>
    private void SetAttribute_KNUCKLES_FE(int fieldEffectLevel)
    {
        FE_1_Amount.ChangeValueAndPlayAnimation(knuckles_CoolDown_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueAndPlayAnimation(knuckles_BaseDamge_val[fieldEffectLevel]);
        FE_3_Amount.ChangeValueAndPlayAnimation(knuckles_Duration_val[fieldEffectLevel]);
    }
    /// <summary>
    /// At defenceLevel 4: armour (0.59, 0.63, 3080) and speed (0.23, 0.26, 105).
    /// </summary>
    private void SetAttribute_KNUCKLES_Defence(int defenceLevel)
    {
        ArmorInfo.InformUpgrades(knuckles_Armour[defenceLevel - 1], knuckles_Armour[defenceLevel], knuckles_Armour_val[defenceLevel]);
        SpeedInfo.InformUpgrades(knuckles_Speed[defenceLevel - 1], knuckles_Speed[defenceLevel], knuckles_Speed_val[defenceLevel]);

    }
    /// <summary>
    /// At attackLevel 1, melee and AOE each get (0.52, 0.62, 107).
    /// </summary>
    private void SetAttribute_KNUCKLES_Attack(int attackLevel)
    {
        MeleeInfo.InformUpgrades(knuckles_Melee[attackLevel - 1], knuckles_Melee[attackLevel], knuckles_Melee_val[attackLevel]);
        CannonInfo.InformUnAvailability("CANNON");
        RocketsInfo.InformUnAvailability("ROCKET");
        AOEInfo.InformUpgrades(knuckles_AOE[attackLevel - 1], knuckles_AOE[attackLevel], knuckles_AOE_val[attackLevel]);
        // The only range update that moves between two different fractions. At attackLevel 1 it
        // gets (0.15, 0.155, 155).
        RangeInfo.InformUpgrades(knuckles_Range[attackLevel - 1], knuckles_Range[attackLevel], knuckles_Range_val[attackLevel]);
    }




    //---------THRAXIS--------------------------------

    private void SetAttribute_THRAXIS_Start_FE(int fieldEffectLevel)
    {
        // Thraxis uses all four rows.
        FE_1_Text.gameObject.SetActive(true);
        FE_1_Amount.gameObject.SetActive(true);

        FE_2_Text.gameObject.SetActive(true);
        FE_2_Amount.gameObject.SetActive(true);

        FE_3_Text.gameObject.SetActive(true);
        FE_3_Amount.gameObject.SetActive(true);

        FE_4_Text.gameObject.SetActive(true);
        FE_4_Amount.gameObject.SetActive(true);


        FE_1_Text.text = "COOL DOWN";
        FE_2_Text.text = "DAMAGE";
        FE_3_Text.text = "RANGE\\METER";
        FE_4_Text.text = "DURATION\\SEC";

        FE_1_Amount.ChangeValueOnly(thraxis_CoolDown_val[fieldEffectLevel]);
        // The damage table has one entry, so index 0 is read whatever the field-effect level.
        FE_2_Amount.ChangeValueOnly(thraxis_Damage_val[0]);
        FE_3_Amount.ChangeValueOnly(thraxis_RangeMeter_val[fieldEffectLevel]);
        FE_4_Amount.ChangeValueOnly(thraxis_DurationSec_val[fieldEffectLevel]);
    }

    private void SetAttribute_THRAXIS_Start_Defence(int defenceLevel)
    {
        // At defenceLevel 5: ("ARMOR", 4875, 1.00, 1.00) and ("SPEED", 47, 0.12, 0.12).
        ArmorInfo.InformInitialValues("ARMOR", thraxis_Armour_val[defenceLevel], thraxis_Armour[defenceLevel], thraxis_Armour[5]);
        SpeedInfo.InformInitialValues("SPEED", thraxis_Speed_val[defenceLevel], thraxis_Speed[defenceLevel], thraxis_Speed[5]);
    }

    /// <summary>
    /// Melee is unavailable. At attackLevel 0, cannon gets ("CANNON", 80, 0.52, 1.00).
    /// </summary>
    private void SetAttribute_THRAXIS_Start_Attack(int attackLevel)
    {
        MeleeInfo.InformUnAvailability("MELEE");
        CannonInfo.InformInitialValues("CANNON", thraxis_Cannon_val[attackLevel], thraxis_Cannon[attackLevel], thraxis_Cannon[5]);
        RocketsInfo.InformInitialValues("ROCKET", thraxis_Rocket_val[attackLevel], thraxis_Rocket[attackLevel], thraxis_Rocket[5]);
        AOEInfo.InformInitialValues("AOE", thraxis_AOE_val[attackLevel], thraxis_AOE[attackLevel], thraxis_AOE[5]);
        RangeInfo.InformInitialValues("RANGE", thraxis_Range_val[0], thraxis_Range[0], thraxis_Range[0]);

    }

    /// <summary>
    /// Rows 1, 3 and 4 go through ChangeValueAndPlayAnimation. The damage row gets ChangeValueOnly
    /// with the one-entry table, so it keeps the same number on upgrade.
    /// </summary>
    private void SetAttribute_THRAXIS_FE(int fieldEffectLevel)
    {
        FE_1_Amount.ChangeValueAndPlayAnimation(thraxis_CoolDown_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueOnly(thraxis_Damage_val[0]);
        FE_3_Amount.ChangeValueAndPlayAnimation(thraxis_RangeMeter_val[fieldEffectLevel]);
        FE_4_Amount.ChangeValueAndPlayAnimation(thraxis_DurationSec_val[fieldEffectLevel]);
    }
    /// <summary>
    /// At defenceLevel 1: armour (0.67, 0.73, 3575) and speed (0.04, 0.05, 21).
    /// </summary>
    private void SetAttribute_THRAXIS_Defence(int defenceLevel)
    {
        ArmorInfo.InformUpgrades(thraxis_Armour[defenceLevel - 1], thraxis_Armour[defenceLevel], thraxis_Armour_val[defenceLevel]);
        SpeedInfo.InformUpgrades(thraxis_Speed[defenceLevel - 1], thraxis_Speed[defenceLevel], thraxis_Speed_val[defenceLevel]);
    }
    /// <summary>
    /// At attackLevel 4: cannon (0.81, 0.90, 139), rocket (0.64, 0.72, 90), AOE (0.47, 0.52, 90).
    /// </summary>
    private void SetAttribute_THRAXIS_Attack(int attackLevel)
    {
        MeleeInfo.InformUnAvailability("MELEE");
        CannonInfo.InformUpgrades(thraxis_Cannon[attackLevel - 1], thraxis_Cannon[attackLevel], thraxis_Cannon_val[attackLevel]);
        RocketsInfo.InformUpgrades(thraxis_Rocket[attackLevel - 1], thraxis_Rocket[attackLevel], thraxis_Rocket_val[attackLevel]);
        AOEInfo.InformUpgrades(thraxis_AOE[attackLevel - 1], thraxis_AOE[attackLevel], thraxis_AOE_val[attackLevel]);
        RangeInfo.InformUpgrades(thraxis_Range[0], thraxis_Range[0], thraxis_Range_val[0]);
    }




    //-----------Nemisis-----------------------------------

    private void SetAttribute_NEMISIS_Start_FE(int fieldEffectLevel)
    {
        // Nemisis uses all four rows.
        FE_1_Text.gameObject.SetActive(true);
        FE_1_Amount.gameObject.SetActive(true);

        FE_2_Text.gameObject.SetActive(true);
        FE_2_Amount.gameObject.SetActive(true);

        FE_3_Text.gameObject.SetActive(true);
        FE_3_Amount.gameObject.SetActive(true);

        FE_4_Text.gameObject.SetActive(true);
        FE_4_Amount.gameObject.SetActive(true);


        FE_1_Text.text = "COOL DOWN";
        FE_2_Text.text = "DAMAGE";
        FE_3_Text.text = "RANGE\\METER";
        FE_4_Text.text = "INSTA KILL %";

        FE_1_Amount.ChangeValueOnly(nemisis_CoolDown_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueOnly(nemisis_Damage_val[fieldEffectLevel]);
        // Single-entry range table, read at index 0 for every level.
        FE_3_Amount.ChangeValueOnly(nemisis_RangeMeter_val[0]);
        // Only this amount call passes a second argument, the ".00 %" string. The upgrade path
        // passes it too.
        FE_4_Amount.ChangeValueOnly(nemisis_Instakill_val[fieldEffectLevel], ".00 %");
    }

    private void SetAttribute_NEMISIS_Start_Defence(int defenceLevel)
    {
        // At defenceLevel 0: ("ARMOR", 2750, 0.67, 0.85) and ("SPEED", 25, 0.06, 0.170).
        ArmorInfo.InformInitialValues("ARMOR", nemisis_Armour_val[defenceLevel], nemisis_Armour[defenceLevel], nemisis_Armour[5]);
        SpeedInfo.InformInitialValues("SPEED", nemisis_Speed_val[defenceLevel], nemisis_Speed[defenceLevel], nemisis_Speed[5]);
    }

    /// <summary>
    /// Melee is unavailable. At attackLevel 0, rocket gets ("ROCKET", 65, 0.52, 1.00).
    /// </summary>
    private void SetAttribute_NEMISIS_Start_Attack(int attackLevel)
    {
        MeleeInfo.InformUnAvailability("MELEE");
        CannonInfo.InformInitialValues("CANNON", nemisis_Cannon_val[attackLevel], nemisis_Cannon[attackLevel], nemisis_Cannon[5]);
        RocketsInfo.InformInitialValues("ROCKET", nemisis_Rocket_val[attackLevel], nemisis_Rocket[attackLevel], nemisis_Rocket[5]);
        AOEInfo.InformInitialValues("AOE", nemisis_AOE_val[attackLevel], nemisis_AOE[attackLevel], nemisis_AOE[5]);
        RangeInfo.InformInitialValues("RANGE", nemisis_Range_val[0], nemisis_Range[0], nemisis_Range[0]);

    }

    /// <summary>
    /// The range row stays on ChangeValueOnly with its constant value; the other three rows take
    /// new values by level. At level 1 these are 56, 396 and 12.
    /// </summary>
    private void SetAttribute_NEMISIS_FE(int fieldEffectLevel)
    {
        FE_1_Amount.ChangeValueAndPlayAnimation(nemisis_CoolDown_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueAndPlayAnimation(nemisis_Damage_val[fieldEffectLevel]);
        FE_3_Amount.ChangeValueOnly(nemisis_RangeMeter_val[0]);
        FE_4_Amount.ChangeValueAndPlayAnimation(nemisis_Instakill_val[fieldEffectLevel], ".00 %");
    }
    /// <summary>
    /// At defenceLevel 2: armour (0.70, 0.74, 3300) and speed (0.08, 0.105, 43).
    /// </summary>
    private void SetAttribute_NEMISIS_Defence(int defenceLevel)
    {
        ArmorInfo.InformUpgrades(nemisis_Armour[defenceLevel - 1], nemisis_Armour[defenceLevel], nemisis_Armour_val[defenceLevel]);
        SpeedInfo.InformUpgrades(nemisis_Speed[defenceLevel - 1], nemisis_Speed[defenceLevel], nemisis_Speed_val[defenceLevel]);

    }
    /// <summary>
    /// At attackLevel 5: cannon (0.61, 0.68, 105), rocket (0.90, 1.00, 126), AOE (0.66, 0.73, 126).
    /// </summary>
    private void SetAttribute_NEMISIS_Attack(int attackLevel)
    {

        MeleeInfo.InformUnAvailability("MELEE");
        CannonInfo.InformUpgrades(nemisis_Cannon[attackLevel - 1], nemisis_Cannon[attackLevel], nemisis_Cannon_val[attackLevel]);
        RocketsInfo.InformUpgrades(nemisis_Rocket[attackLevel - 1], nemisis_Rocket[attackLevel], nemisis_Rocket_val[attackLevel]);
        AOEInfo.InformUpgrades(nemisis_AOE[attackLevel - 1], nemisis_AOE[attackLevel], nemisis_AOE_val[attackLevel]);
        RangeInfo.InformUpgrades(nemisis_Range[0], nemisis_Range[0], nemisis_Range_val[0]);
    }




    //----------------------REI--------------------------------------

    private void SetAttribute_REI_Start_FE(int fieldEffectLevel)
    {
        // Rei shows two rows, so rows 3 and 4 are switched off.
        FE_1_Text.gameObject.SetActive(true);
        FE_1_Amount.gameObject.SetActive(true);

        FE_2_Text.gameObject.SetActive(true);
        FE_2_Amount.gameObject.SetActive(true);

        FE_3_Text.gameObject.SetActive(false);
        FE_3_Amount.gameObject.SetActive(false);

        FE_4_Text.gameObject.SetActive(false);
        FE_4_Amount.gameObject.SetActive(false);


        // Rei's row order is ghost duration first, then cooldown, and the upgrade method writes
        // the rows in the same order.
        FE_1_Text.text = "GHOST DURATION";
        FE_2_Text.text = "COOL DOWN";

        FE_1_Amount.ChangeValueOnly(rei_ghostDuration_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueOnly(rei_coolDown_val[fieldEffectLevel]);
    }
    /// <summary>
    /// At defenceLevel 3: ("ARMOR", 2470, 0.51, 0.58) and ("SPEED", 242, 0.60, 0.67).
    /// </summary>
    private void SetAttribute_REI_Start_Defence(int defenceLevel)
    {
        ArmorInfo.InformInitialValues("ARMOR", rei_Armour_val[defenceLevel], rei_Armour[defenceLevel], rei_Armour[5]);
        SpeedInfo.InformInitialValues("SPEED", rei_Speed_val[defenceLevel], rei_Speed[defenceLevel], rei_Speed[5]);
    }

    /// <summary>
    /// At attackLevel 0, melee gets ("MELEE", 86, 0.50, 0.95) and cannon gets ("CANNON", 38, 0.25,
    /// 0.47).
    /// </summary>
    private void SetAttribute_REI_Start_Attack(int attackLevel)
    {
        MeleeInfo.InformInitialValues("MELEE", rei_Mele_val[attackLevel], rei_Mele[attackLevel], rei_Mele[5]);
        CannonInfo.InformInitialValues("CANNON", rei_Cannon_val[attackLevel], rei_Cannon[attackLevel], rei_Cannon[5]);
        RocketsInfo.InformUnAvailability("ROCKET");
        AOEInfo.InformUnAvailability("AOE");
        RangeInfo.InformInitialValues("RANGE", rei_Range_val[0], rei_Range[0], rei_Range[0]);

    }

    /// <summary>
    /// Row 1 goes through ChangeValueAndPlayAnimation and row 2 through ChangeValueOnly; both read
    /// the new level. At level 2 they get 23 and 22.
    /// </summary>
    private void SetAttribute_REI_FE(int fieldEffectLevel)
    {
        FE_1_Amount.ChangeValueAndPlayAnimation(rei_ghostDuration_val[fieldEffectLevel]);
        FE_2_Amount.ChangeValueOnly(rei_coolDown_val[fieldEffectLevel]);
    }
    /// <summary>
    /// At defenceLevel 1: armour (0.39, 0.43, 2090) and speed (0.49, 0.53, 214).
    /// </summary>
    private void SetAttribute_REI_Defence(int defenceLevel)
    {
        ArmorInfo.InformUpgrades(rei_Armour[defenceLevel - 1], rei_Armour[defenceLevel], rei_Armour_val[defenceLevel]);
        SpeedInfo.InformUpgrades(rei_Speed[defenceLevel - 1], rei_Speed[defenceLevel], rei_Speed_val[defenceLevel]);
    }
    /// <summary>
    /// At attackLevel 3, melee gets (0.68, 0.77, 133) and cannon gets (0.33, 0.38, 58).
    /// </summary>
    private void SetAttribute_REI_Attack(int attackLevel)
    {
        MeleeInfo.InformUpgrades(rei_Mele[attackLevel - 1], rei_Mele[attackLevel], rei_Mele_val[attackLevel]);
        CannonInfo.InformUpgrades(rei_Cannon[attackLevel - 1], rei_Cannon[attackLevel], rei_Cannon_val[attackLevel]);
        RocketsInfo.InformUnAvailability("ROCKET");
        AOEInfo.InformUnAvailability("AOE");
        RangeInfo.InformUpgrades(rei_Range[0], rei_Range[0], rei_Range_val[0]);
    }

    //----------------------------------------------

    void OnDestroy()
    {
        // Unity calls OnDestroy when this component or its GameObject is destroyed, and this
        // clears every serialized reference. Coroutines owned by this component stop at
        // destruction, so a pending delayed upgrade does not run against the cleared fields.
        MeleeInfo = null;
        CannonInfo = null;
        RocketsInfo = null;
        AOEInfo = null;
        RangeInfo = null;
        ArmorInfo = null;
        SpeedInfo = null;

        FE_1_Text = null;
        FE_1_Amount = null;
        FE_2_Text = null;
        FE_2_Amount = null;
        FE_3_Text = null;
        FE_3_Amount = null;
        FE_4_Text = null;
        FE_4_Amount = null;
    }
}

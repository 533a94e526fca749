/*
 * Holds per-level balance tables for eight rigs and eight COs, and turns them into RigInfo and
 * COInfo objects for a game. Each table has six entries, indexed by an upgrade level from 0 to 5.
 * GetRigInfoForGameById and GetCOInfoForGameById first ask ApplicationManager.current.dataManager
 * for the stored levels of the requested id. They then pick values from the matching tables, set
 * numeric fields directly and pack the rest into comma- and pipe-separated strings. Both switch
 * the thread to the invariant culture while building those strings and restore the previous
 * culture in a finally block. GetTotalDamage_ToShow reads a separate display table by rig id and
 * level.
 */
using UnityEngine;
using System.Globalization;
using System.Threading;


/// <summary>
/// All tables are private instance arrays, reached only through the three public lookups, and none
/// of the shown methods writes to them. Any level outside 0 to 5 makes the array access throw
/// IndexOutOfRangeException.
/// </summary>
public class TeamDataHolder
{
    //Hawkeye 

    private float[] Hawkeye_movingSpeed = { 2.1f, 2.247f, 2.394f, 2.541f, 2.688f, 2.835f };
    /// <summary>
    /// Health grows by a tenth of the level-0 value per level: 1700, then 1700 + 170 = 1870, up to
    /// 2550 at level 5. GetRigInfoForGameById indexes it with HealthDefenceLevel.
    /// </summary>
    private float[] Hawkeye_healthBase = { 1700, 1870, 2040, 2210, 2380, 2550 };

    // effect
    private float[] Hawkeye_effectCooldownTime = { 30, 27, 24, 21, 18, 15 };
    /// <summary>
    /// Read with currentFieldEffectLevel, while the cooldown above is read with fieldEffectLevel.
    /// The two levels come from separate out arguments of GetRigCurrentLevel_Attrib and need not be
    /// equal.
    /// </summary>
    private float[] Hawkeye_fieldEffect_Damage = { 60, 66.2f, 72.2f, 78.5f, 84.5f, 90 };
    private float[] Hawkeye_fieldEffect_AreaOfEffect = { 1.5f, 1.65f, 1.8f, 1.95f, 2.1f, 2.25f };
    
    // attack1
    private float[] Hawkeye_shortRangeAttack1_Damage = { 30, 32, 33, 35, 36, 38 };
    /// <summary>
    /// Reload tables fall by 7% of their level-0 value per level, so level 5 is 65% of it: 1
    /// becomes 0.65, 2 becomes 1.3 and 8 becomes 5.2. They are indexed with Reload, while damage
    /// tables use currentAttackLevel.
    /// </summary>
    private float[] Hawkeye_shortRangeAttack1_ReloadTime = { 1, 0.93f, 0.86f, 0.79f, 0.72f, 0.65f };
    private float[] Hawkeye_shortRangeAttack2_Damage = { 60, 63, 66, 69, 72, 75 };
    private float[] Hawkeye_shortRangeAttack2_ReloadTime = { 2, 1.86f, 1.72f, 1.58f, 1.44f, 1.3f };
    /// <summary>
    /// Tiers 2 to 4 each end at 1.25 times their level-0 damage, for example 120 rising to 150
    /// here.
    /// </summary>
    private float[] Hawkeye_shortRangeAttack3_Damage = { 120, 126, 132, 138, 144, 150 };
    private float[] Hawkeye_shortRangeAttack3_ReloadTime = { 4, 3.72f, 3.44f, 3.16f, 2.88f, 2.6f };
    private float[] Hawkeye_shortRangeAttack4_Damage = { 240, 252, 264, 276, 288, 300 };
    private float[] Hawkeye_shortRangeAttack4_ReloadTime = { 8, 7.44f, 6.88f, 6.32f, 5.76f, 5.2f };
    
    // attack2
    private float[] Hawkeye_longRangeAttack1_Damage = { 35, 37.5f, 39, 40.5f, 42, 44.5f };
    /// <summary>
    /// Long-range entries carry an area of effect, indexed with currentAttackLevel like damage,
    /// which adds a third field to each attackParameters2 entry.
    /// </summary>
    private float[] Hawkeye_longRangeAttack1_AreaOfEffect = {1, 1.07f,1.14f, 1.21f, 1.28f, 1.35f};
	private float[] Hawkeye_longRangeAttack1_ReloadTime = {1, 0.93f, 0.86f, 0.79f, 0.72f, 0.65f};
    private float[] Hawkeye_longRangeAttack2_Damage = { 70, 74, 77, 81, 84, 88 };
    private float[] Hawkeye_longRangeAttack2_AreaOfEffect = { 1, 1.07f, 1.14f, 1.21f, 1.28f, 1.35f };
    private float[] Hawkeye_longRangeAttack2_ReloadTime = { 2, 1.86f, 1.72f, 1.58f, 1.44f, 1.3f };

    // SHAKTHI
    private float[] Shakti_movingSpeed = { 1.6f, 1.71f, 1.82f, 1.94f, 2.05f, 2.16f };
    private float[] Shakti_healthBase = { 2100, 2310, 2520, 2730, 2940, 3150 };

    // effect
    private float[] Shakti_effectCooldownTime = { 45, 41.85f, 38.7f, 35.55f, 32.4f, 29.25f };
    /// <summary>
    /// Shakti's field effect has only this area value, and it becomes the whole effectParameters
    /// string.
    /// </summary>
    private float[] Shakti_fieldEffect_AreaOfEffect = { 7, 7.7f, 8.4f, 9.1f, 9.8f, 10.5f };

    // attack1
    private float[] Shakti_meleeAttack1_Damage = { 20, 21, 22, 23, 24, 25 };
    /// <summary>
    /// Melee tiers feed attackParameters1, and the short-range tiers below feed attackParameters2.
    /// </summary>
    private float[] Shakti_meleeAttack1_ReloadTime = { 1, 0.93f, 0.86f, 0.79f, 0.72f, 0.65f };
    private float[] Shakti_meleeAttack2_Damage = { 40, 45, 51, 58, 67, 77 };
    private float[] Shakti_meleeAttack2_ReloadTime = { 2, 1.86f, 1.725f, 1.58f, 1.44f, 1.3f };
    private float[] Shakti_meleeAttack3_Damage = { 160, 168, 176, 184, 192, 200 };
    private float[] Shakti_meleeAttack3_ReloadTime = { 4, 3.72f, 3.44f, 3.16f, 2.88f, 2.6f };

    // attack2
    private float[] Shakti_shortRangeAttack1_Damage = { 25, 26, 28, 29, 30, 31 };
    private float[] Shakti_shortRangeAttack1_ReloadTime = { 1, 0.93f, 0.86f, 0.79f, 0.72f, 0.65f };
    private float[] Shakti_shortRangeAttack2_Damage = { 100, 105, 110, 115, 120, 125 };
    private float[] Shakti_shortRangeAttack2_ReloadTime = { 4, 3.72f, 3.44f, 3.16f, 2.88f, 2.6f };


    //Dozer 

    private float[] Dozer_movingSpeed = { 1.2f, 1.28f, 1.37f, 1.45f, 1.54f, 1.62f };
    /// <summary>
    /// Health again steps by a tenth of its base: 2500 plus 250 per level.
    /// </summary>
    private float[] Dozer_healthBase = { 2500, 2750, 3000, 3250, 3500, 3750 };

    // effect
    private float[] Dozer_effectCooldownTime = { 60, 56, 52, 47, 43, 39 };
    /// <summary>
    /// Damage and duration are joined around a fixed 2.0 in effectParameters, so neither table
    /// value lands in the middle field.
    /// </summary>
    private float[] Dozer_fieldEffect_Damage = { 60, 66, 72, 78, 84, 90 };
    private float[] Dozer_fieldEffect_Duration = { 6, 6.6f, 7.2f, 7.8f, 8.4f, 9 };

    //attack1
    private float[] Dozer_meleeAttack1_Damage = { 40, 42, 44, 46, 48, 50 };
    private float[] Dozer_meleeAttack1_ReloadTime = { 2, 1.86f, 1.72f, 1.58f, 1.44f, 1.3f };
    private float[] Dozer_meleeAttack2_Damage = { 80, 84, 88, 92, 96, 100 };
    private float[] Dozer_meleeAttack2_ReloadTime = { 4, 3.72f, 3.44f, 3.16f, 2.88f, 2.6f };
    private float[] Dozer_meleeAttack3_Damage = { 320, 336, 352, 368, 384, 400 };
    private float[] Dozer_meleeAttack3_ReloadTime = { 8, 7.44f, 6.88f, 6.32f, 5.76f, 5.2f };
    private float[] Dozer_meleeAttack4_Damage = { 113.0f, 119.0f, 125.0f, 130.0f, 136.6f, 142.0f };
    /// <summary>
    /// At 16 seconds for level 0, this fourth tier has the longest reload among Dozer's attacks.
    /// </summary>
    private float[] Dozer_meleeAttack4_ReloadTime = { 16, 14.9f, 13.8f, 12.7f, 11.5f, 10.4f };

    //attack2
    private float[] Dozer_longRangeAttack1_Damage = { 15, 16, 17, 18, 19, 20 };
    /// <summary>
    /// Both of Dozer's ranged tiers use the same area values; only their damage and reload differ.
    /// </summary>
    private float[] Dozer_longRangeAttack1_AreaOfEffect = { 1, 1.07f, 1.14f, 1.21f, 1.28f, 1.35f };
    private float[] Dozer_longRangeAttack1_ReloadTime = { 1, 0.93f, 0.86f, 0.79f, 0.72f, 0.65f };
    private float[] Dozer_longRangeAttack2_Damage = { 45, 47, 50, 52, 54, 56 };
    private float[] Dozer_longRangeAttack2_AreaOfEffect = { 1, 1.07f, 1.14f, 1.21f, 1.28f, 1.35f };
    private float[] Dozer_longRangeAttack2_ReloadTime = { 3, 2.79f, 2.58f, 2.37f, 2.16f, 1.95f };
    // URANA

    private float[] Urana_movingSpeed = { 15, 15.5f, 16, 16.5f, 17, 17.5f };
    private float[] Urana_healthBase = { 1500, 1650, 1800, 1850, 2100, 2250 };

    // effect
    private float[] Urana_effectCooldownTime = { 30, 28, 26, 24, 22, 20 };
    /// <summary>
    /// Damage, area and stun time are all read with currentFieldEffectLevel and joined in that
    /// order.
    /// </summary>
    private float[] Urana_fieldEffect_Damage = { 30, 33, 36, 39, 42, 45 };
    private float[] Urana_fieldEffect_AreaOfEffect = { 3, 3.3f, 3.6f, 3.9f, 4.2f, 4.5f };
    private float[] Urana_fieldEffect_StunnedTime = { 6, 6.6f, 7.2f, 7.8f, 8.4f, 9 };

    // attack1
    private float[] Urana_shortRangeAttack1_Damage = { 30, 32, 33, 35, 36, 38 };
    /// <summary>
    /// Urana has a single short-range tier and a single long-range tier, so neither of its attack
    /// strings contains a "|" separator.
    /// </summary>
    private float[] Urana_shortRangeAttack1_AreaOfEffect = { 0.25f, 0.3f, 0.35f, 0.4f, 0.45f, 0.5f };
    private float[] Urana_shortRangeAttack1_ReloadTime = { 1, 0.93f, 0.86f, 0.79f, 0.72f, 0.65f };

    // attack2
    private float[] Urana_longRangeAttack1_Damage = { 250, 263, 275, 288, 300, 313 };
    private float[] Urana_longRangeAttack1_AreaOfEffect = { 1, 1.25f, 1.5f, 1.75f, 2, 2.25f };
    private float[] Urana_longRangeAttack1_ReloadTime = { 8, 7.44f, 6.88f, 6.32f, 5.76f, 5.2f };

    // KNUCKLES

    private float[] Knuckles_movingSpeed = { 1.6f, 1.71f, 1.82f, 1.94f, 2.05f, 2.16f };
    private float[] Knuckles_healthBase = { 2200, 2420, 2640, 2860, 3080, 3300 };

    // effect
    private float[] Knuckles_effectCooldownTime = { 45, 42, 39, 36, 32, 29 };
    /// <summary>
    /// Knuckles' effect packs four values. The damage and reload factors below hold the same number
    /// at every level, so only the speed factor and duration change with the level.
    /// </summary>
    private float[] Knuckles_fieldEffect_MovingSpeedFactor = { 2.0f, 2.2f, 2.4f, 2.6f, 2.8f, 3.0f };
    private float[] Knuckles_fieldEffect_DamageIncreasePercentage = { 1.25f, 1.25f, 1.25f, 1.25f, 1.25f, 1.25f };
    private float[] Knuckles_fieldEffect_ReloadReducePercentage = { 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f };
    private float[] Knuckles_fieldEffect_Duration = { 6, 6.6f, 7.2f, 7.8f, 8.4f, 9 };

    // attack1
    private float[] Knuckles_meleeAttack1_Damage = { 90, 95, 99, 104, 108, 113 };
    private float[] Knuckles_meleeAttack1_ReloadTime = { 2, 1.86f, 1.72f, 1.58f, 1.44f, 1.3f };

    // attack2
    private float[] Knuckles_shortRangeAttack1_Damage = { 180, 189, 198, 207, 216, 225 };
    /// <summary>
    /// These are packed as damage, reload, area. Hawkeye's and Dozer's ranged entries put the area
    /// before the reload instead.
    /// </summary>
    private float[] Knuckles_shortRangeAttack1_ReloadTime = { 4, 3.72f, 3.44f, 3.16f, 2.88f, 2.6f };
    private float[] Knuckles_shortRangeAttack1_AreaOfEffect = { 1.5f, 1.55f, 1.6f, 1.65f, 1.7f, 1.75f };
    private float[] Knuckles_shortRangeAttack2_Damage = { 360, 378, 396, 414, 432, 450 };
    private float[] Knuckles_shortRangeAttack2_ReloadTime = { 8, 7.44f, 6.88f, 6.32f, 5.76f, 5.2f };
    private float[] Knuckles_shortRangeAttack2_AreaOfEffect = { 1.5f, 1.55f, 1.6f, 1.65f, 1.7f, 1.75f };

    // Thraxis

    private float[] Thraxis_movingSpeed = { 1, 1.07f, 1.14f, 1.21f, 1.28f, 1.35f };
    private float[] Thraxis_healthBase = { 3250, 3575, 3900, 4225, 4550, 4875 };

    // effect
    private float[] Thraxis_effectCooldownTime = { 30, 28, 26, 24, 22, 20 };
    /// <summary>
    /// Thraxis' effect string is range followed by duration.
    /// </summary>
    private float[] Thraxis_fieldEffect_Range = { 3, 3.3f, 3.6f, 3.9f, 4.2f, 4.5f };
    private float[] Thraxis_fieldEffect_Duration = { 6, 6.6f, 7.2f, 7.8f, 8.4f, 9 };

    // attack1
    private float[] Thraxis_shortRangeAttack1_Damage = { 32, 34, 35, 37, 38, 40 };
    private float[] Thraxis_shortRangeAttack1_ReloadTime = { 2, 1.86f, 1.72f, 1.58f, 1.44f, 1.3f };

    // attack2
    private float[] Thraxis_longRangeAttack1_Damage = { 80, 84, 88, 92, 96, 100 };
    private float[] Thraxis_longRangeAttack1_AreaOfEffect = { 1, 1.25f, 1.5f, 1.75f, 2f, 2.25f };
    private float[] Thraxis_longRangeAttack1_ReloadTime = { 4, 3.72f, 3.44f, 3.16f, 2.88f, 2.6f };
    /// <summary>
    /// Only this second long-range tier has a damage duration, so its attackParameters2 entry has
    /// four fields while the third tier's has two.
    /// </summary>
    private float[] Thraxis_longRangeAttack2_Damage = { 30, 32, 33, 35, 36, 38 };
    private float[] Thraxis_longRangeAttack2_AreaOfEffect = { 1.5f, 1.75f, 2, 2.25f, 2.5f, 2.75f };
    private float[] Thraxis_longRangeAttack2_DamageDuration = { 4, 4.25f, 4.5f, 4.75f, 5, 5.25f };
    private float[] Thraxis_longRangeAttack2_ReloadTime = { 8, 7.44f, 6.885f, 6.32f, 5.76f, 5.2f };
    private float[] Thraxis_longRangeAttack3_Damage = { 480, 504, 528, 552, 576, 600 };
    private float[] Thraxis_longRangeAttack3_ReloadTime = { 16, 14.88f, 13.76f, 12.64f, 11.52f, 10.4f };

    // NEMESIS

    private float[] Nemesis_movingSpeed = { 1.6f, 1.71f, 1.82f, 1.94f, 2.05f, 2.16f };
    private float[] Nemesis_healthBase = { 2750, 3025, 3300, 3575, 3850, 4125 };

    // effect
    private float[] Nemesis_effectCooldownTime = { 60, 56, 52, 47, 43, 39 };
    private float[] Nemesis_fieldEffect_Damage = { 360, 396, 432, 468, 504, 540 };
    /// <summary>
    /// Every entry of this area table, and of the range table further down, is the same value, so
    /// the level does not change it.
    /// </summary>
    private float[] Nemesis_fieldEffect_AreaOfEffect = { 2, 2, 2, 2, 2, 2 };
    /// <summary>
    /// Sent as the third effectParameters field exactly as written, 10 to 20, with no division
    /// applied here.
    /// </summary>
    private float[] Nemesis_fieldEffect_InstantKillProbability = { 10, 12, 14, 16, 18, 20 };

    // attack1
    private float[] Nemesis_shortRangeAttack1_Damage = { 160, 168, 176, 184, 192, 200 };
    /// <summary>
    /// Every entry is 1.5, so whichever level is used to read it, the result is the same.
    /// </summary>
    private float[] Nemesis_shortRangeAttack1_Range = { 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f };
    private float[] Nemesis_shortRangeAttack1_ReloadTime = { 3, 2.79f, 2.58f, 2.37f, 2.16f, 1.95f };

    // attack2
    private float[] Nemesis_longRangeAttack1_Damage = { 63, 66, 69, 72, 75, 78 };
    private float[] Nemesis_longRangeAttack1_AreaOfEffect = { 3.5f, 3.5f, 3.5f, 3.5f, 3.5f, 3.5f };
    private float[] Nemesis_longRangeAttack1_ReloadTime = { 5, 4.65f, 4.3f, 3.95f, 3.6f, 3.25f };
    /// <summary>
    /// The second long-range tier has no area table, so its entry carries only damage and reload.
    /// </summary>
    private float[] Nemesis_longRangeAttack2_Damage = { 550, 578, 605, 633, 660, 688 };
    private float[] Nemesis_longRangeAttack2_ReloadTime = { 15, 13.95f, 12.9f, 11.85f, 10.8f, 9.75f };

    // Rei Neronova

    private float[] Rei_movingSpeed = { 4.5f, 4.82f, 5.13f, 5.45f, 5.76f, 6.08f };
    private float[] Rei_healthBase = { 1900, 2090, 2280, 2470, 2660, 2850 };

    // effect
    private float[] Rei_effectCooldownTime = { 30, 26, 22, 18, 14, 10 };
    /// <summary>
    /// This is the only value in Rei's effectParameters. It grows by 4 per level, from 15 to 35.
    /// </summary>
    private float[] Rei_fieldEffect_Time = { 15, 19, 23, 27, 31, 35 };

    // attack1
    private float[] Rei_meleeAttack4_Damage = { 35f, 36.75f, 38.5f, 40.25f, 42f, 43.75f };
    /// <summary>
    /// Although it sits under the attack1 heading, this fourth melee tier is placed last in
    /// attackParameters1, after tiers 1, 2 and 3.
    /// </summary>
    private float[] Rei_meleeAttack4_ReloadTime = { 1, 0.93f, 0.86f, 0.79f, 0.72f, 0.65f };

    // attack2
    private float[] Rei_meleeAttack1_Damage = { 70, 74, 77, 81, 84, 88 };
    private float[] Rei_meleeAttack1_ReloadTime = { 2, 1.86f, 1.72f, 1.58f, 1.44f, 1.3f };
    private float[] Rei_meleeAttack3_Damage = { 140, 147, 154, 161, 168, 175 };
    private float[] Rei_meleeAttack3_ReloadTime = { 4, 3.72f, 3.44f, 3.16f, 2.88f, 2.6f };
    /// <summary>
    /// Tier 2 has lower damage than tier 3 but twice its reload: at level 0 it is 93 against 140,
    /// with reload 8 against 4.
    /// </summary>
    private float[] Rei_meleeAttack2_Damage = { 93, 98, 103, 107, 112, 117 };
    private float[] Rei_meleeAttack2_ReloadTime = { 8, 7.44f, 6.88f, 6.32f, 5.76f, 5.2f };
    private float[] Rei_shortRangeAttack1_Damage = { 100, 105, 110, 115, 120, 125 };
    private float[] Rei_shortRangeAttack1_ReloadTime = { 4, 3.72f, 3.44f, 3.16f, 2.88f, 2.6f };
    private float[] Rei_shortRangeAttack2_Damage = { 200, 210, 220, 230, 240, 250 };
    private float[] Rei_shortRangeAttack2_ReloadTime = { 8, 7.44f, 6.88f, 6.32f, 5.76f, 5.2f };

    // CO 

    // CO 2 Cuff Decker

    private float[] CuffDecker_FieldEffect_CooldownTime = { 30, 28, 26, 24, 22, 20 };
    /// <summary>
    /// Every Cuff Decker field table is read with the same field effect level. They are joined as
    /// damage-taken factor, damage-given factor, radius, boost duration.
    /// </summary>
    private float[] CuffDecker_FieldEffect_damageTakenReducePct = { 0.50f, 0.465f, 0.43f, 0.395f, 0.36f, 0.325f };
    private float[] CuffDecker_FieldEffect_damageGivenIncreasePct = { 1.50f, 1.6f, 1.7f, 1.8f, 1.9f, 2 };
    private float[] CuffDecker_FieldEffect_Radius = { 3, 3.3f, 3.6f, 3.9f, 4.2f, 4.5f };
    private float[] CuffDecker_FieldEffect_BoostDuration = { 6, 6.6f, 7.2f, 7.8f, 8.4f, 9 };
    /// <summary>
    /// This passive table, read with the passive level, holds the same numbers as
    /// MahaRhiko_PassiveEffect and SheharaZane_PassiveEffect.
    /// </summary>
    private float[] CuffDecker_PassiveEffect = { 0.05f, 0.10f, 0.20f, 0.30f, 0.40f, 0.50f };

    // CO 1 Arko Sen
    private float[] ArkoSen_FieldEffect_CooldownTime = { 5, 4, 3, 2, 1, 0.5f };
    /// <summary>
    /// Arko Sen's cooldown, speed and damage tables hold the same numbers as Maha Rhiko's. The two
    /// COs differ in their passive tables, in the literal appended to effectParameters and in
    /// effectId.
    /// </summary>
    private float[] ArkoSen_FieldEffect_SpeedIncreasePct = { 2.50f, 2.75f, 3.00f, 3.25f, 3.50f, 3.75f };
    private float[] ArkoSen_FieldEffect_damageReducePct = { 1.00f, 1.00f, 1.00f, 1.00f, 1.00f, 1.00f };
    private float[] ArkoSen_PassiveEffect = { 0.1f, 0.25f, 0.40f, 0.55f, 0.70f, 0.90f };

    // CO 0 Nika Niels
    private float[] NikaNiels_FieldEffect_CooldownTime = { 60, 56, 52, 47, 43, 39 };
    /// <summary>
    /// The boost amount table and the initial boost table hold identical values. Both go into
    /// effectParameters along with the time, rate and radius.
    /// </summary>
    private float[] NikaNiels_FieldEffect_BoostAmount = { 0.10f, 0.11f, 0.12f, 0.13f, 0.14f, 0.15f };
    private float[] NikaNiels_FieldEffect_BoostTime = { 4, 4.4f, 4.8f, 5.2f, 5.6f, 6 };
    private float[] NikaNiels_FieldEffect_BoostRate = { 1, 1, 1, 1, 1, 1 };
    private float[] NikaNiels_FieldEffect_EffectRadius = { 1, 1.2f, 1.4f, 1.6f, 1.8f, 2 };
    private float[] NikaNiels_FieldEffect_InitialBoostPct = { 0.10f, 0.11f, 0.12f, 0.13f, 0.14f, 0.15f };
    /// <summary>
    /// Passive values stay small, from 0.001 to 0.006, and reach passiveSkillParameters followed by
    /// a fixed ",1.0".
    /// </summary>
    private float[] NikaNiels_PassiveEffect = { 0.001f, 0.002f, 0.003f, 0.004f, 0.005f, 0.006f };

    // CO 3 Maha Rhiko 
    private float[] MahaRhiko_FieldEffect_CooldownTime = { 5, 4, 3, 2, 1, 0.5f };
    private float[] MahaRhiko_FieldEffect_SpeedIncreasePct = { 2.50f, 2.75f, 3.00f, 3.25f, 3.50f, 3.75f };
    private float[] MahaRhiko_FieldEffect_damageReducePct = { 1.00f, 1.00f, 1.00f, 1.00f, 1.00f, 1.00f };
    private float[] MahaRhiko_PassiveEffect = { 0.05f, 0.10f, 0.20f, 0.30f, 0.40f, 0.50f };

    // CO 4 Morbius Theft
    private float[] MorbiusTheft_FieldEffect_CooldownTime = { 45, 42, 39, 36, 32, 29 };
    private float[] MorbiusTheft_FieldEffect_Radius = { 1, 1.25f, 1.50f, 1.75f, 2, 2.25f };
    private float[] MorbiusTheft_FieldEffect_Duration = { 6.5f, 7, 7.5f, 8, 8.5f, 9 };
    private float[] MorbiusTheft_PassiveEffect = { 0.05f, 0.10f, 0.15f, 0.20f, 0.25f, 0.33f };

    // CO 5 Shehara Zane
    private float[] SheharaZane_FieldEffect_CooldownTime = { 30, 28, 26, 24, 22, 20 };
    /// <summary>
    /// Of the five values packed into Shehara Zane's effectParameters, three hold 0.5 at every
    /// level, so only the radius and duration change with the field effect level.
    /// </summary>
    private float[] SheharaZane_FieldEffect_RateOfFireIncreasePct = { 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f };
    private float[] SheharaZane_FieldEffect_Radius = { 3, 3.3f, 3.6f, 3.9f, 4.2f, 4.5f };
    private float[] SheharaZane_FieldEffect_AnimationSpeedIncrease = { 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f };
    private float[] SheharaZane_FieldEffect_MovingSpeedIncrease = { 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f };
    private float[] SheharaZane_FieldEffect_Duration = { 6, 6.6f, 7.2f, 7.8f, 8.4f, 9 };
    private float[] SheharaZane_PassiveEffect = { 0.05f, 0.10f, 0.20f, 0.30f, 0.40f, 0.50f };

    // CO 6 Cassius Decker 
    private float[] CassiusDecker_FieldEffect_CooldownTime = { 20, 19, 17, 16, 14, 13 };
    private float[] CassiusDecker_FieldEffect_DamageAmountPct = { 1.5f, 1.65f, 1.8f, 1.95f, 2.1f, 2.25f };
    private float[] CassiusDecker_FieldEffect_AreaOfEffect = { 2, 2.2f, 2.4f, 2.6f, 2.8f, 3 };
    /// <summary>
    /// Unlike the other passive tables, this one shrinks as the level rises, from 0.975 down to
    /// 0.75.
    /// </summary>
    private float[] CassiusDecker_PassiveEffect = { 0.975f, 0.95f, 0.9f, 0.85f, 0.8f, 0.75f };

    // CO 7 Korishiya
    private float[] Korishiya_FieldEffect_CooldownTime = { 30, 28, 26, 24, 22, 20 };
    private float[] Korishiya_FieldEffect_AttackEffectDuration = { 10, 11, 12, 13, 14, 15 };
    /// <summary>
    /// Korishiya's passive values start above 1, running from 1.1 to 2.0.
    /// </summary>
    private float[] Korishiya_PassiveEffect = { 1.1f, 1.25f, 1.45f, 1.6f, 1.8f, 2.0f };


    /// <summary>
    /// These are display-only totals per rig and level, read by GetTotalDamage_ToShow;
    /// GetRigInfoForGameById does not use them. Their prefixes map to rig ids 0 (Dozer) through 7
    /// (Rei), in the same order as that method's switch.
    /// </summary>
    private float[] rigDozer_TotalDamage_ToShow = { 106, 122, 141, 164, 193, 230 };
    private float[] rigShakthi_TotalDamage_ToShow = { 124, 140, 158, 180, 206, 238 };
	private float[] rigHawkeye_TotalDamage_ToShow = { 128, 144, 163, 186, 213, 245 };
	private float[] rigUrana_TotalDamage_ToShow = { 123, 138, 157, 178, 204, 236 };
    /// <summary>
    /// Knuckles has the largest total at every level, from 188 at level 0 to 361 at level 5.
    /// </summary>
    private float[] rigKnuckles_TotalDamage_ToShow = { 188, 212, 240, 273, 313, 361 };
    private float[] rigThraxis_TotalDamage_ToShow = { 132, 149, 169, 192, 220, 254 };
    private float[] rigNemesis_TotalDamage_ToShow = { 123, 139, 158, 180, 206, 237 };
    private float[] rigRei_TotalDamage_ToShow = { 125, 141, 160, 182, 208, 240 };


    #region Rig Functions

    /// <summary>
    /// Adds the two floats and formats the sum with the thread's culture at the moment of the call.
    /// Outside the invariant-culture window of the info methods, a decimal sum may therefore print
    /// with a comma. Under the invariant culture, 1.5 + 2 gives "3.5".
    /// </summary>
    private static string ValueAdd(float mainValue, float otherValue)
    {
        return (mainValue + otherValue).ToString();
    }

    /// <summary>
    /// Builds a RigInfo for rig ids 0 to 7 from the stored levels. Any other id leaves the new
    /// RigInfo as its constructor made it. A level outside 0 to 5 throws during indexing; the
    /// finally block still restores the culture, and the exception then reaches the caller.
    /// </summary>
    public RigInfo GetRigInfoForGameById(int id)
    {
        RigInfo m_rigInfo = new RigInfo();
        // Six levels drive the lookups: attackLevel picks moving speed, HealthDefenceLevel health,
        // currentAttackLevel damage and area, Reload the reload times, fieldEffectLevel the effect
        // cooldown and currentFieldEffectLevel the effect parameters.
        int attackLevel, HealthDefenceLevel, fieldEffectLevel, Reload;
        int currentAttackLevel, currentFieldEffectLevel;

        // The position of each out argument, not its name, decides which stored level it receives.
        // Reordering two of them would silently read tables at the wrong level.
        ApplicationManager.current.dataManager.GetRigCurrentLevel_Attrib(id, out attackLevel,out HealthDefenceLevel,out currentAttackLevel,out Reload,out currentFieldEffectLevel, out fieldEffectLevel);
        // Saving the current culture lets the finally block put it back, so the caller's number
        // formatting is unchanged once this method returns.
        CultureInfo previousCulture = Thread.CurrentThread.CurrentCulture;
        // Every branch below builds its strings after this point, so all of them get the invariant
        // formatting.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
        // Every branch sets the same fifteen RigInfo fields. Ids map to Dozer 0, Shakti 1, Hawkeye
        // 2, Urana 3, Knuckles 4, Thraxis 5, Nemesis 6 and Rei 7, and effectId always equals the
        // id.
        if (id == 2)
        {

            m_rigInfo.movingSpeed = Hawkeye_movingSpeed[attackLevel];
            m_rigInfo.healthBase = Hawkeye_healthBase[HealthDefenceLevel];
            // Bearable creep weight 100, revive time 25 and critical factor 2 are the same
            // literals in every branch. Only the attack distances, the holding range and the
            // critical probability vary by rig.
            m_rigInfo.maximumBearableCreepWeight = 100;
            m_rigInfo.shortRangeAttackDistance = 1.5f;
            m_rigInfo.longRangeAttackDistance = 3.5f;
            m_rigInfo.holdingPositionRange = 2f;
            m_rigInfo.comeBackFromDeathTime = 25;
            m_rigInfo.criticalAttackProbability = 10;
            m_rigInfo.criticalAttackDamageFactor = 2;
            m_rigInfo.effectId = 2;
            m_rigInfo.effectCooldownTime = Hawkeye_effectCooldownTime[fieldEffectLevel];
            // Level 0 gives "60, 1.5, 0.25, 0.66". The two table values are followed by two fixed
            // numbers that do not change with the level, and these separators include a space
            // after each comma.
            m_rigInfo.effectParameters = Hawkeye_fieldEffect_Damage[currentFieldEffectLevel] + ", "
                + Hawkeye_fieldEffect_AreaOfEffect[currentFieldEffectLevel] + ", 0.25, 0.66";
            // Each attack is written as "damage,reload" and attacks are separated by "|". At level
            // 0 this gives "30,1|60,2|120,4|240,8". Floats are written in the invariant culture,
            // so a value like 0.93 keeps its decimal point and does not clash with the ","
            // separator.
            m_rigInfo.attackParameters1 =
                Hawkeye_shortRangeAttack1_Damage[currentAttackLevel] + "," + Hawkeye_shortRangeAttack1_ReloadTime[Reload] + "|" +
                Hawkeye_shortRangeAttack2_Damage[currentAttackLevel] + "," + Hawkeye_shortRangeAttack2_ReloadTime[Reload] + "|" +
                Hawkeye_shortRangeAttack3_Damage[currentAttackLevel] + "," + Hawkeye_shortRangeAttack3_ReloadTime[Reload] + "|" +
                Hawkeye_shortRangeAttack4_Damage[currentAttackLevel] + "," + Hawkeye_shortRangeAttack4_ReloadTime[Reload];
            // Each long-range entry is damage, area, reload; level 0 gives "35,1,1|70,1,2".
            m_rigInfo.attackParameters2 =
                Hawkeye_longRangeAttack1_Damage[currentAttackLevel] + "," + Hawkeye_longRangeAttack1_AreaOfEffect[currentAttackLevel] + "," + Hawkeye_longRangeAttack1_ReloadTime[Reload] + "|" +
                Hawkeye_longRangeAttack2_Damage[currentAttackLevel] + "," + Hawkeye_longRangeAttack2_AreaOfEffect[currentAttackLevel] + "," + Hawkeye_longRangeAttack2_ReloadTime[Reload];

            // Health is truncated to an int for display, giving
            // "Hawkeye|1700|128-248|LIGHT|MOMENTUM" at level 0. The damage range and the two words
            // are fixed literals that ignore every level.
            m_rigInfo.clickedOutput = "Hawkeye" + "|" +
                        (int)m_rigInfo.healthBase + "|128-248|LIGHT|MOMENTUM";

        }
        else if (id == 1)
        {
            m_rigInfo.movingSpeed = Shakti_movingSpeed[attackLevel];
            m_rigInfo.healthBase = Shakti_healthBase[HealthDefenceLevel];
            m_rigInfo.maximumBearableCreepWeight = 100;
            m_rigInfo.shortRangeAttackDistance = 2f;
            m_rigInfo.longRangeAttackDistance = 1f;
            m_rigInfo.holdingPositionRange = 2f;
            m_rigInfo.comeBackFromDeathTime = 25f;
            m_rigInfo.criticalAttackProbability = 7.14f;
            m_rigInfo.criticalAttackDamageFactor = 2f;
            m_rigInfo.effectId = 1;
            m_rigInfo.effectCooldownTime = Shakti_effectCooldownTime[fieldEffectLevel];
            // This ToString call runs inside the invariant-culture window, so "7.7" at level 1
            // keeps its decimal point.
            m_rigInfo.effectParameters = Shakti_fieldEffect_AreaOfEffect[currentFieldEffectLevel].ToString();
            // Level 0 gives "20,1|40,2|160,4" for melee, and the short-range string below gives
            // "25,1|100,4".
            m_rigInfo.attackParameters1 =
                Shakti_meleeAttack1_Damage[currentAttackLevel] + "," + Shakti_meleeAttack1_ReloadTime[Reload] + "|" +
                Shakti_meleeAttack2_Damage[currentAttackLevel] + "," + Shakti_meleeAttack2_ReloadTime[Reload] + "|" +
                Shakti_meleeAttack3_Damage[currentAttackLevel] + "," + Shakti_meleeAttack3_ReloadTime[Reload];
             m_rigInfo.attackParameters2 =
                Shakti_shortRangeAttack1_Damage[currentAttackLevel] + "," + Shakti_shortRangeAttack1_ReloadTime[Reload] + "|" +
                Shakti_shortRangeAttack2_Damage[currentAttackLevel] + "," + Shakti_shortRangeAttack2_ReloadTime[Reload];

           
            // At level 0, health makes this "Shakti|2100|124-241|MEDIUM|REINFORCE".
            m_rigInfo.clickedOutput = "Shakti" + "|" +
                        (int)m_rigInfo.healthBase + "|124-241|MEDIUM|REINFORCE";
   
        }
        else if (id == 0)
        {
            m_rigInfo.movingSpeed = Dozer_movingSpeed[attackLevel];
            m_rigInfo.healthBase = Dozer_healthBase[HealthDefenceLevel];
            m_rigInfo.maximumBearableCreepWeight = 100;
            m_rigInfo.shortRangeAttackDistance = 1;
            m_rigInfo.longRangeAttackDistance = 3f;
            m_rigInfo.holdingPositionRange = 2f;
            m_rigInfo.comeBackFromDeathTime = 25f;
            m_rigInfo.criticalAttackProbability = 5;
            m_rigInfo.criticalAttackDamageFactor = 2f;
            m_rigInfo.effectId = 0;
            m_rigInfo.effectCooldownTime = Dozer_effectCooldownTime[fieldEffectLevel];
            // The literal ",2.0," stays exactly as written, while table values come out in short
            // form. So level 0 reads "60,2.0,6" and level 1 reads "66,2.0,6.6".
            m_rigInfo.effectParameters = Dozer_fieldEffect_Damage[currentFieldEffectLevel] + ",2.0," + Dozer_fieldEffect_Duration[currentFieldEffectLevel];
            // Four melee tiers; level 0 gives "40,2|80,4|320,8|113,16".
            m_rigInfo.attackParameters1 =
                Dozer_meleeAttack1_Damage[currentAttackLevel] + "," + Dozer_meleeAttack1_ReloadTime[Reload] + "|" +
                Dozer_meleeAttack2_Damage[currentAttackLevel] + "," + Dozer_meleeAttack2_ReloadTime[Reload] + "|" +
                Dozer_meleeAttack3_Damage[currentAttackLevel] + "," + Dozer_meleeAttack3_ReloadTime[Reload] + "|" +
                Dozer_meleeAttack4_Damage[currentAttackLevel] + "," + Dozer_meleeAttack4_ReloadTime[Reload];
            // Level 0 gives "15,1,1|45,1,3".
            m_rigInfo.attackParameters2 =
                Dozer_longRangeAttack1_Damage[currentAttackLevel] + "," + Dozer_longRangeAttack1_AreaOfEffect[currentAttackLevel] + "," + Dozer_longRangeAttack1_ReloadTime[Reload] + "|" +
                Dozer_longRangeAttack2_Damage[currentAttackLevel] + "," + Dozer_longRangeAttack2_AreaOfEffect[currentAttackLevel] + "," + Dozer_longRangeAttack2_ReloadTime[Reload];


            m_rigInfo.clickedOutput = "Dozer" + "|" +
                        (int)m_rigInfo.healthBase + "|106-276|HEAVY|MALEVOLENCE";

        }
        else if (id == 3) 
        {
            m_rigInfo.movingSpeed = Urana_movingSpeed[attackLevel];
            m_rigInfo.healthBase = Urana_healthBase[HealthDefenceLevel];
            m_rigInfo.maximumBearableCreepWeight = 100;
            m_rigInfo.shortRangeAttackDistance = 1;
            m_rigInfo.longRangeAttackDistance = 3.5f;
            m_rigInfo.holdingPositionRange = 2f;
            m_rigInfo.comeBackFromDeathTime = 25;
            m_rigInfo.criticalAttackProbability = 5;
            m_rigInfo.criticalAttackDamageFactor = 2;
            m_rigInfo.effectId = 3;
            m_rigInfo.effectCooldownTime = Urana_effectCooldownTime[fieldEffectLevel];
            // Level 0 gives "30,3,6".
            m_rigInfo.effectParameters = Urana_fieldEffect_Damage[currentFieldEffectLevel] + "," + Urana_fieldEffect_AreaOfEffect[currentFieldEffectLevel] + "," + Urana_fieldEffect_StunnedTime[currentFieldEffectLevel];
            // A single entry of damage, area and reload: "30,0.25,1" at level 0.
            m_rigInfo.attackParameters1 =
                Urana_shortRangeAttack1_Damage[currentAttackLevel] + "," + Urana_shortRangeAttack1_AreaOfEffect[currentAttackLevel] + "," + Urana_shortRangeAttack1_ReloadTime[Reload];
            // Level 0 gives "250,1,8".
            m_rigInfo.attackParameters2 =
                 Urana_longRangeAttack1_Damage[currentAttackLevel] + "," + Urana_longRangeAttack1_AreaOfEffect[currentAttackLevel] + "," + Urana_longRangeAttack1_ReloadTime[Reload];


            m_rigInfo.clickedOutput = "Urana" + "|" +
                        (int)m_rigInfo.healthBase + "|88-311|LIGHT|AERIUS";
        }
        else if (id == 4)
        {
            m_rigInfo.movingSpeed = Knuckles_movingSpeed[attackLevel];
            m_rigInfo.healthBase =  Knuckles_healthBase[HealthDefenceLevel];
            m_rigInfo.maximumBearableCreepWeight = 100;
            m_rigInfo.shortRangeAttackDistance = 1;
            m_rigInfo.longRangeAttackDistance = 3;
            m_rigInfo.holdingPositionRange = 2f;
            m_rigInfo.comeBackFromDeathTime = 25;
            m_rigInfo.criticalAttackProbability = 10;
            m_rigInfo.criticalAttackDamageFactor = 2;
            m_rigInfo.effectId = 4;
            m_rigInfo.effectCooldownTime = Knuckles_effectCooldownTime[fieldEffectLevel];
            // Level 0 gives "2,1.25,0.6,6": speed factor, damage factor, reload factor, duration.
            m_rigInfo.effectParameters = Knuckles_fieldEffect_MovingSpeedFactor[currentFieldEffectLevel] + "," + Knuckles_fieldEffect_DamageIncreasePercentage[currentFieldEffectLevel]
                + "," + Knuckles_fieldEffect_ReloadReducePercentage[currentFieldEffectLevel] + "," + Knuckles_fieldEffect_Duration[currentFieldEffectLevel];

            // Knuckles has just one melee tier, so the string has no "|": "90,2" at level 0.
            m_rigInfo.attackParameters1 =
                Knuckles_meleeAttack1_Damage[currentAttackLevel] + "," + Knuckles_meleeAttack1_ReloadTime[Reload];

            // Entries are damage, reload, area: "180,4,1.5|360,8,1.5" at level 0.
            m_rigInfo.attackParameters2 =
                Knuckles_shortRangeAttack1_Damage[currentAttackLevel] + "," + Knuckles_shortRangeAttack1_ReloadTime[Reload] + "," + Knuckles_shortRangeAttack1_AreaOfEffect[currentAttackLevel] + "|" +
                Knuckles_shortRangeAttack2_Damage[currentAttackLevel] + "," + Knuckles_shortRangeAttack2_ReloadTime[Reload] + "," + Knuckles_shortRangeAttack2_AreaOfEffect[currentAttackLevel];

            m_rigInfo.clickedOutput = "Knuckles" + "|" +
                       (int)m_rigInfo.healthBase + "|90-320|MEDIUM|PUMMEL";
   
        }
        else if (id == 5) 
        {
            m_rigInfo.movingSpeed = Thraxis_movingSpeed[attackLevel];
            m_rigInfo.healthBase = Thraxis_healthBase[HealthDefenceLevel];
            m_rigInfo.maximumBearableCreepWeight = 100;
            m_rigInfo.shortRangeAttackDistance = 1;
            m_rigInfo.longRangeAttackDistance = 2.5f;
            // Thraxis is the only rig whose holding range is 3 rather than 2.
            m_rigInfo.holdingPositionRange = 3;
            m_rigInfo.comeBackFromDeathTime = 25;
            m_rigInfo.criticalAttackProbability = 2;  
            m_rigInfo.criticalAttackDamageFactor = 2;
            m_rigInfo.effectId = 5;
            m_rigInfo.effectCooldownTime = Thraxis_effectCooldownTime[fieldEffectLevel];
            m_rigInfo.effectParameters = Thraxis_fieldEffect_Range[currentFieldEffectLevel] + "," + Thraxis_fieldEffect_Duration[currentFieldEffectLevel];
            m_rigInfo.attackParameters1 =
                Thraxis_shortRangeAttack1_Damage[currentAttackLevel] + "," + Thraxis_shortRangeAttack1_ReloadTime[Reload];
            // Three entries of three, four and two fields. Level 0 gives
            // "80,1,4|30,1.5,4,8|480,16", so a parser must know each entry's layout from its
            // position.
            m_rigInfo.attackParameters2 =
                Thraxis_longRangeAttack1_Damage[currentAttackLevel] + "," + Thraxis_longRangeAttack1_AreaOfEffect[currentAttackLevel] + "," + Thraxis_longRangeAttack1_ReloadTime[Reload] + "|" +
                Thraxis_longRangeAttack2_Damage[currentAttackLevel] + "," + Thraxis_longRangeAttack2_AreaOfEffect[currentAttackLevel] + "," + Thraxis_longRangeAttack2_DamageDuration[currentAttackLevel] + "," + Thraxis_longRangeAttack2_ReloadTime[Reload] + "|" +
                Thraxis_longRangeAttack3_Damage[currentAttackLevel] + "," + Thraxis_longRangeAttack3_ReloadTime[Reload];

            m_rigInfo.clickedOutput = "Thraxis" + "|" +
                       (int)m_rigInfo.healthBase + "|78-179|TITAN|KARMA";

        }
        else if (id == 6) 
        {
            m_rigInfo.movingSpeed = Nemesis_movingSpeed[attackLevel];
            m_rigInfo.healthBase = Nemesis_healthBase[HealthDefenceLevel];
            m_rigInfo.maximumBearableCreepWeight = 100;
            m_rigInfo.shortRangeAttackDistance = 2;
            m_rigInfo.longRangeAttackDistance = 4;
            m_rigInfo.holdingPositionRange = 2f;
            m_rigInfo.comeBackFromDeathTime = 25;
            m_rigInfo.criticalAttackProbability = 10;
            m_rigInfo.criticalAttackDamageFactor = 2;
            m_rigInfo.effectId = 6;
            m_rigInfo.effectCooldownTime = Nemesis_effectCooldownTime[fieldEffectLevel];
            // Level 0 gives "360,2,10".
            m_rigInfo.effectParameters = Nemesis_fieldEffect_Damage[currentFieldEffectLevel] + "," + Nemesis_fieldEffect_AreaOfEffect[currentFieldEffectLevel] + "," + Nemesis_fieldEffect_InstantKillProbability[currentFieldEffectLevel];
            // Damage, reload, range: "160,3,1.5" at level 0.
            m_rigInfo.attackParameters1 =
                Nemesis_shortRangeAttack1_Damage[currentAttackLevel] + "," + Nemesis_shortRangeAttack1_ReloadTime[Reload] + "," + Nemesis_shortRangeAttack1_Range[Reload];
            // Level 0 gives "63,3.5,5|550,15"; the second entry has no area field.
            m_rigInfo.attackParameters2 =
                Nemesis_longRangeAttack1_Damage[currentAttackLevel] + "," + Nemesis_longRangeAttack1_AreaOfEffect[currentAttackLevel] + "," + Nemesis_longRangeAttack1_ReloadTime[Reload] + "|" +
                Nemesis_longRangeAttack2_Damage[currentAttackLevel] + "," + Nemesis_longRangeAttack2_ReloadTime[Reload];

      

            // As in every branch, the damage-range text is a fixed literal. Here it is the same
            // "106-276" used for Dozer.
            m_rigInfo.clickedOutput = "Nemesis" + "|" +
                       (int)m_rigInfo.healthBase + "|106-276|MEDIUM|DELIVERANCE";

        }
        else if (id == 7)
        {
            m_rigInfo.movingSpeed = Rei_movingSpeed[attackLevel];
            m_rigInfo.healthBase = Rei_healthBase[HealthDefenceLevel];
            m_rigInfo.maximumBearableCreepWeight = 100;
            m_rigInfo.shortRangeAttackDistance = 2;
            m_rigInfo.longRangeAttackDistance = 1;
            m_rigInfo.holdingPositionRange = 2f;
            m_rigInfo.comeBackFromDeathTime = 25;
            m_rigInfo.criticalAttackProbability = 7.5f; 
            m_rigInfo.criticalAttackDamageFactor = 2;
            m_rigInfo.effectId = 7;
            m_rigInfo.effectCooldownTime = Rei_effectCooldownTime[fieldEffectLevel];
            // A single number, "15" at level 0.
            m_rigInfo.effectParameters = Rei_fieldEffect_Time[currentFieldEffectLevel].ToString();
            // Tiers are listed 1, 2, 3, 4, giving "70,2|93,8|140,4|35,1" at level 0.
            m_rigInfo.attackParameters1 =
                Rei_meleeAttack1_Damage[currentAttackLevel] + "," + Rei_meleeAttack1_ReloadTime[Reload] + "|" +
                Rei_meleeAttack2_Damage[currentAttackLevel] + "," + Rei_meleeAttack2_ReloadTime[Reload] + "|" +
                Rei_meleeAttack3_Damage[currentAttackLevel] + "," + Rei_meleeAttack3_ReloadTime[Reload] + "|" +
                Rei_meleeAttack4_Damage[currentAttackLevel] + "," + Rei_meleeAttack4_ReloadTime[Reload];
            // Level 0 gives "100,4|200,8".
            m_rigInfo.attackParameters2 =
                Rei_shortRangeAttack1_Damage[currentAttackLevel] + "," + Rei_shortRangeAttack1_ReloadTime[Reload] + "|" +
                Rei_shortRangeAttack2_Damage[currentAttackLevel] + "," + Rei_shortRangeAttack2_ReloadTime[Reload];


            // Uses the same damage-range literal as Shakti.
            m_rigInfo.clickedOutput = "Rei" + "|" +
                       (int)m_rigInfo.healthBase + "|124-241|LIGHT|GHOST";

        }
        }
        finally
        {
            // Runs on both normal return and exception, so an out-of-range level never leaves the
            // thread in the invariant culture.
            Thread.CurrentThread.CurrentCulture = previousCulture;
        }

        // For ids outside 0 to 7 no branch ran, and the object is returned as newly constructed.
        return m_rigInfo;
    }

    #endregion

    #region CO Functions

    /// <summary>
    /// Builds a COInfo for CO ids 0 to 7. Field effect tables are read with the field effect level
    /// and passive tables with the passive level. Both levels are fetched from the data manager
    /// before the id is checked. Unknown ids return the COInfo as constructed, and levels outside 0
    /// to 5 throw after the culture is restored.
    /// </summary>
    public COInfo GetCOInfoForGameById(int id)
    {
        COInfo m_coInfo = new COInfo();
        int fegllvl, phgllvl;
        // fegllvl indexes every field effect table of the chosen CO, including the cooldown;
        // unlike the rig method, there is no separate cooldown level.
        fegllvl = ApplicationManager.current.dataManager.GetCOFieldEffectLevel(id);
        // phgllvl indexes only the passive table.
        phgllvl = ApplicationManager.current.dataManager.GetCOPassiveEffectLevel(id);
        CultureInfo previousCulture = Thread.CurrentThread.CurrentCulture;
        // This is the same invariant-culture window as in the rig method, so "0.465" at level 1
        // keeps its decimal point between the commas.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
        // coId repeats the id in every branch. effectId matches the id except for Cuff Decker (id
        // 2, effect 0) and Nika Niels (id 0, effect 2).
        if (id == 2) //Cuff Decker
        {
            m_coInfo.coId = 2;
            m_coInfo.effectId = 0;
            m_coInfo.effectCooldownTime = CuffDecker_FieldEffect_CooldownTime[fegllvl];
            // Level 0 gives "0.5,1.5,3,6".
            m_coInfo.effectParameters = CuffDecker_FieldEffect_damageTakenReducePct[fegllvl]
                + "," + CuffDecker_FieldEffect_damageGivenIncreasePct[fegllvl]
                + "," + CuffDecker_FieldEffect_Radius[fegllvl]
                + "," + CuffDecker_FieldEffect_BoostDuration[fegllvl];

            // Concatenating with string.Empty turns the float into text under the invariant
            // culture: "0.05" at level 0.
            m_coInfo.passiveSkillParameters = string.Empty + CuffDecker_PassiveEffect[phgllvl];

            // A CO's clickedOutput has a name and two fixed words but no health or level value.
            m_coInfo.clickedOutput = "Cuff Decker" + "|AUDACITY|VISION";
   

        }
        else if (id == 1) // Arko Sen
        {
            m_coInfo.coId = 1;
            m_coInfo.effectId = 1;
            m_coInfo.effectCooldownTime = ArkoSen_FieldEffect_CooldownTime[fegllvl];
            // Level 0 gives "2.5,1, 0.5". The appended literal starts with a space, and Maha Rhiko
            // appends " 1.0" instead.
            m_coInfo.effectParameters = ArkoSen_FieldEffect_SpeedIncreasePct[fegllvl]
                + "," + ArkoSen_FieldEffect_damageReducePct[fegllvl] + ", 0.5";

            m_coInfo.passiveSkillParameters = string.Empty + ArkoSen_PassiveEffect[phgllvl];

            m_coInfo.clickedOutput = "Arko Sen" + "|RECON|TACTICS";
   

        }
        else if (id == 0) //Nika Niels
        {
            m_coInfo.coId = 0;
            m_coInfo.effectId = 2;
            m_coInfo.effectCooldownTime = NikaNiels_FieldEffect_CooldownTime[fegllvl];
            // Six fields, the last a fixed literal; level 0 gives "0.1,4,1,1,0.1, 0.10".
            m_coInfo.effectParameters = NikaNiels_FieldEffect_BoostAmount[fegllvl]
                     + "," + NikaNiels_FieldEffect_BoostTime[fegllvl]
                     + "," + NikaNiels_FieldEffect_BoostRate[fegllvl]
                     + "," + NikaNiels_FieldEffect_EffectRadius[fegllvl]
                     + "," + NikaNiels_FieldEffect_InitialBoostPct[fegllvl]
                     + ", 0.10";

            // Level 0 gives "0.001,1.0". This is the only CO passive string with a second field.
            m_coInfo.passiveSkillParameters = string.Empty
                     + NikaNiels_PassiveEffect[phgllvl] + ",1.0";

            m_coInfo.clickedOutput = "Nika Nielsen" + "|REGEN|MANTRA";
   
        }
        else if (id == 3) // Maha Rhiko 
        {
            m_coInfo.coId = 3;
            m_coInfo.effectId = 3;
            m_coInfo.effectCooldownTime = MahaRhiko_FieldEffect_CooldownTime[fegllvl];
            // Level 0 gives "2.5,1, 1.0".
            m_coInfo.effectParameters = MahaRhiko_FieldEffect_SpeedIncreasePct[fegllvl]
                + "," + MahaRhiko_FieldEffect_damageReducePct[fegllvl] + ", 1.0";

            m_coInfo.passiveSkillParameters = string.Empty+ MahaRhiko_PassiveEffect[phgllvl];

            m_coInfo.clickedOutput = "Maha Rhiko" + "|SWARM|RADAR";
  
        }
        else if (id == 4) //Morbius Theft
        {
            m_coInfo.coId = 4;
            m_coInfo.effectId = 4;
            m_coInfo.effectCooldownTime = MorbiusTheft_FieldEffect_CooldownTime[fegllvl];
            // Level 0 gives "1,6.5".
            m_coInfo.effectParameters = MorbiusTheft_FieldEffect_Radius[fegllvl]
                + "," + MorbiusTheft_FieldEffect_Duration[fegllvl];

            m_coInfo.passiveSkillParameters = string.Empty + MorbiusTheft_PassiveEffect[phgllvl];

            m_coInfo.clickedOutput = "Morbius Theft" + "|IMPASS|HAVOC";
   
        }
        else if (id == 5) //Shehara Zane 
        {
            m_coInfo.coId = 5;
            m_coInfo.effectId = 5;
            m_coInfo.effectCooldownTime = SheharaZane_FieldEffect_CooldownTime[fegllvl];

            // Rate of fire, radius, animation speed, moving speed, duration: "0.5,3,0.5,0.5,6" at
            // level 0.
            m_coInfo.effectParameters = SheharaZane_FieldEffect_RateOfFireIncreasePct[fegllvl]
                + "," + SheharaZane_FieldEffect_Radius[fegllvl]
                + "," + SheharaZane_FieldEffect_AnimationSpeedIncrease[fegllvl]
                + "," + SheharaZane_FieldEffect_MovingSpeedIncrease[fegllvl]
                + "," + SheharaZane_FieldEffect_Duration[fegllvl];

            m_coInfo.passiveSkillParameters = string.Empty + SheharaZane_PassiveEffect[phgllvl];

            m_coInfo.clickedOutput = "Shehara Zane" + "|RELOAD|BOMBARDMENT";
   
        }
        else if (id == 6) // Cassius Decker 
        {
            m_coInfo.coId = 6;
            m_coInfo.effectId = 6;
            m_coInfo.effectCooldownTime = CassiusDecker_FieldEffect_CooldownTime[fegllvl];
            // Level 0 gives "1.5,2".
            m_coInfo.effectParameters = CassiusDecker_FieldEffect_DamageAmountPct[fegllvl]
                + "," + CassiusDecker_FieldEffect_AreaOfEffect[fegllvl];

            // Level 0 gives "0.975".
            m_coInfo.passiveSkillParameters = string.Empty+ CassiusDecker_PassiveEffect[phgllvl];

            m_coInfo.clickedOutput = "Cassius Decker" + "|COLLATERAL DAMAGE|DEPLOYMENT";
   
        }
        else if (id == 7) // Korishiya
        {
            m_coInfo.coId = 7;
            m_coInfo.effectId = 7;
            m_coInfo.effectCooldownTime = Korishiya_FieldEffect_CooldownTime[fegllvl];
            // A single value, "10" at level 0.
            m_coInfo.effectParameters = string.Empty + Korishiya_FieldEffect_AttackEffectDuration[fegllvl];
            m_coInfo.passiveSkillParameters = string.Empty + Korishiya_PassiveEffect[phgllvl];

            m_coInfo.clickedOutput = "Korishiya" + "|TARGET|CRITICAL STRIKE";
   
        }
        }
        finally
        {
            // Restores the caller's culture on every exit path, including an out-of-range level.
            Thread.CurrentThread.CurrentCulture = previousCulture;
        }
        return m_coInfo;

    }

    /// <summary>
    /// Returns the display total for a rig id and level. Unknown ids fall back to Dozer's table,
    /// while a level outside 0 to 5 still throws. For example, rigID 4 at level 2 gives 240, and
    /// rigID 9 at level 0 gives 106.
    /// </summary>
    public float GetTotalDamage_ToShow(int rigID, int level)
    {
        float totalDamage = 0;
        // Case numbers follow the same rig ids as GetRigInfoForGameById.
        switch (rigID)
        {
            case 0:
                totalDamage = rigDozer_TotalDamage_ToShow[level];
                break;
            case 1:
                totalDamage = rigShakthi_TotalDamage_ToShow[level];
                break;
            case 2:
                totalDamage = rigHawkeye_TotalDamage_ToShow[level];
                break;
            case 3:
                totalDamage = rigUrana_TotalDamage_ToShow[level];
                break;
            case 4:
                totalDamage = rigKnuckles_TotalDamage_ToShow[level];
                break;
            case 5:
                totalDamage = rigThraxis_TotalDamage_ToShow[level];
                break;
            case 6:
                totalDamage = rigNemesis_TotalDamage_ToShow[level];
                break;
            case 7:
                totalDamage = rigRei_TotalDamage_ToShow[level];
                break;
            // Any other id reads Dozer's table, exactly as case 0 does.
            default:
                totalDamage = rigDozer_TotalDamage_ToShow[level];
                break;
        }

        return totalDamage;
    }

    #endregion
}

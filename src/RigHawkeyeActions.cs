/// <summary>
/// Animator values of RigHawkeye2D. "AnimState": NoAction, Walking and Attacking, the same numbers
/// as RigCurrentAction's Idle, MovingToLocation and Attacking. "AttackType": ShortRangeAttack or
/// LongRangeAttack. "RangeAttack": ShortRangeAttackType1 to 4. "RocketAttack": LongRangeAttackType1
/// and 2, which start at 201 as longRangeAttackTypeID does.
/// </summary>
public enum RigHawkeyeActions {
	NoAction = 0,
	Walking = 1,
	Attacking = 2,

	ShortRangeAttack = 1,
	LongRangeAttack = 2,

	ShortRangeAttackType1 = 1,
	ShortRangeAttackType2 = 2,
	ShortRangeAttackType3 = 3,
	ShortRangeAttackType4 = 4,

	LongRangeAttackType1 = 201,
	LongRangeAttackType2 = 202
}

/// <summary>
/// Animation event IDs RigHawkeye2D.AnimationCompleted receives: 100 the short-range hit frame, as
/// the creeps' hit frames; and as RigDozer2D numbers its events, 201 to 204 the ends of attacks 1
/// to 4, 1111 the rocket output, 102 the end of the rocket attack and 400 the end of the pose.
/// </summary>
public enum RigHawkeyeAnimationCompletedEventIDs {
	ShortRangeAttackType1 = 100,
	ShortRangeAttackEnd_1 = 201,
	ShortRangeAttackEnd_2 = 202,
	ShortRangeAttackEnd_3 = 203,
	ShortRangeAttackEnd_4 = 204,
	LongRangeAttackOutput = 1111,
	LongRangeAttackEnd = 102,
	AttackPoseEndForLongRangeAttack = 400
}

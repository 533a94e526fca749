/// <summary>
/// Definitions shared by creeps: the animator's "AttackType" values and creep IDs as
/// CreepDataHolder numbers them.
/// </summary>
public class GameDefinitions {

	/// <summary>
	/// -1 is no attack; melee is 1 as with the other creeps' meleeAttackTypeID.
	/// </summary>
	public enum CreepAttackType {
		MeleeAttack = 1,
		Summon = 2
	}

	public static class CreepID {
		public const int New9 = 9;
	}
}

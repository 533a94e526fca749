/// <summary>
/// Creep IDs (as CreepDataHolder numbers them) of the kinds a teleporting boss summons: 1 the
/// stronger foot creep, 8 the armoured one, 7 the small flyer (CreepAI2DFlyingEvasive).
/// </summary>
public class Creep2DTypeAI {
	public const int ID_Infantry_plus = 1;
	public const int ID_Bat = 7;
	public const int ID_Infantry_encased = 8;
}

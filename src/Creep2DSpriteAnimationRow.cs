/// <summary>
/// Rows of a creep's sprite animations, in the order of CreepAI2DMoving.Creep2DCurrentAction, so
/// Walk is the "AnimState" value of moving and Reload the animation event that ends an attack.
/// </summary>
public enum Creep2DSpriteAnimationRow {
	Idle = 0,
	Walk,
	Attack,
	Reload
}

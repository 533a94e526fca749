/// <summary>
/// Tower categories of the build HUD, numbered as GameManager2D.Towers and the HUD panels (1 to 6);
/// IDLE is no tower.
/// </summary>
public static class TowerCategory {
	public const int IDLE = 0;
	public const int CANNON = 1;
	public const int ROCKET = 2;
	public const int NITRO = 3;
	public const int FACTORY = 4;
	public const int FORTRESS = 5;
	public const int CONTROL = 6;
}

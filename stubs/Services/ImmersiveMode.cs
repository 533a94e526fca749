// Stand-in for the Android immersive-mode plug-in (ImmersiveMode): there is no device screen, so both calls do nothing.
public static class ImmersiveMode
{
	public static void AddCurrentActivity() {
	}

	public static void Clear() {
	}
}

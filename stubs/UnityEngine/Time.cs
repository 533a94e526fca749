// Stand-in for the Unity engine (UnityEngine): Time, advanced by the Engine frame loop.
namespace UnityEngine
{
	public static class Time
	{
		internal const float FrameDelta = 1f / 60f;
		internal static float frameTime, fixedTime, realTime;
		internal static bool inFixedStep;
		static float scale = 1f;

		public static float time { get { return inFixedStep ? fixedTime : frameTime; } }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : FrameDelta * scale; } }
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get; internal set; }

		// Real time advances one frame per step, whatever the time scale.
		public static float realtimeSinceStartup { get { return realTime; } }

		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		internal static void Reset()
		{
			frameTime = fixedTime = realTime = 0f;
			inFixedStep = false;
			scale = 1f;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
		}
	}
}

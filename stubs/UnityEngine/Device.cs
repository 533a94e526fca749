// Stand-in for the Unity engine (UnityEngine): screen, device facts, input with no device attached, GUI that draws nothing, and small engine enums.
namespace UnityEngine
{
	// A plain phone; the host sets the size and dpi it wants.
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static float dpi = 320f;
		public static int sleepTimeout = SleepTimeout.SystemSetting;

		internal static void Reset()
		{
			width = 1280;
			height = 720;
			dpi = 320f;
			sleepTimeout = SleepTimeout.SystemSetting;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	// The values of a plain Android phone.
	public static class SystemInfo
	{
		public static string graphicsDeviceVersion { get { return "OpenGL ES 3.0"; } }
		public static string operatingSystem { get { return "Android OS 4.4.2 / API-19"; } }
		public static string deviceModel { get { return "Android Phone"; } }
		public static DeviceType deviceType { get { return DeviceType.Handheld; } }
		public static int systemMemorySize { get { return 2048; } }
		public static int graphicsMemorySize { get { return 512; } }
	}

	public enum TouchPhase { Began, Moved }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		Escape = 27,
		Space = 32,
		A = 97,
		C = 99,
		L = 108,
		M = 109,
		P = 112,
		Q = 113,
		Z = 122,
		F4 = 285,
		F6 = 287,
	}

	// No keyboard, mouse or touch screen: nothing is ever pressed.
	public static class Input
	{
		static readonly Touch[] none = new Touch[0];

		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return none; } }
		public static Touch GetTouch(int index) { return none[index]; }
	}

	// Draws nothing, so no button is ever clicked.
	public static class GUI
	{
		public static bool Button(Rect position, string text) { return false; }
		public static void Box(Rect position, string text) { }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		WindowsEditor = 7,
		Android = 11,
	}

	public enum PrimitiveType { Sphere }

	public static class StaticBatchingUtility
	{
		public static void Combine(GameObject staticBatchRoot) { }
	}
}

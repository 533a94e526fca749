// Stand-in for the Unity engine (UnityEngine): Application with level loads, quit and the persistent data folder.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static readonly List<string> OpenedURLs = new List<string>();

		public static string persistentDataPath { get { return Engine.PersistentDataPath; } }

		public static string loadedLevelName { get; internal set; } = "";

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel(string name) { Engine.RequestLevel(name); }

		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLevel(name); }

		public static void Quit() { Engine.QuitRequested = true; }

		public static void OpenURL(string url) { OpenedURLs.Add(url); }
	}
}

// Stand-in for the Unity engine (UnityEngine): Resources. No assets are in the repository: prefabs load as null (or as a test put them in Engine.ResourcePrefabs),
// sounds and sprites as blank placeholders.
using System;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, path.StartsWith("Sound/") ? typeof(AudioClip) : typeof(GameObject));
		}

		public static Object Load(string path, Type type)
		{
			if (type == typeof(AudioClip))
				return AudioClip.Blank(path);
			if (type == typeof(Sprite))
				return Sprite.Blank(path);
			GameObject prefab;
			Engine.ResourcePrefabs.TryGetValue(path, out prefab);
			return prefab;
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static void UnloadUnusedAssets() { }
	}
}

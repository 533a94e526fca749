// Stand-in for the Unity engine (UnityEngine): the player's frame loop, scene object registry and level loads (not Unity API).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Engine
	{
		internal enum Phase { Fixed, Update, EndOfFrame }

		static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static string pendingLevel;
		static AsyncOperation pendingLoad;
		static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-persistent-data");

		public static bool QuitRequested;
		public static readonly List<string> LevelsRequested = new List<string>();
		public static event Action<string> LevelRequested;

		// Exceptions thrown by scripts; the engine logs them and goes on.
		public static readonly List<Exception> Exceptions = new List<Exception>();

		// One-shot sounds the scripts played (AudioSource.PlayOneShot).
		public static readonly List<AudioClip> SoundsPlayed = new List<AudioClip>();

		public static string PersistentDataPath
		{
			get
			{
				Directory.CreateDirectory(persistentDataPath);
				return persistentDataPath;
			}
			set { persistentDataPath = value; }
		}

		// Prefabs a test puts in the project's Resources folders, by path (the repository has none); Resources.Load finds them.
		public static readonly Dictionary<string, GameObject> ResourcePrefabs = new Dictionary<string, GameObject>();

		// A prefab asset: outside the scene (no messages, not found, kept over level loads); Instantiate makes it live.
		public static GameObject NewPrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.asset = true;
			return go;
		}

		public static void Reset()
		{
			// Marks every object and component destroyed without sending OnDisable or OnDestroy,
			// so no script runs its clean-up on a reset.
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			pendingDestroys.Clear();
			ResourcePrefabs.Clear();
			pendingLevel = null;
			pendingLoad = null;
			QuitRequested = false;
			LevelsRequested.Clear();
			LevelRequested = null;
			Exceptions.Clear();
			SoundsPlayed.Clear();
			Application.loadedLevelName = "";
			Application.OpenedURLs.Clear();
			Time.Reset();
			PlayerPrefs.Reset();
			Screen.Reset();
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
				Step();
		}

		public static void Step()
		{
			// Destroys asked for between steps belong to the frame before.
			DoDestroys();
			Time.frameCount++;
			Time.frameTime += Time.FrameDelta * Time.timeScale;
			Time.realTime += Time.FrameDelta;
			StartNew();
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.frameTime)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				Time.inFixedStep = true;
				try
				{
					Send("FixedUpdate");
					Physics2D.Simulate();
					ResumeCoroutines(Phase.Fixed);
				}
				finally
				{
					Time.inFixedStep = false;
				}
			}
			StartNew();
			Send("Update");
			ResumeCoroutines(Phase.Update);
			Send("LateUpdate");
			ResumeCoroutines(Phase.EndOfFrame);
			DoDestroys();
			if (pendingLevel != null)
				LoadPendingLevel();
			objects.RemoveAll(go => go.destroyed);
			behaviours.RemoveAll(mb => mb.destroyed);
			coroutines.RemoveAll(c => c.done);
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabledRaw && mb.gameObject.activeInHierarchy;
		}

		static void StartNew()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && Runs(mb))
				{
					mb.started = true;
					mb.Call("Start");
				}
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && Runs(mb))
					mb.Call(message);
		}

		static void ResumeCoroutines(Phase phase)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.Ready(phase))
					c.Advance();
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed)
					yield return go;
		}

		internal static void ReportException(Exception e)
		{
			Exceptions.Add(e);
			Debug.LogError(e);
		}

		internal static void ScheduleDestroy(Object obj, float at)
		{
			pendingDestroys.Add(new KeyValuePair<Object, float>(obj, at));
		}

		static void DoDestroys()
		{
			foreach (KeyValuePair<Object, float> p in pendingDestroys.ToArray())
				if (p.Value <= Time.time)
				{
					pendingDestroys.Remove(p);
					DestroyNow(p.Key);
				}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				// A Transform is ignored without any message; Unity refuses to destroy a Transform
				// and logs an error.
				if (c is Transform)
					return;
				Ending(c);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			List<GameObject> tree = new List<GameObject>();
			Collect(go, tree);
			Physics2D.EndContacts(tree.Contains);
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToArray())
					Ending(c);
			foreach (GameObject g in tree)
			{
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
			}
			if (go.transform.parentRaw != null)
				go.transform.parentRaw.children.Remove(go.transform);
		}

		// OnDisable (if it was enabled) and OnDestroy (if it woke) for a script that is going.
		static void Ending(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || !mb.awoken || mb.destroyed)
				return;
			if (mb.enabledRaw && mb.gameObject.activeInHierarchy)
				mb.Call("OnDisable");
			mb.Call("OnDestroy");
		}

		static void Collect(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, tree);
		}

		internal static AsyncOperation RequestLevel(string name)
		{
			LevelsRequested.Add(name);
			pendingLevel = name;
			pendingLoad = new AsyncOperation();
			return pendingLoad;
		}

		static void LoadPendingLevel()
		{
			string name = pendingLevel;
			AsyncOperation op = pendingLoad;
			pendingLevel = null;
			pendingLoad = null;
			// Loading a level only destroys the live root objects that are neither kept nor
			// assets, sets the level name and fires LevelRequested. Unlike Unity, it builds no
			// objects for the new level, so a listener on LevelRequested has to make them.
			foreach (GameObject go in Live())
				if (go.transform.parentRaw == null && !go.keepOnLoad && !go.asset)
					DestroyNow(go);
			Application.loadedLevelName = name;
			op.isDone = true;
			if (LevelRequested != null)
				LevelRequested(name);
		}
	}
}

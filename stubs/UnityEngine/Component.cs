// Stand-in for the Unity engine (UnityEngine): Component, Behaviour, MonoBehaviour with messages and coroutines, yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		internal GameObject gameObjectRaw;

		public GameObject gameObject { get { return gameObjectRaw; } }
		public Transform transform { get { return gameObjectRaw.transform; } }
		public override string name { get { return gameObjectRaw.name; } set { gameObjectRaw.name = value; } }
		public string tag { get { return gameObjectRaw.tag; } set { gameObjectRaw.tag = value; } }

		public bool CompareTag(string tag) { return gameObjectRaw.tag == tag; }
		public T GetComponent<T>() { return gameObjectRaw.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObjectRaw.GetComponent(type); }
		public T GetComponentInChildren<T>() { return gameObjectRaw.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObjectRaw.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { gameObjectRaw.SendMessage(methodName); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObjectRaw.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObjectRaw.SendMessage(methodName, value, options); }

		// The Unity 4 shortcut properties.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Behaviour : Component
	{
		internal bool enabledRaw = true;

		public bool enabled
		{
			get { return enabledRaw; }
			set
			{
				if (value == enabledRaw)
					return;
				enabledRaw = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && !destroyed && gameObject.activeInHierarchy)
					mb.Call(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		internal static MethodInfo FindMethod(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!methodCache.TryGetValue(type, out byName))
				methodCache[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo found;
			if (byName.TryGetValue(name, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
			byName[name] = found;
			return found;
		}

		// Calls the named message if this script has it; a thrown exception is logged, as the engine does.
		internal bool Call(string name, object value = null)
		{
			MethodInfo m = FindMethod(GetType(), name);
			if (m == null)
				return false;
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
			try
			{
				object result = m.Invoke(this, args);
				if (result is IEnumerator)
					StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Engine.ReportException(e.InnerException);
			}
			catch (ArgumentException e)
			{
				Engine.ReportException(e);
			}
			return true;
		}

		// Awake once, then OnEnable when enabled; the object is active in the hierarchy.
		internal void Activate()
		{
			if (destroyed)
				return;
			if (!awoken)
			{
				awoken = true;
				Engine.behaviours.Add(this);
				Call("Awake");
				if (destroyed || !gameObject.activeInHierarchy)
					return;
			}
			if (enabledRaw)
				Call("OnEnable");
		}

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return StartRoutine(routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = FindMethod(GetType(), methodName);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return StartRoutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { value } : null), methodName);
		}

		Coroutine StartRoutine(IEnumerator routine, string methodName)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine, methodName);
			Engine.coroutines.Add(c);
			c.Advance();
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines)
				if (c.owner == this && c.methodName == methodName)
					c.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.coroutines)
				if (c.owner == this)
					c.done = true;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Progress is 0 until the load is done and then 1; Unity also reports values in between
		/// while a load runs.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly string methodName;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		object waitFor;
		int waitFrame;
		float resumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.methodName = methodName;
			stack.Push(routine);
		}

		// Whether the coroutine resumes in this phase of the frame.
		internal bool Ready(Engine.Phase phase)
		{
			if (done)
				return false;
			// Only destruction of the owner ends a coroutine here, so coroutines on a deactivated
			// game object keep resuming; Unity stops them when the object is deactivated.
			if (owner.destroyed)
			{
				done = true;
				return false;
			}
			if (waitFor is WaitForFixedUpdate)
				return phase == Engine.Phase.Fixed;
			if (waitFor is WaitForEndOfFrame)
				return phase == Engine.Phase.EndOfFrame;
			if (phase != Engine.Phase.Update || waitFrame >= Time.frameCount)
				return false;
			if (waitFor is WaitForSeconds)
				return Time.time >= resumeAt;
			if (waitFor is Coroutine)
				return ((Coroutine)waitFor).done;
			if (waitFor is AsyncOperation)
				return ((AsyncOperation)waitFor).isDone;
			return true;
		}

		internal void Advance()
		{
			while (!done)
			{
				if (stack.Count == 0)
				{
					done = true;
					return;
				}
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					done = true;
					Engine.ReportException(e);
					return;
				}
				if (!more)
				{
					stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					stack.Push((IEnumerator)y);
					continue;
				}
				waitFor = y;
				waitFrame = Time.frameCount;
				if (y is WaitForSeconds)
					resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): GameObject with components, activation, tags, find and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfRaw = true;
		internal bool keepOnLoad;
		internal bool asset;
		Transform trans;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			trans = new Transform();
			trans.gameObjectRaw = this;
			components.Add(trans);
			Engine.Register(this);
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return trans; } }

		public bool activeSelf { get { return activeSelfRaw; } }

		public bool activeInHierarchy
		{
			get { return activeSelfRaw && !destroyed && !asset && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfRaw)
				return;
			bool wasActive = activeInHierarchy;
			List<MonoBehaviour> before = wasActive ? Behaviours() : null;
			activeSelfRaw = value;
			if (wasActive && !activeInHierarchy)
			{
				Physics2D.EndContacts(g => !g.activeInHierarchy);
				foreach (MonoBehaviour mb in before)
				{
					mb.StopAllCoroutines();
					if (mb.enabledRaw && mb.awoken && !mb.destroyed)
						mb.Call("OnDisable");
				}
			}
			else if (!wasActive && activeInHierarchy)
				AwakeTree();
		}

		// Awake (once) and OnEnable for every behaviour in the active part of this tree.
		internal void AwakeTree()
		{
			if (!activeInHierarchy)
				return;
			foreach (MonoBehaviour mb in Behaviours())
				mb.Activate();
		}

		// The scripts of this object and of its children that are active themselves.
		List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			CollectBehaviours(list);
			return list;
		}

		void CollectBehaviours(List<MonoBehaviour> list)
		{
			if (!activeSelfRaw)
				return;
			foreach (Component c in components)
				if (c is MonoBehaviour)
					list.Add((MonoBehaviour)c);
			foreach (Transform child in trans.children)
				child.gameObject.CollectBehaviours(list);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.m_Type0) == null)
					AddComponent(req.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectRaw = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && activeInHierarchy)
				mb.Activate();
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type && !c.destroyed)
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					list.Add((T)(object)c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(list, includeInactive);
			return list.ToArray();
		}

		void CollectInChildren<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			list.AddRange(GetComponents<T>());
			foreach (Transform child in trans.children)
				child.gameObject.CollectInChildren(list, includeInactive);
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>
		/// A tag that no live object carries, defined or not, gives an empty array here. Unity
		/// throws a UnityException when the tag is not defined in the project's tag settings.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.Live())
				if (go.tag == tag && go.activeInHierarchy)
					list.Add(go);
			return list.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && ((MonoBehaviour)c).Call(methodName, value))
						received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// The Unity 4 shortcut properties.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		/// <summary>
		/// Only a Renderer is added here. Unity's CreatePrimitive also gives the object a mesh
		/// filter holding the shape's mesh and a collider suited to the shape.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<Renderer>();
			return go;
		}
	}
}

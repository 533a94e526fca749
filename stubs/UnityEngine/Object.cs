// Stand-in for the Unity engine (UnityEngine): base Object with names, ids, Destroy, Instantiate (clone) and the "destroyed equals null" rule.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId = 1;
		int instanceId = nextId++;
		string objName = "";
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		public int GetInstanceID() { return instanceId; }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }

		public override int GetHashCode() { return instanceId; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
				return;
			Engine.ScheduleDestroy(obj, Time.time + t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.Live())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result.SetValue(found[i], i);
			return (Object[])result;
		}

		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }

		public static Object Instantiate(Object original)
		{
			GameObject go = SourceOf(original);
			return go == null ? Clone(original, null, Vector3.zero, Quaternion.identity) : Clone(original, go, go.transform.position, go.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, SourceOf(original), position, rotation);
		}

		static GameObject SourceOf(Object original)
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			return original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
		}

		static Object Clone(Object original, GameObject go, Vector3 position, Quaternion rotation)
		{
			// An object with no GameObject, such as a ScriptableObject, is copied here with
			// MemberwiseClone. Its reference fields stay shared with the original and its name is
			// unchanged, whereas Unity makes the copy through serialization.
			if (go == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.instanceId = nextId++;
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceComparer.Instance);
			GameObject clone = CloneTree(go, null, map);
			clone.transform.localPosition = position;
			clone.transform.localRotation = rotation;
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			clone.name = go.name + "(Clone)";
			clone.AwakeTree();
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject dst = new GameObject(src.name);
			map[src] = dst;
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.activeSelfRaw = src.activeSelf;
			Transform st = src.transform, dt = dst.transform;
			map[st] = dt;
			dt.localPosition = st.localPosition;
			dt.localRotation = st.localRotation;
			dt.localScale = st.localScale;
			dt.parentRaw = parent;
			if (parent != null)
				parent.children.Add(dt);
			foreach (Component c in src.components)
			{
				if (c is Transform)
					continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.gameObjectRaw = dst;
				dst.components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in st.children)
				CloneTree(child.gameObject, dt, map);
			return dst;
		}

		static readonly BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>
		/// Copies every non-readonly instance field, private or not, declared on the types from the
		/// concrete one down to just above Component, Behaviour or MonoBehaviour. Unity's
		/// Instantiate copies only serialized fields and leaves other private fields at their
		/// defaults. Unity also deep-copies serializable class fields, which here stay shared
		/// unless they are arrays, lists or objects of the cloned tree.
		/// </summary>
		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			if (src is Behaviour)
				((Behaviour)dst).enabledRaw = ((Behaviour)src).enabledRaw;
			for (Type t = src.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(AllInstance))
				{
					if (f.IsInitOnly)
						continue;
					f.SetValue(dst, CloneValue(f.GetValue(src), map));
				}
			}
		}

		static object CloneValue(object v, Dictionary<object, object> map)
		{
			if (v == null)
				return null;
			object mapped;
			if (map.TryGetValue(v, out mapped))
				return mapped;
			Array arr = v as Array;
			if (arr != null)
			{
				Array copy = (Array)arr.Clone();
				if (!arr.GetType().GetElementType().IsValueType)
					for (int i = 0; i < arr.Length; i++)
						copy.SetValue(CloneValue(arr.GetValue(i), map), i);
				return copy;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)v)
					copy.Add(CloneValue(item, map));
				return copy;
			}
			return v;
		}

		sealed class ReferenceComparer : IEqualityComparer<object>
		{
			public static readonly ReferenceComparer Instance = new ReferenceComparer();
			public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): Transform hierarchy with local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Transform parentRaw;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// These are plain fields in this stub, whereas Unity exposes them as properties, so code
		/// here can assign one component in place, such as localPosition.x, which Unity's compiler
		/// rejects for a property of struct type.
		/// </summary>
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		public Transform parent
		{
			get { return parentRaw; }
			set
			{
				if (value == parentRaw)
					return;
				Vector3 pos = position, scale = LossyScale();
				Quaternion rot = rotation;
				if (parentRaw != null)
					parentRaw.children.Remove(this);
				parentRaw = value;
				if (value != null)
					value.children.Add(this);
				position = pos;
				rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.LossyScale();
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
		}

		public Transform root { get { return parentRaw == null ? this : parentRaw.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.name == part)
					{
						next = c;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		public Vector3 position
		{
			get { return parentRaw == null ? localPosition : parentRaw.TransformPoint(localPosition); }
			set { localPosition = parentRaw == null ? value : parentRaw.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentRaw == null ? localRotation : parentRaw.rotation * localRotation; }
			set { localRotation = parentRaw == null ? value : Quaternion.Inverse(parentRaw.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }

		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self)
				localRotation = localRotation * q;
			else
				rotation = q * rotation;
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentRaw == null ? inParent : parentRaw.TransformPoint(inParent);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = parentRaw == null ? p : parentRaw.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRotation) * (inParent - localPosition);
			return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
		}

		internal Vector3 LossyScale()
		{
			return parentRaw == null ? localScale : Vector3.Scale(parentRaw.LossyScale(), localScale);
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
	}
}

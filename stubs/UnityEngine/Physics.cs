// Stand-in for the Unity engine (UnityEngine): 2D and 3D colliders, overlap and ray queries, and trigger contacts each fixed step.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	// A collider's shape in world space: a circle (points null) or a polygon.
	internal struct Shape2D
	{
		public Vector2 c;
		public float r;
		public Vector2[] p;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		internal virtual Shape2D Shape() { return new Shape2D { c = transform.position }; }

		public bool OverlapPoint(Vector2 point) { return Physics2D.Overlap(Shape(), new Shape2D { c = point }); }

		internal Vector2 World(Vector2 local)
		{
			Vector3 s = Physics.LossyScale(transform);
			return transform.position + transform.rotation * new Vector3(local.x * s.x, local.y * s.y, 0f);
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		public Vector2 center;

		internal override Shape2D Shape()
		{
			Vector3 s = Physics.LossyScale(transform);
			return new Shape2D { c = World(center), r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)) };
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		public Vector2 center;

		internal override Shape2D Shape()
		{
			float hx = size.x * 0.5f, hy = size.y * 0.5f;
			return new Shape2D { c = World(center), p = new Vector2[] {
				World(center + new Vector2(-hx, -hy)), World(center + new Vector2(hx, -hy)),
				World(center + new Vector2(hx, hy)), World(center + new Vector2(-hx, hy)) } };
		}
	}

	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };

		/// <summary>A regular polygon of the given sides whose corners lie on the ellipse with half-axes scale, around offset.</summary>
		public void CreatePrimitive(int sides, Vector2 scale, Vector2 offset)
		{
			points = new Vector2[sides];
			for (int i = 0; i < sides; i++)
			{
				double a = 2.0 * Math.PI * i / sides;
				points[i] = offset + new Vector2(scale.x * (float)Math.Cos(a), scale.y * (float)Math.Sin(a));
			}
		}

		internal override Shape2D Shape()
		{
			Vector2[] w = new Vector2[points.Length];
			Vector2 sum = Vector2.zero;
			for (int i = 0; i < w.Length; i++) { w[i] = World(points[i]); sum += w[i]; }
			return new Shape2D { c = w.Length > 0 ? sum / w.Length : (Vector2)transform.position, p = w };
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	/// <summary>
	/// Carries no data in this stub, unlike Unity's Collision, which holds the other collider, the
	/// contact points and the relative velocity.
	/// </summary>
	public class Collision
	{
	}

	// 3D colliders: axis-aligned boxes and spheres (NGUI widgets and the campaign map carry these).
	public class Collider : Behaviour
	{
		public bool isTrigger;

		internal virtual void Box(out Vector3 min, out Vector3 max, out float radius)
		{
			min = max = transform.position;
			radius = 0f;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// The box stays aligned to the world axes: rotation moves only the center, and the
		/// half-extents take the scale but not the rotation. Unity's BoxCollider turns with its
		/// transform.
		/// </summary>
		internal override void Box(out Vector3 min, out Vector3 max, out float radius)
		{
			Vector3 s = Physics.LossyScale(transform);
			Vector3 c = transform.position + transform.rotation * Vector3.Scale(center, s);
			Vector3 h = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
			min = c - h;
			max = c + h;
			radius = -1f;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override void Box(out Vector3 min, out Vector3 max, out float r)
		{
			Vector3 s = Physics.LossyScale(transform);
			min = max = transform.position + transform.rotation * Vector3.Scale(center, s);
			r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;

		// World scale as the product of the local scales up the parents (rotation left out).
		internal static Vector3 LossyScale(Transform t)
		{
			Vector3 s = Vector3.one;
			for (; t != null; t = t.parent)
				s = Vector3.Scale(s, t.localScale);
			return s;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Physics2D.Live<Collider>(DefaultRaycastLayers))
				if (Overlap(c, position, position, radius))
					found.Add(c);
			return found.ToArray();
		}

		/// <summary>
		/// A ray that starts inside a sphere or box counts here as a hit at distance 0, because
		/// RayEnter returns true with t = 0. Unity's Physics.Raycast does not report colliders that
		/// contain the ray's origin.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			bool any = false;
			foreach (Collider c in Physics2D.Live<Collider>(layerMask))
			{
				float t;
				if (RayEnter(c, ray, out t) && t <= best)
				{
					best = t;
					any = true;
					hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * t, distance = t };
				}
			}
			return any;
		}

		// Sphere (radius >= 0) or box (radius < 0) against a sphere or box given the same way.
		internal static bool Overlap(Collider c, Vector3 min, Vector3 max, float radius)
		{
			Vector3 cmin, cmax;
			float cr;
			c.Box(out cmin, out cmax, out cr);
			if (cr >= 0f && radius >= 0f)
				return (cmin - min).sqrMagnitude < (cr + radius) * (cr + radius);
			if (cr < 0f && radius < 0f)
				return cmin.x < max.x && min.x < cmax.x && cmin.y < max.y && min.y < cmax.y && cmin.z < max.z && min.z < cmax.z;
			if (cr >= 0f)
				return SphereBox(cmin, cr, min, max);
			return SphereBox(min, radius, cmin, cmax);
		}

		static bool SphereBox(Vector3 c, float r, Vector3 min, Vector3 max)
		{
			Vector3 q = new Vector3(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y), Mathf.Clamp(c.z, min.z, max.z));
			return (q - c).sqrMagnitude < r * r;
		}

		static bool RayEnter(Collider c, Ray ray, out float t)
		{
			Vector3 min, max;
			float r;
			c.Box(out min, out max, out r);
			Vector3 o = ray.origin, d = ray.direction;
			t = 0f;
			if (r >= 0f)
			{
				Vector3 m = o - min;
				float b = Vector3.Dot(m, d), cc = m.sqrMagnitude - r * r;
				if (cc <= 0f)
					return true;
				float disc = b * b - cc;
				if (b > 0f || disc < 0f)
					return false;
				t = -b - (float)Math.Sqrt(disc);
				return true;
			}
			float tmin = 0f, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : (i == 1 ? o.y : o.z), di = i == 0 ? d.x : (i == 1 ? d.y : d.z);
				float lo = i == 0 ? min.x : (i == 1 ? min.y : min.z), hi = i == 0 ? max.x : (i == 1 ? max.y : max.z);
				if (Math.Abs(di) < 1e-8f)
				{
					if (oi < lo || oi > hi)
						return false;
					continue;
				}
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				tmin = Math.Max(tmin, t1);
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax)
					return false;
			}
			t = tmin;
			return true;
		}
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = -5;

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) { return OverlapCircleAll(point, radius, DefaultRaycastLayers); }

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
		{
			Shape2D circle = new Shape2D { c = point, r = radius };
			List<Collider2D> found = new List<Collider2D>();
			foreach (Collider2D c in Live<Collider2D>(layerMask))
				if (Overlap(c.Shape(), circle))
					found.Add(c);
			return found.ToArray();
		}

		public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end) { return LinecastAll(start, end, DefaultRaycastLayers); }

		public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end, int layerMask)
		{
			List<KeyValuePair<float, RaycastHit2D>> hits = new List<KeyValuePair<float, RaycastHit2D>>();
			foreach (Collider2D c in Live<Collider2D>(layerMask))
			{
				float t;
				if (SegmentEnter(c.Shape(), start, end, out t))
					hits.Add(new KeyValuePair<float, RaycastHit2D>(t, new RaycastHit2D { collider = c, point = start + (end - start) * t }));
			}
			hits.Sort((a, b) => a.Key.CompareTo(b.Key));
			return hits.ConvertAll(h => h.Value).ToArray();
		}

		/// <summary>A zero direction (as a ray along z gives in 2D) finds the colliders holding the origin.</summary>
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			if (direction.sqrMagnitude < 1e-12f)
			{
				Shape2D pt = new Shape2D { c = origin };
				List<RaycastHit2D> found = new List<RaycastHit2D>();
				foreach (Collider2D c in Live<Collider2D>(layerMask))
					if (Overlap(c.Shape(), pt))
						found.Add(new RaycastHit2D { collider = c, point = origin });
				return found.ToArray();
			}
			return LinecastAll(origin, origin + direction.normalized * Math.Min(distance, 1e6f), layerMask);
		}

		// Enabled colliders on active objects, in the layers of the mask.
		internal static List<T> Live<T>(int layerMask) where T : Behaviour
		{
			List<T> live = new List<T>();
			foreach (Object o in Object.FindObjectsOfType(typeof(T)))
			{
				T c = o as T;
				if (c != null && c.enabled && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0)
					live.Add(c);
			}
			return live;
		}

		// ---- trigger contacts ----

		sealed class PairComparer : IEqualityComparer<KeyValuePair<Component, Component>>
		{
			public bool Equals(KeyValuePair<Component, Component> p, KeyValuePair<Component, Component> q)
			{
				return (ReferenceEquals(p.Key, q.Key) && ReferenceEquals(p.Value, q.Value)) || (ReferenceEquals(p.Key, q.Value) && ReferenceEquals(p.Value, q.Key));
			}
			public int GetHashCode(KeyValuePair<Component, Component> p) { return RuntimeHelpers.GetHashCode(p.Key) ^ RuntimeHelpers.GetHashCode(p.Value); }
		}

		static HashSet<KeyValuePair<Component, Component>> touching2D = new HashSet<KeyValuePair<Component, Component>>(new PairComparer());
		static HashSet<KeyValuePair<Component, Component>> touching3D = new HashSet<KeyValuePair<Component, Component>>(new PairComparer());

		/// <summary>One fixed step of trigger contacts, 2D then 3D: Enter on first overlap, Stay while overlapping, Exit when parted, to both objects.</summary>
		internal static void Simulate()
		{
			// Any overlapping pair in which at least one collider is a trigger gets messages here.
			// Unity sends trigger messages only when at least one of the two colliders has a
			// Rigidbody, or a Rigidbody2D in 2D, attached.
			List<Collider2D> c2 = Live<Collider2D>(-1);
			Shape2D[] s2 = c2.ConvertAll(c => c.Shape()).ToArray();
			touching2D = Contacts(touching2D, c2.Count, (i, j) => (c2[i].isTrigger || c2[j].isTrigger) && Overlap(s2[i], s2[j]), i => c2[i], "2D");

			List<Collider> c3 = Live<Collider>(-1);
			touching3D = Contacts(touching3D, c3.Count, (i, j) =>
			{
				if (!c3[i].isTrigger && !c3[j].isTrigger)
					return false;
				Vector3 min, max;
				float r;
				c3[j].Box(out min, out max, out r);
				return Physics.Overlap(c3[i], min, max, r);
			}, i => c3[i], "");
		}

		/// <summary>Ends at once, with Exit to both objects, the contacts of colliders whose object is leaving (destroyed or switched off), while their components can still be read.</summary>
		internal static void EndContacts(Func<GameObject, bool> leaving)
		{
			EndContacts(touching2D, leaving, "2D");
			EndContacts(touching3D, leaving, "");
		}

		static void EndContacts(HashSet<KeyValuePair<Component, Component>> touching, Func<GameObject, bool> leaving, string suffix)
		{
			foreach (KeyValuePair<Component, Component> p in new List<KeyValuePair<Component, Component>>(touching))
				if (touching.Contains(p) && (leaving(p.Key.gameObject) || leaving(p.Value.gameObject)))
				{
					touching.Remove(p);
					Send(p.Key, "OnTriggerExit" + suffix, p.Value);
					Send(p.Value, "OnTriggerExit" + suffix, p.Key);
				}
		}

		static HashSet<KeyValuePair<Component, Component>> Contacts(HashSet<KeyValuePair<Component, Component>> before, int n, Func<int, int, bool> overlap, Func<int, Component> at, string suffix)
		{
			HashSet<KeyValuePair<Component, Component>> now = new HashSet<KeyValuePair<Component, Component>>(before.Comparer);
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
					if (!ReferenceEquals(at(i).gameObject, at(j).gameObject) && overlap(i, j))
						now.Add(new KeyValuePair<Component, Component>(at(i), at(j)));
			List<KeyValuePair<string, KeyValuePair<Component, Component>>> events = new List<KeyValuePair<string, KeyValuePair<Component, Component>>>();
			foreach (KeyValuePair<Component, Component> p in now)
				events.Add(new KeyValuePair<string, KeyValuePair<Component, Component>>(before.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter", p));
			foreach (KeyValuePair<Component, Component> p in before)
				if (!now.Contains(p))
					events.Add(new KeyValuePair<string, KeyValuePair<Component, Component>>("OnTriggerExit", p));
			foreach (KeyValuePair<string, KeyValuePair<Component, Component>> e in events)
			{
				Send(e.Value.Key, e.Key + suffix, e.Value.Value);
				Send(e.Value.Value, e.Key + suffix, e.Value.Key);
			}
			return now;
		}

		static void Send(Component to, string message, Component other)
		{
			if (to != null && to.gameObject.activeInHierarchy)
				to.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
		}

		// ---- 2D geometry ----

		internal static bool Overlap(Shape2D a, Shape2D b)
		{
			if (a.p == null && b.p == null)
				return (a.c - b.c).sqrMagnitude < (a.r + b.r) * (a.r + b.r) || (a.r == 0f && b.r == 0f && a.c == b.c);
			if (a.p == null)
				return CirclePolygon(a.c, a.r, b.p);
			if (b.p == null)
				return CirclePolygon(b.c, b.r, a.p);
			if (a.p.Length == 0 || b.p.Length == 0)
				return false;
			for (int i = 0; i < a.p.Length; i++)
				for (int j = 0; j < b.p.Length; j++)
				{
					float t, u;
					if (Cross(a.p[i], a.p[(i + 1) % a.p.Length], b.p[j], b.p[(j + 1) % b.p.Length], out t, out u))
						return true;
				}
			return Inside(a.p[0], b.p) || Inside(b.p[0], a.p);
		}

		static bool CirclePolygon(Vector2 c, float r, Vector2[] poly)
		{
			if (poly.Length == 0)
				return false;
			if (Inside(c, poly))
				return true;
			for (int i = 0; i < poly.Length; i++)
			{
				Vector2 a = poly[i], ab = poly[(i + 1) % poly.Length] - a;
				float t = ab.sqrMagnitude > 0f ? Mathf.Clamp01(Vector2.Dot(c - a, ab) / ab.sqrMagnitude) : 0f;
				if ((a + ab * t - c).sqrMagnitude < r * r)
					return true;
			}
			return false;
		}

		static bool Inside(Vector2 pt, Vector2[] poly)
		{
			bool inside = false;
			for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
				if ((poly[i].y > pt.y) != (poly[j].y > pt.y) && pt.x < (poly[j].x - poly[i].x) * (pt.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x)
					inside = !inside;
			return inside;
		}

		// Segments a-b and c-d; t along a-b, u along c-d.
		static bool Cross(Vector2 a, Vector2 b, Vector2 c, Vector2 d, out float t, out float u)
		{
			Vector2 r = b - a, s = d - c;
			float den = r.x * s.y - r.y * s.x;
			t = u = 0f;
			if (Math.Abs(den) < 1e-12f)
				return false;
			Vector2 ac = c - a;
			t = (ac.x * s.y - ac.y * s.x) / den;
			u = (ac.x * r.y - ac.y * r.x) / den;
			return t >= 0f && t <= 1f && u >= 0f && u <= 1f;
		}

		static bool SegmentEnter(Shape2D s, Vector2 a, Vector2 b, out float t)
		{
			t = 0f;
			if (s.p == null)
			{
				Vector2 d = b - a, m = a - s.c;
				float cc = m.sqrMagnitude - s.r * s.r;
				if (cc <= 0f)
					return true;
				float qa = d.sqrMagnitude, qb = Vector2.Dot(m, d);
				float disc = qb * qb - qa * cc;
				if (qa == 0f || qb > 0f || disc < 0f)
					return false;
				t = (-qb - (float)Math.Sqrt(disc)) / qa;
				return t <= 1f;
			}
			if (s.p.Length == 0)
				return false;
			if (Inside(a, s.p))
				return true;
			bool hit = false;
			t = 1f;
			for (int i = 0; i < s.p.Length; i++)
			{
				float ti, ui;
				if (Cross(a, b, s.p[i], s.p[(i + 1) % s.p.Length], out ti, out ui) && ti <= t)
				{
					t = ti;
					hit = true;
				}
			}
			return hit;
		}
	}
}

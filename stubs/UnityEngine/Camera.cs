// Stand-in for the Unity engine (UnityEngine): an orthographic Camera with real screen/world conversion over Screen's size; it renders nothing.
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public float nearClipPlane = 0.3f;

		// The first enabled camera tagged "MainCamera" on an active object.
		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>())
					if (c.enabled && c.CompareTag("MainCamera"))
						return c;
				return null;
			}
		}

		Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
		}

		public float aspect
		{
			get
			{
				Rect p = pixelRect;
				return p.height == 0f ? 0f : p.width / p.height;
			}
		}

		/// <summary>
		/// Every camera is treated as orthographic here, with orthographicSize as half the view
		/// height; Unity also projects perspective cameras, which this stub never does.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Rect p = pixelRect;
			float halfHeight = orthographicSize, halfWidth = orthographicSize * aspect;
			return new Vector3(p.x + (local.x / halfWidth + 1f) * 0.5f * p.width,
				p.y + (local.y / halfHeight + 1f) * 0.5f * p.height,
				local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect p = pixelRect;
			float halfHeight = orthographicSize, halfWidth = orthographicSize * aspect;
			Vector3 local = new Vector3(((position.x - p.x) / p.width * 2f - 1f) * halfWidth,
				((position.y - p.y) / p.height * 2f - 1f) * halfHeight,
				position.z);
			return transform.position + transform.rotation * local;
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(origin, transform.rotation * Vector3.forward);
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): renderers, particle systems, materials and sprites as plain state holders; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mat;

		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";

		// The engine gives each renderer its own material on first use.
		public Material material
		{
			get { return mat ?? (mat = new Material()); }
			set { mat = value; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public sealed class Sprite : Object
	{
		// A blank placeholder for a sprite the repository does not hold.
		internal static Sprite Blank(string name)
		{
			Sprite s = new Sprite();
			s.name = name;
			return s;
		}
	}

	// Emits nothing. Plays from Play until Stop, or until duration has passed in game time when not looping.
	// The engine gives every particle system a renderer of its own.
	[RequireComponent(typeof(Renderer))]
	public sealed class ParticleSystem : Component
	{
		bool playing;
		float playStart;

		public float duration = 5f;
		public bool loop = true;
		public int maxParticles = 1000;
		public Color startColor = Color.white;

		public bool isPlaying
		{
			get { return playing && (loop || Time.time - playStart < duration); }
		}

		public void Play()
		{
			playing = true;
			playStart = Time.time;
		}

		public void Stop() { playing = false; }

		public void Clear() { }
	}
}

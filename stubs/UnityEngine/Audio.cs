// Stand-in for the Unity engine (UnityEngine): AudioSource and AudioClip keep what the code sets; nothing is played.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		// A blank placeholder for a sound the repository does not hold: no samples, length 0.
		internal static AudioClip Blank(string name)
		{
			AudioClip c = new AudioClip();
			c.name = name;
			return c;
		}
	}

	// Plays from Play until Stop; one-shots leave the source's own state alone and are listed in Engine.SoundsPlayed.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip, float volumeScale) { Engine.SoundsPlayed.Add(clip); }
	}
}

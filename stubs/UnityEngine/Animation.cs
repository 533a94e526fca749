// Stand-in for the Unity engine (UnityEngine): Animator and Animation keep parameters and the state last played; nothing is animated.
using System.Collections.Generic;

namespace UnityEngine
{
	// No controller asset exists, so the current state is the one last given to Play; its tag equals its name.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		string stateName = "";

		public float speed = 1f;

		public void SetBool(string name, bool value) { bools[name] = value; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public void SetTrigger(string name) { bools[name] = true; }

		public bool GetBool(string name) { bool v; bools.TryGetValue(name, out v); return v; }
		public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }
		public int GetInteger(string name) { int v; ints.TryGetValue(name, out v); return v; }

		public void Play(string stateName) { this.stateName = stateName; }

		public void StopPlayback() { }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(stateName);
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo(string state) { this.state = state; }

		public bool IsTag(string tag) { return state != null && state == tag; }
	}

	public class Animation : Behaviour
	{
		public bool Play() { return true; }
	}
}

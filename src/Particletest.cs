/*
 * Pressing Space sets the assigned particle system's start color to red.
 */
using UnityEngine;

public class Particletest : MonoBehaviour {

	public ParticleSystem particle;

	public float val;

	void Start () {
	
	}
	
	void Update () {

		if(Input.GetKeyDown(KeyCode.Space))
		{
			particle.startColor = Color.red;
		}
	}
}

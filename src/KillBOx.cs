using UnityEngine;

public class KillBOx : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.CompareTag ("tag_Creep")) {
			CreepAI2DBase creepAI = other.gameObject.GetComponent<CreepAI2DBase>();
			if (creepAI.IsAlive()) {
				// Deals 100000 long-range damage, with an empty causer ID, to any live creep.
				creepAI.TakeDamage(string.Empty, 100000f, GameManager2D.UsedWeapon.LongRange);
			}

		}
	}
}

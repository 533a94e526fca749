/*
 * This code uses trigger (from Unity2D) to get the colliders stats
 * Main algo says that if the coll is a tower - reduce its life by set amounf of dmg otherwise remove from there
 * 
 * WALL AND TOWERS BASE ON SAME GROUND ARE NOT CONSIDERED; IF THEY STAND WITHIN LAEAVA THEY ARE ALSO GET DMG
 */
using UnityEngine;

/// <summary>
/// Trigger child of the vent; it passes enter and exit events to the applicator only while it is
/// active.
/// </summary>
public class LavaBurnerAndHealerCollider : MonoBehaviour {

	//===================== COMPONENTS =====================
	private EffectApplicator applicator;

	//=================== FLAGS================================

	//Is the can do the burn/heal job as long as it is true
	private bool alive;

	//===================== COMPONENTS AND DATA HOLDER ==================
	private Transform trans;

	//===================== ACCESSSORIES ================================
	//not in used - but ititially there might be few aniamtion running
	//and later the lava pond might be resized
	private Vector3 originalScale;
	private Vector3 currentScale;

	void Start() {
		trans = gameObject.transform;
		originalScale = Vector3.one;
		// The trigger starts shrunk to 0.1 so it touches almost nothing until Init grows it.
		trans.localScale = new Vector3(0.1f, 0.1f, 0.1f);
	}

	public void Init(EffectApplicator applicator) {
		this.applicator = applicator;

		//increase the size of the collider and make alive
		trans.localScale = originalScale;
		alive = true;
	}

	public void StopCollision() {
		// StopCollision can be called before Start has run, so the transform is fetched here if
		// needed.
		if (trans == null) {
			//This is needed because the game object is initially not alive
			trans = gameObject.transform;
		}
		trans.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		alive = false;
	}

	void OnTriggerEnter2D(Collider2D other) {
		// While inactive, both enter and exit are ignored, so a unit leaving during that time
		// keeps its effect until its own timer ends.
		if (alive) {
			applicator.UnitEnterField(other);
		}
	}

	void OnTriggerExit2D(Collider2D other) {
		if (alive) {
			applicator.UnitExitField(other);
		}
	}

	void OnDestroy() {
		applicator = null;
	}
}

/*
 * Drives one lava spot's smoke and blast particles through a small state machine that an outside
 * controller steps by calling Waiting, StartSmokeFromBegining, StartBlasting and StopBlasting in
 * turn. Only the Smoking state has per-step work: FixedUpdate grows the smoke particle cap over
 * time, tints the smoke with the warning colour near the end, and switches to Blasting on its own
 * when the smoke time is up.
 */
using UnityEngine;

public class LavaHealAndBurnAnimationHandler : MonoBehaviour {

	public ParticleSystem smokeParticle;
	public ParticleSystem blastParticle;
	private int particleCounter;
	private int maxSmokeParticle_MAX = 30;

	private float smokeDuration;
	private float smokeDurationTimer;
	private float smokeDurationWarning;

	private Color originalColour;
	private Color warningColour;
	private bool colourChanged;

	private enum LavaState { Begining, Smoking, Blasting, Damaging };

	private LavaState state;

	void Start() {
		state = LavaState.Begining;
		originalColour = smokeParticle.startColor;
		warningColour = new Color(0.98f, 0.313f, 0.313f);
		colourChanged = false;
		smokeParticle.Clear();
		smokeParticle.gameObject.SetActive(false);
		blastParticle.Clear();
		blastParticle.gameObject.SetActive(false);
	}

	public void Waiting() {
		state = LavaState.Begining;
		smokeParticle.Clear();
		smokeParticle.gameObject.SetActive(false);
		blastParticle.Clear();
		blastParticle.gameObject.SetActive(false);
	}

	void FixedUpdate() {
		if (state == LavaState.Smoking) {
			smokeDurationTimer += Time.fixedDeltaTime;
			// The cap grows by two particles per started second and stops at maxSmokeParticle_MAX,
			// e.g. 3.2 s gives ceil 4 and a cap of 8; after 14 s it stays at 30.
			particleCounter = Mathf.CeilToInt(smokeDurationTimer);
			int visiblePartiCount = particleCounter *2;
			if (visiblePartiCount >= maxSmokeParticle_MAX) {
				visiblePartiCount = maxSmokeParticle_MAX;
			}
			smokeParticle.maxParticles = visiblePartiCount;

			if (smokeDurationTimer > smokeDurationWarning && !colourChanged) {
				smokeParticle.startColor = warningColour;
				colourChanged = true;
			}

			if (smokeDurationTimer > smokeDuration) {
				smokeDurationTimer = 0;
				smokeParticle.Clear();
				smokeParticle.gameObject.SetActive(false);
				state = LavaState.Blasting;
			}
		}
	}

	public void StartSmokeFromBegining(float smokeDuration) {
		this.smokeDuration = smokeDuration;	
		smokeDurationTimer = 0;
		// The warning colour switches in two seconds before the smoke ends, e.g. at 8 s of a 10 s
		// smoke.
		smokeDurationWarning = smokeDuration - 2;
		smokeParticle.startColor = originalColour;
		colourChanged = false;
		particleCounter = smokeParticle.maxParticles = 1;
		smokeParticle.gameObject.SetActive(true);
		state = LavaState.Smoking;
	}

	public void StartBlasting() {

		smokeDurationTimer = 0;
		smokeDurationWarning = smokeDuration - 2;
		colourChanged = false;
		smokeParticle.startColor = originalColour;
		smokeParticle.Clear();
		smokeParticle.gameObject.SetActive(false);
		state = LavaState.Blasting;
		blastParticle.gameObject.SetActive(true);
	}

	public void StopBlasting() {
		blastParticle.Clear();
		blastParticle.gameObject.SetActive(false);
		state = LavaState.Damaging;
	}
}

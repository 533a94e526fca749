/*
 * Switches scene-assigned colliders and game objects on and off through public methods that other
 * scripts call. Each play toggle flips the play collider's enabled flag together with
 * playButtonHider's active state, so the two stay in step. The "all" pair also switches the first
 * CC effect collider and the intro object.
 */
using UnityEngine;

public class BarrierHandler : MonoBehaviour {

		public GameObject IntroBarrier;
		public Collider Barrier_Play;
		public GameObject playButtonHider;

		public Collider Barrier_CO_Effect_01;
		public Collider Barrier_CO_Effect_02;
		public Collider Barrier_CC_Effect_01;
		public Collider Barrier_CC_Effect_02;
		public Collider Barrier_CO;

		/// <summary>
		/// Every field used here must be assigned in the inspector, or the call throws on the
		/// missing reference.
		/// </summary>
		public void EnableAllBarriers(){
			Barrier_Play.enabled = true;
			playButtonHider.SetActive(true);

			Barrier_CC_Effect_01.enabled = true;
			IntroBarrier.SetActive(true);
		}

		public void DisableAllBarriers(){
			Barrier_Play.enabled = false;
			playButtonHider.SetActive(false);

			Barrier_CC_Effect_01.enabled = false;
			IntroBarrier.SetActive(false);
		}

		public void DisablePlayBarrier(){
			Barrier_Play.enabled = false;
			playButtonHider.SetActive(false);
		}


		public void EnablePlayBarrier(){
			Barrier_Play.enabled = true;
			playButtonHider.SetActive(true);
		}

		public void DisableCOBarriers(){
		}

		public void EnableCOBarriers(){
		}	

		public void DisableCOEffectBarrier_01(){
		}

		public void EnableCOEffectBarrier_01(){
		}

		public void DisableCOEffectBarrier_02(){
		}

		public void EnableCOEffectBarrier_02(){
		}

		public void DisableCCEffectBarrier_01(){
		}

		public void EnableCCEffectBarrier_01(){
		}

		public void DisableCCEffectBarrier_02(){
		}

		public void EnableCCEffectBarrier_02(){
		}

		/// <summary>
		/// Only the intro object changes here; the play collider and its hider keep their current
		/// state.
		/// </summary>
		public void DisableIntroBarrier(){
			IntroBarrier.SetActive(false);
		}


		/// <summary>
		/// Drops every reference when the component is destroyed, so any toggle called after this
		/// would fail on a null field.
		/// </summary>
		void OnDestroy () {
						
				IntroBarrier = null;
				Barrier_Play = null;
				playButtonHider = null;
				Barrier_CO_Effect_01 = null;
				Barrier_CO_Effect_02 = null;
				Barrier_CC_Effect_01 = null;
				Barrier_CC_Effect_02 = null;
				Barrier_CO = null;
		}

}

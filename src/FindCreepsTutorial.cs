/*
 * Tracks the IDs of creep-tagged 2D colliders inside this object's trigger and hands back one
 * living creep on request. Trigger enter and exit add and remove IDs. LockCreep2D resolves the IDs
 * through GameManager2D and prunes stale ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class FindCreepsTutorial : MonoBehaviour {
		
		List<string> creepsInRange2D;
	
		void Start () {
				
				creepsInRange2D = new List<string>();
		}
		
		void OnTriggerEnter2D(Collider2D other) {

				if (other.gameObject.tag.Equals ("tag_Creep")) {

						CreepAI2DBase _tempScript = other.gameObject.GetComponent<CreepAI2DBase> ();

						if (_tempScript != null) {

								creepsInRange2D.Add (_tempScript.GetCreepID ());
						}

				}

		}
		
		void OnTriggerExit2D(Collider2D other) {

				if (other.gameObject.tag.Equals ("tag_Creep")) {

						CreepAI2DBase _tempScript = other.gameObject.GetComponent<CreepAI2DBase> ();

						if (_tempScript != null) {
								
								creepsInRange2D.Remove(_tempScript.GetCreepID ());
						}

				}

		}
		
		
		public CreepAI2DBase LockCreep2D () {

				CreepAI2DBase temp = null;
				CreepAI2DBase temp2 = null;

				// Walks backward so that RemoveAt does not shift entries not yet visited. Each
				// valid hit overwrites temp, so the result is the valid entry with the lowest
				// index: [a, dead b, c] returns a and leaves [a, c]. Returns null when the list is
				// empty.
				for (int i = creepsInRange2D.Count - 1; i >= 0; i--) {

						temp2 = GameManager2D.current.GetCreepByID (creepsInRange2D [i]);

						if (temp2 == null) {

								creepsInRange2D.RemoveAt (i);
								continue;
						}

						if (!temp2.IsAlive ()) {
								creepsInRange2D.RemoveAt (i);
								continue;
						}

						temp = temp2;

				}

				return temp;
		}


		void OnDestroy(){

				if (creepsInRange2D != null) {

					creepsInRange2D.Clear ();
				}	

				creepsInRange2D = null;

		}

}

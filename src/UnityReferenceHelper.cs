/*
 * Keeps a serialized GUID string on each object, creating one on Awake and Reset when it is empty,
 * in edit mode as well. If another loaded helper already holds the same GUID, such as a duplicated
 * object carrying the copied value, this one takes a fresh GUID instead.
 */
using UnityEngine;

using Pathfinding.Util;

	[ExecuteInEditMode]
	/** Helper for setting the guid from inside the editor. */
	public class UnityReferenceHelper : MonoBehaviour {
	
		[HideInInspector]
		[SerializeField]
		private string guid;
	
		public string GetGUID () {
			return guid;
		}
		
		public void Awake () {
			Reset ();
		}
		
		public void Reset () {
			if (guid == null || guid == string.Empty) {
				guid = Pathfinding.Util.Guid.NewGuid().ToString();
				Debug.Log ("Created new GUID - "+guid);
			} else {
				UnityReferenceHelper[] helpers = FindObjectsOfType (typeof(UnityReferenceHelper)) as UnityReferenceHelper[];
				foreach (UnityReferenceHelper ur in helpers) {

					if( (UnityEngine.Object)ur != (UnityEngine.Object)this ){
					
						if (guid == ur.guid) {
							guid = Pathfinding.Util.Guid.NewGuid().ToString();
							Debug.Log ("Created new GUID - "+guid);
							break;
						}
					}
				}
			}
		}
	}

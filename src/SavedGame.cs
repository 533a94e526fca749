/*
 * Holds a single public isSaved flag that other scripts or the Inspector set.
 */
using UnityEngine;

public class SavedGame : MonoBehaviour {

	public bool isSaved;
}

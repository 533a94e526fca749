/*
 * A MonoBehaviour with no members; adding it to an object changes nothing.
 */
using UnityEngine;

public class TeamManagerValueChanger : MonoBehaviour {

}

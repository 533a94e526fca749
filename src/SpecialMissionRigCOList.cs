using UnityEngine;

/// <summary>
/// Fixed teams of a special mission. The scene object tagged tag_SpecialMissionRIgCOList holds
/// them and replaces the player's saved teams: rigList[i] and coList[i] form team i.
/// </summary>
public class SpecialMissionRigCOList : MonoBehaviour {

	public int[] rigList;
	public int[] coList;
}

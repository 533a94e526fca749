/*
 * Plain data record holding one CO's id, effect settings and skill parameter strings.
 */
using UnityEngine;

public class COInfo {
	public int coId;
	public float effectId;
	public float effectCooldownTime;
	public string effectParameters;
	public string passiveSkillParameters;
	public string clickedOutput;
}

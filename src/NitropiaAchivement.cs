/*
 * Data holder for one achievement's ID, name, text, claimable amount and state flags.
 */
using UnityEngine;

public class NitropiaAchivement
{	public string achievementID;
	public string achievementName;
	public string definition;
	public int claimableNitrusAmount;
	public bool isAchieved;
	public bool isClimed;
}

/*
 * Holds the current level id and scene-routing flags as statics shared across scenes.
 * LoadLevelAsynch reads them to choose the next scene.
 */
using UnityEngine;

public static class LevelInfo 
{
    public static int LevelID;

	public static bool isBack = false;

    public static bool isInfoNeeded = false;
    public static int[] infoLevels = {2, 3, 4, 5, 6, 10, 23};

    public static bool isRigUI = false;
    public static bool isCoUI = false;
    public static bool isStore = false;
    public static bool isBigBoss = false;
    public static bool isCampaign = false;
}

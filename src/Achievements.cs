/*
 * Fills one achievement row of the UI from a NitropiaAchivement record and forwards its claim.
 * InformAchievement copies the record's id, reward and achieved/claimed state into fields. It
 * picks a locked or unlocked icon through SetIncon, writes the labels, and shows or hides the
 * claim button and reward widgets by state. Claiming_Confirm reads the id, amount, record and
 * AchievementHandler that InformAchievement stored, so InformAchievement must run first.
 * Claiming_Confirm plays a sound, passes the result of DataManager.ClaimAchievement to SetNitrous,
 * then lets the handler update the row.
 */
using UnityEngine;

public class Achievements : MonoBehaviour 
{
    public UILabel  achievementHeadding;
    public UILabel  achievementDefinition;
    public UILabel  nitrusAmount; 
    public UIImageButton claimButton;

    public UISprite nitrusImage;

    public UISprite iconImage;

    private int claimableNitrusAmount;
    private string  achievementID;
    private string  achievementName;
    private string  definition;
    private bool    isAchieved;
    private bool    isClaimed;
    private AchievementHandler achievement_Handler;
    private NitropiaAchivement nitropiaAch;

    /// <summary>
    /// The icon counts as unlocked when the record is achieved or claimed. isPutItBottomForClaim
    /// hides the whole row only at the end, after every label and widget has been filled.
    /// </summary>
    public void InformAchievement(NitropiaAchivement nitropiaAch, AchievementHandler achievement_Handler, bool isPutItBottomForClaim)
    {
        this.nitropiaAch            = nitropiaAch;
        this.achievement_Handler    = achievement_Handler;
        claimableNitrusAmount       = nitropiaAch.claimableNitrusAmount;
        achievementID               = nitropiaAch.achievementID;
        isAchieved                  = nitropiaAch.isAchieved;
        isClaimed                   = nitropiaAch.isClimed;
        SetIncon(achievementID, isAchieved || isClaimed);

        achievementHeadding.text    = nitropiaAch.achievementName;
        achievementDefinition.text  = nitropiaAch.definition;
        nitrusAmount.text           = claimableNitrusAmount.ToString();
        // All three reward widgets are shown first, which undoes any hiding from an earlier call
        // on the same row; the branches below only hide or disable. The resulting states are as
        // follows. If the record is not achieved, the button is disabled and the reward stays
        // visible, even when the claimed flag is set. If it is achieved but not claimed, the
        // button is enabled. If it is achieved and claimed, the button, amount and image are
        // hidden.
        claimButton.gameObject.SetActive(true);
        nitrusAmount.gameObject.SetActive(true);
        nitrusImage.gameObject.SetActive(true);

        if (isAchieved)
        {
            claimButton.isEnabled   = true;
            if (isClaimed)
            {
                claimButton.gameObject.SetActive(false);
                nitrusAmount.gameObject.SetActive(false);
                nitrusImage.gameObject.SetActive(false);
            }
        }
        else
        {
            claimButton.isEnabled = false;
        }
        if (isPutItBottomForClaim)
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The amount given to the handler is the reward copied from the record. SetNitrous receives
    /// whatever DataManager.ClaimAchievement returns for the stored id.
    /// </summary>
    private void Claiming_Confirm()
    {
        AudioManagerAchievement.current.AU_ClaimNitrus();
        DataManager.current.SetNitrous(DataManager.current.ClaimAchievement(achievementID));
        achievement_Handler.ClaimByAchievement(claimableNitrusAmount, this.gameObject, nitropiaAch, this);
    }

    // unloadUnused
    private void OnDestroy()
    {
        // Clears the widget and handler references when the row is destroyed; the stored record
        // and plain values are left as they are.
        achievementHeadding         = null;
        achievementDefinition       = null;
        nitrusAmount                = null; 
        claimButton                 = null;
        nitrusImage                 = null;

        iconImage                   = null;

        achievement_Handler         = null;
    }


    /// <summary>
    /// Chooses the sprite from the part of the id before the first underscore. For "U2_5", the
    /// prefix "U2" gives "UNIT02" when enabled and "UNIT02_Lock" otherwise. An id with no
    /// underscore is used whole. A prefix not listed leaves the sprite unchanged, and nothing
    /// happens when iconImage is unassigned.
    /// </summary>
    private void SetIncon(string achievementID, bool enable)
    {
        string[] idsInfo = achievementID.Split(new char[]{'_'});
        if (iconImage != null)
        {
            switch (idsInfo[0])
            {
                case "T" :
                    if (enable) { iconImage.spriteName = "T";}
                    else        { iconImage.spriteName = "T_Lock"; }
                    break;
                case "T1":
                    if (enable) { iconImage.spriteName = "T01";}
                    else        { iconImage.spriteName = "T01_Lock"; }
                    break;
                case "T2" :
                    if (enable) { iconImage.spriteName = "T02"; }
                    else        { iconImage.spriteName = "T02_Lock"; }
                    break;
                case "T3" :
                    if (enable) { iconImage.spriteName = "T03"; }
                    else        { iconImage.spriteName = "T03_Lock"; }
                    break;
                case "T4" :
                    if (enable) { iconImage.spriteName = "T04"; }
                    else        { iconImage.spriteName = "T04_Lock"; }
                    break;
                case "T5" :
                    if (enable) { iconImage.spriteName = "T05"; }
                    else        { iconImage.spriteName = "T05_Lock"; }
                    break;
                case "T6" :
                    if (enable) { iconImage.spriteName = "T06"; }
                    else        { iconImage.spriteName = "T06_Lock"; }
                    break;
                case "U1" :
                    if (enable) { iconImage.spriteName = "UNIT01"; }
                    else        { iconImage.spriteName = "UNIT01_Lock"; }
                    break;
                case "U2" :
                    if (enable) { iconImage.spriteName = "UNIT02"; }
                    else        { iconImage.spriteName = "UNIT02_Lock"; }
                    break;
                case "U3" :
                    if (enable) { iconImage.spriteName = "UNIT03"; }
                    else        { iconImage.spriteName = "UNIT03_Lock"; }
                    break;
                case "U4" :
                    if (enable) { iconImage.spriteName = "UNIT04"; }
                    else        { iconImage.spriteName = "UNIT04_Lock"; }
                    break;
                case "SB01" :
                    if (enable) { iconImage.spriteName = "SB01"; }
                    else        { iconImage.spriteName = "SB01_Lock"; }
                    break;
                case "SB02" :
                    if (enable) { iconImage.spriteName = "SB02"; }
                    else        { iconImage.spriteName = "SB02_Lock"; }
                    break;
                case "SB03" :
                    if (enable) { iconImage.spriteName = "SB03"; }
                    else        { iconImage.spriteName = "SB03_Lock"; }
                    break;
                case "BOSS" :
                    if (enable) { iconImage.spriteName = "BOSS"; }
                    else        { iconImage.spriteName = "BOSS_Lock"; }
                    break;
                case "R1" :
                    if (enable) { iconImage.spriteName = "RIG01"; }
                    else        { iconImage.spriteName = "RIG01_Lock"; }
                    break;
                case "R2" :
                    if (enable) { iconImage.spriteName = "RIG02"; }
                    else        { iconImage.spriteName = "RIG02_Lock"; }
                    break;
                case "R3" :
                    if (enable) { iconImage.spriteName = "RIG03"; }
                    else        { iconImage.spriteName = "RIG03_Lock"; }
                    break;
                case "R4" :
                    if (enable) { iconImage.spriteName = "RIG04"; }
                    else        { iconImage.spriteName = "RIG04_Lock"; }
                    break;
                case "R5" :
                    if (enable) { iconImage.spriteName = "RIG05"; }
                    else        { iconImage.spriteName = "RIG05_Lock"; }
                    break;
                case "R6" :
                    if (enable) { iconImage.spriteName = "RIG06"; }
                    else        { iconImage.spriteName = "RIG06_Lock"; }
                    break;
            }
        }
    }
}

/*
 * Controls how one upgrade slot looks: each method sets the background sprite name and shows or
 * hides the upgrade icon. All but SelectedToUpgrade also set isReadyToUpgrade. TowerUpgrades reads
 * AttribType and towerType to find which table entry the slot stands for.
 */
using UnityEngine;

public class TowerUpgradeButton : MonoBehaviour {

    public UISprite btnBack;
    public UISprite upgradeIcon;
    public UILabel lblAdd;
    public UILabel lblText;

    public DataManager.TOWER_ATTRIBUTES AttribType;
    public DataManager.TOWER_TYPE towerType;

    public bool isReadyToUpgrade;

    public void ResetBtn()
    {
        btnBack.spriteName = "ClickBG";
        NGUITools.SetActive(upgradeIcon.gameObject, false);
        isReadyToUpgrade = false;
    }

    public void Upgraded()
    {
        btnBack.spriteName = "unlockedBG";
        NGUITools.SetActive(upgradeIcon.gameObject, false);
        isReadyToUpgrade = false;
    }

    public void ReadyForUpgrade()
    {
        btnBack.spriteName = "ClickBG";
        NGUITools.SetActive(upgradeIcon.gameObject, true);
        isReadyToUpgrade = true;
        Debug.Log("isReadyToUpgrade :::::::::::::::  " + isReadyToUpgrade); 
    }

    /// <summary>
    /// Leaves isReadyToUpgrade as it was, so a slot that was ready keeps that flag while it is
    /// drawn as selected.
    /// </summary>
    public void SelectedToUpgrade()
    {
        btnBack.spriteName = "borderThin";
        NGUITools.SetActive(upgradeIcon.gameObject, false);
    }

    protected void OnDestroy()
    {
        btnBack = null;
        upgradeIcon = null;
        lblAdd = null;
        lblText = null;
    }
}

/*
 * Drives one team's HUD panel for two powerups, CO and Rig, each with a use button, a cooldown
 * meter and an effect face sprite. The Activate methods toggle a powerup's selection. They record
 * a team index and an effect index (0 for CO, 1 for Rig) in GameManager2D and show the powerup's
 * field effect through hudController. The Use methods start a cooldown by stamping Time.time, and
 * Update fills the meter from 0 to 1 over the max time, then restores the button and the normal
 * sprites. The Enable and Disable methods switch a powerup between a usable look and a locked
 * look, and every face sprite is picked from HUDUIController's tables by this panel's TeamID.
 */
using UnityEngine;

public class COHudIndicator : MonoBehaviour
{

	public UILabel TmpCOEffectName;
	public UILabel TmpRigEffectName;
    public UISlider CO_PowerupMeter;
    public UISlider RIG_PowerupMeter;
	public UISprite COForground;
	public UISprite RigForground;
	public UISprite COBackground;
	public UISprite RigBackground;
	public UISprite ActiveTeam;
	public UISprite COEffectFace;
	public UISprite RigEffectFace;
    /// <summary>
    /// Cooldown lengths in seconds. Each has a ratio field that must stay equal to its reciprocal,
    /// which Start and the setter methods keep in step.
    /// </summary>
    public float CO_PowerupMaxTime = 2.0f;
    public float RIG_PowerupMaxTime = 10.0f;
    /// <summary>
    /// Reciprocals of the max times, so Update turns elapsed seconds into a 0 to 1 meter value by
    /// multiplying.
    /// </summary>
    private float CO_Ratio;
    private float RIG_Ratio;
    /// <summary>
    /// True while a cooldown runs; Update only advances a meter while its flag is set.
    /// </summary>
    private bool isCO_PowerupUsed;
    private bool isRIG_PowerupUsed;
    /// <summary>
    /// Time.time stamps taken when each cooldown started.
    /// </summary>
    private float CO_CurrentTime;
    private float RIG_CurrentTime;
	private bool isCO_PowerupReady;
	private bool isRIG_PowerupReady;
	public GameObject CO_PowerupUseBtn;
	public GameObject RIG_PowerupUseBtn;
	private UIImageButton ImgBtn_CO;
	private UIImageButton ImgBtn_Rig;
	public bool isAlive = true;
	public bool isActivated;
	
	/// <summary>
	/// Selection toggles: a second Activate call on the same powerup takes the switch-off branch.
	/// </summary>
	public bool isCOActivated;
	public bool isRigActivated;
	
	public UISprite COBtnBackground;
	public UISprite RigBtnBackground;
	
	public int TeamID;
	
		
	/// <summary>
	/// Sprite names for button backgrounds. The green and CO normal names share one value, and so
	/// do the orange and CO active names.
	/// </summary>
	public const string BUTTON_BACK_COLOR_GREEN = "clickBG" ;
	public const string BUTTON_BACK_COLOR_GREY = "lockedBG";
	public const string BUTTON_BACK_COLOR_ORANGE = "activeBG";
	
	public const string BUTTON_BACK_CO_NORMAL = "clickBG";
	public const string BUTTON_BACK_CO_ACTIVE = "activeBG";
	
	public const string BUTTON_BACK_RIG_NORMAL = "clickBG_RIG";
	public const string BUTTON_BACK_RIG_ACTIVE = "activeBG_RIG";
	
	/// <summary>
	/// -1 means no selection. While a powerup is activated, TeamIndex holds TeamID and EffectIndex
	/// holds 0 (CO) or 1 (Rig), and both are copied into GameManager2D.
	/// </summary>
	private int TeamIndex;
	
	private int EffectIndex;
	
	public HUDUIController hudController;

	public ApplicationManager.HERO_TYPE currentSelection;


    // Use this for initialization
    void Start()
    {
		RIGUsedEffectForFirstTime = false;
		COUsedEffectForFirstTime  = false;
		
        // With the default 2 second CO time the ratio is 0.5, so one second into a cooldown the
        // meter reads 0.5.
        CO_Ratio = 1.0f / CO_PowerupMaxTime;
        RIG_Ratio = 1.0f / RIG_PowerupMaxTime;
        CO_PowerupMeter.sliderValue  = 1.0f;
        RIG_PowerupMeter.sliderValue = 1.0f;
        isCO_PowerupUsed  = false;
        isRIG_PowerupUsed = false;
		ImgBtn_CO = CO_PowerupUseBtn.GetComponent <UIImageButton>();
		isCOActivated = false;
		isRigActivated = false;
		TeamIndex = -1;
		EffectIndex = -1;

		COBackground.spriteName =BUTTON_BACK_COLOR_GREY;
		
		// Meters start full and hidden; they appear only during a cooldown or while the powerup is
		// locked.
		NGUITools.SetActive(CO_PowerupMeter.gameObject, false);
        NGUITools.SetActive(RIG_PowerupMeter.gameObject, false);
    }
	
    // Update is called once per frame
    void Update()
    {

        if (isCO_PowerupUsed)
        {
            // Elapsed seconds since Use_CO_Powerup. While this is under the limit, the lock face
            // is set again on every frame.
            float tempTime = Time.time - CO_CurrentTime;
            if ( tempTime < CO_PowerupMaxTime)
            {
                CO_PowerupMeter.sliderValue = (tempTime * CO_Ratio);
				COEffectFace.spriteName = HUDUIController.COEffectLockBackgroundSpriteName[HUDUIController.COs[TeamID]];
            }
            else
            {
                // Cooldown over: the flag is cleared first so this branch runs once, then the
                // button, its collider and the normal sprites come back and the meter is hidden.
                isCO_PowerupUsed = false;
				COBtnBackground.spriteName = BUTTON_BACK_CO_NORMAL;
				COEffectFace.spriteName = HUDUIController.COEffectBackgroundSpriteName[HUDUIController.COs[TeamID]];
				isCOActivated = false;
                NGUITools.SetActive(CO_PowerupUseBtn.gameObject, true);
				CO_PowerupUseBtn.collider.enabled = true;
                NGUITools.SetActive(CO_PowerupMeter.gameObject, false);
				
            }
        }

        if (isRIG_PowerupUsed)
        {
            // Same scheme as the CO branch: with the default 10 seconds, 4 seconds elapsed gives 4
            // × 0.1 = 0.4.
            float tempTime = Time.time - RIG_CurrentTime;
            if ( tempTime < RIG_PowerupMaxTime)
            {
                RIG_PowerupMeter.sliderValue = (tempTime * RIG_Ratio);
				RigEffectFace.spriteName = HUDUIController.RigEffectLockBackgroundSpriteName[HUDUIController.Rigs[TeamID]];
            }
            else
            {
                isRIG_PowerupUsed = false;
				isRigActivated = false;
				RigBtnBackground.spriteName = BUTTON_BACK_RIG_NORMAL;
				RigEffectFace.spriteName = HUDUIController.RigEffectBackgroundSpriteName[HUDUIController.Rigs[TeamID]];
                NGUITools.SetActive(RIG_PowerupUseBtn.gameObject, true);
                NGUITools.SetActive(RIG_PowerupMeter.gameObject, false);
            }
        }
    }

    public void SetCOEffectName(string val)
    {
        TmpCOEffectName.text = val;
    }

    public void SetRigEffectName(string val)
    {
        TmpRigEffectName.text = val;
    }
    
	/// <summary>
	/// Update reads both fields on every frame, so a new time set during a cooldown changes the
	/// fill rate and the end point at once. A zero time gives an infinite ratio, and the next
	/// Update ends the cooldown at once because elapsed time is never below zero.
	/// </summary>
	public void SetEffectCooldownTime_CO(float cooldowntime)
	{
		CO_PowerupMaxTime = cooldowntime;
        
		CO_Ratio = 1.0f / CO_PowerupMaxTime;
	}

	public void SetEffectCooldownTime_RIG(float cooldowntime)
	{
		RIG_PowerupMaxTime = cooldowntime;
        
		RIG_Ratio = 1.0f / RIG_PowerupMaxTime;
	}
	
	/// <summary>
	/// Clears both selection indexes and, when a manager exists, lets GameManager2D reset its
	/// interface.
	/// </summary>
	void ResetPowerup()
	{
		TeamIndex = -1;
		EffectIndex = -1;
		if(GameManager2D.current)
		{
			GameManager2D.current.ResetInterface();
		}
    }
	
	public GameObject CoBlnk;
	public GameObject RigBlink;
	
	public UISprite PopupImage;
	
	/// <summary>
	/// Toggles the CO selection. Switching on clears other special effects through hudController
	/// and marks the field effect active. It then stores the team and effect index 0 in
	/// GameManager2D and shows the field effect from columns 1 and 5 of the CO's CO_Attrs row, plus
	/// the selection frame. Switching off hides unit properties, restores the normal sprites and
	/// sets both indexes back to -1. Either way the CO meter is hidden afterwards.
	/// </summary>
	protected void ActivateCO_Powerup()
	{
		AudioManager.current.AU_AttackButtonsOnHUD();
		
		currentSelection = ApplicationManager.HERO_TYPE.CO;
		GameManager2D.current.ClearTowerHUD();
		
		ActiveTeam.spriteName = "BOX_Team_text_active";
		if(!isCOActivated)
		{
			hudController.ResetSpecialEffectsNew();
			
			isCOActivated = true;
			GameManager2D.current.fieldEffectActivationStatus = true;
			
			EffectIndex = 0;
			
			COBtnBackground.spriteName = "activeBG";
			COEffectFace.spriteName = HUDUIController.COEffectLockBackgroundSpriteName[HUDUIController.COs[TeamID]];
			COEffectFace.color = new Color(1,1,1,1);

			TeamIndex = TeamID;
			if(GameManager2D.current)
			{
				GameManager2D.current.ResetInterface();
				GameManager2D.current.LoadedTeamIndex = TeamIndex;
				GameManager2D.current.LoadedEffectIndex = EffectIndex;
				// HUDUIController.COs maps this panel's TeamID to the CO index used as the
				// CO_Attrs row.
				int _coindex = HUDUIController.COs[TeamID];
				 
				
				hudController.DisplayFieldEffect(COinfo.CO_Attrs[_coindex,1] ,COinfo.CO_Attrs[_coindex,5] );
				
				GameManager2D.current.InformCOEffectActivated();
			}
			
			GameManager2D.current.ShowCOSelectionFrame(TeamID);
		}else
		{
			hudController.HideUnitProperties();
			
			COBtnBackground.spriteName = "clickBG";
			COEffectFace.spriteName = HUDUIController.COEffectBackgroundSpriteName[HUDUIController.COs[TeamID]];
			GameManager2D.current.fieldEffectActivationStatus = false;
			isCOActivated = false;
			TeamIndex = -1;
			EffectIndex = -1;
			if(GameManager2D.current)
			{
				GameManager2D.current.ResetInterface();
				GameManager2D.current.InformCOEffectDeactivated();
			}
		}
        NGUITools.SetActive(CO_PowerupMeter.gameObject, false);
		
    }

	/// <summary>
	/// Same toggle for the Rig, with effect index 1 and columns 2 and 3 of the Rig_Attrs row.
	/// Switching off is handed to ResetRigEffectActivation.
	/// </summary>
	protected void ActivateRig_Powerup()
	{
		AudioManager.current.AU_AttackButtonsOnHUD();
		
		GameManager2D.current.ClearTowerHUD();
		currentSelection = ApplicationManager.HERO_TYPE.RIGG;
		
		ActiveTeam.spriteName = "BOX_Team_text_active";
		if(!isRigActivated)
		{
			hudController.ResetSpecialEffectsNew();
			
			isRigActivated = true;
			GameManager2D.current.fieldEffectActivationStatus = true;
			
			
			EffectIndex = 1;
			RigBtnBackground.spriteName = BUTTON_BACK_RIG_ACTIVE;
			RigEffectFace.spriteName = HUDUIController.RigEffectLockBackgroundSpriteName[HUDUIController.Rigs[TeamID]];
			RigEffectFace.color = new Color(1,1,1,1);
			GameManager2D.current.ShowCOSelectionFrame(TeamID);
			TeamIndex = TeamID;
			if(GameManager2D.current)
			{
				GameManager2D.current.LoadedTeamIndex = TeamIndex;
				GameManager2D.current.LoadedEffectIndex = EffectIndex;
				int _coindex = HUDUIController.Rigs[TeamID];
				
				hudController.DisplayFieldEffect(CO_RIGinfo.Rig_Attrs[_coindex,2], CO_RIGinfo.Rig_Attrs[_coindex,3]);
			}
			
			GameManager2D.current.InformRigEffectActivated();
			GameManager2D.current.COEffectActivated();
		}else
		{
			
			ResetRigEffectActivation();
		}
		
		
        NGUITools.SetActive(RIG_PowerupMeter.gameObject, false);
    }
	
	/// <summary>
	/// Undoes a Rig selection: normal sprites, field effect off, indexes back to -1. GameManager2D
	/// is told of the deactivation before its interface reset.
	/// </summary>
	void ResetRigEffectActivation()
	{
		hudController.HideUnitProperties();
		RigBtnBackground.spriteName = BUTTON_BACK_RIG_NORMAL;
		RigEffectFace.spriteName = HUDUIController.RigEffectBackgroundSpriteName[HUDUIController.Rigs[TeamID]];
		Debug.Log (">>>>>>>>>>>>>>>>>>>>>>>>> RigEffectFace.spriteName : " + RigEffectFace.spriteName);
		GameManager2D.current.fieldEffectActivationStatus = false;
		isRigActivated = false;
		TeamIndex = -1;
		EffectIndex = -1;
		
		GameManager2D.current.InformRigEffectDeactivated();
		GameManager2D.current.COEffectDeActivated();
		if(GameManager2D.current)
		{
			GameManager2D.current.ResetInterface();
			
		}
	}
	
	public void ResetEffectBlink()
	{
	}
	
	/// <summary>
	/// Returns the CO powerup to its usable state: meter full and hidden, button shown, field
	/// effect flag, effect index and cooldown flag cleared, and isAlive set.
	/// </summary>
	public void Enable_CO_Powerup()
	{
		CO_PowerupMeter.sliderValue  = 1.0f;
        NGUITools.SetActive(CO_PowerupMeter.gameObject, false);
		COBtnBackground.spriteName = "clickBG";
		COBackground.spriteName = BUTTON_BACK_COLOR_GREY;
        
		NGUITools.SetActive(CO_PowerupUseBtn.gameObject, true);
		GameManager2D.current.fieldEffectActivationStatus = false;
		EffectIndex = -1;
        isCO_PowerupUsed = false;
		isAlive = true;
		
		hudController.ResetSpecialEffectsNew();
	}
	
	/// <summary>
	/// Locked look for the CO: black face tint, empty visible meter, grey backgrounds and a hidden
	/// button. The face's own Update and UpdateUVs are called right after the tint change.
	/// </summary>
	public void Disable_CO_Powerup()
	{
		COEffectFace.color = new Color(0,0,0,1);
		COEffectFace.Update();
		COEffectFace.UpdateUVs(true);
		NGUITools.SetActive(CO_PowerupMeter.gameObject, true);
        CO_PowerupMeter.sliderValue = 0.0f;
		COBtnBackground.spriteName = BUTTON_BACK_COLOR_GREY;
		COBackground.spriteName = BUTTON_BACK_COLOR_GREY;
		
        NGUITools.SetActive(CO_PowerupUseBtn.gameObject, false);
		GameManager2D.current.fieldEffectActivationStatus = false;
		EffectIndex = -1;
        isCO_PowerupUsed = false;
		
		hudController.ResetSpecialEffectsNew();
	}


	/// <summary>
	/// Rig counterpart of Enable_CO_Powerup; it also sets the face tint back to white.
	/// </summary>
	public void Enable_Rig_Powerup()
	{
		RigEffectFace.color = new Color(1,1,1,1);
		RIG_PowerupMeter.sliderValue = 1.0f;
        RigBackground.spriteName = BUTTON_BACK_COLOR_GREY;
		RigBtnBackground.spriteName = BUTTON_BACK_RIG_NORMAL;
        NGUITools.SetActive(RIG_PowerupMeter.gameObject, false);
        NGUITools.SetActive(RIG_PowerupUseBtn.gameObject, true);
		GameManager2D.current.fieldEffectActivationStatus = false;
		EffectIndex = -1;
        isRIG_PowerupUsed = false;
		isAlive = true;
		
		hudController.ResetSpecialEffectsNew();
	}
	
	/// <summary>
	/// Rig counterpart of Disable_CO_Powerup. The meter stays at 0 because the cooldown flag is
	/// cleared, so Update never fills it.
	/// </summary>
	public void Disable_Rig_Powerup() 
	{
		RigEffectFace.color = new Color(0,0,0,1);
        RIG_PowerupMeter.sliderValue = 0.0f;
        RigBackground.spriteName = BUTTON_BACK_COLOR_GREY;
		RigBtnBackground.spriteName = BUTTON_BACK_COLOR_GREY;
        NGUITools.SetActive(RIG_PowerupMeter.gameObject, true);
        NGUITools.SetActive(RIG_PowerupUseBtn.gameObject, false);
		GameManager2D.current.fieldEffectActivationStatus = false;
		EffectIndex = -1;
        isRIG_PowerupUsed = false;
		
		
		hudController.ResetSpecialEffectsNew();
	}

    /// <summary>
    /// Starts the CO cooldown. The guard ignores calls while a cooldown is running, so the start
    /// stamp is never moved forward. The meter shows at 0, and the button and CoBlnk are hidden;
    /// Update brings the button back at the end.
    /// </summary>
    public void Use_CO_Powerup()
    {
		if (!isCO_PowerupUsed)
        {
			CO_PowerupMeter.sliderValue = 0.0f;
            NGUITools.SetActive(CO_PowerupMeter.gameObject, true);
            NGUITools.SetActive(CO_PowerupUseBtn.gameObject, false);
			CoBlnk.SetActive(false);
            isCO_PowerupUsed = true;
            CO_CurrentTime = Time.time;
        }
    }

    public void Use_RIG_Powerup()
    {
		// The button sound plays on every call, including calls the guard below ignores.
		AudioManager.current.AU_AttackButtonsOnHUD();
		
        if (!isRIG_PowerupUsed)
        {
            RIG_PowerupMeter.sliderValue = 0.0f;
            NGUITools.SetActive(RIG_PowerupMeter.gameObject, true);
            NGUITools.SetActive(RIG_PowerupUseBtn.gameObject, false);
			isRIG_PowerupUsed = true;
            RIG_CurrentTime = Time.time;
        }
    }
	
	
	private bool RIGUsedEffectForFirstTime;
	private bool COUsedEffectForFirstTime;

	/// <summary>
	/// Drops the references to scene objects and to the HUD controller when the component is
	/// destroyed.
	/// </summary>
	void OnDestroy() 
	{
		TmpCOEffectName = null;
		TmpRigEffectName = null;
		 CO_PowerupMeter = null;
 		 RIG_PowerupMeter = null;
		COForground = null;
		RigForground = null;
		COBackground = null;
		RigBackground = null;
		ActiveTeam = null;
		 COEffectFace = null;
		 RigEffectFace = null;
		CO_PowerupUseBtn = null;
		RIG_PowerupUseBtn = null;
		ImgBtn_CO = null;
		 ImgBtn_Rig = null;
		COBtnBackground = null;
		 RigBtnBackground = null;
		hudController = null;
		CoBlnk = null;
		RigBlink = null;
		PopupImage = null;
	}
}

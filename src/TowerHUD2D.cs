/*
 * Shows one context panel at a time over a clicked tower base or tower: the build panel, or one of
 * six tower-category panels. popupHUD and UpgradeTowerLevels first hide every panel, then show
 * one. They record its code in activeHUD_number (1–6 for tower categories, 7 for build, 0 for
 * none) and note whether the source was a base or a tower. Handle_ClickOutSide and
 * Handle_SetAvailableCurrency send events to that recorded panel. ZoomHandler uses the stored base
 * or tower to re-place and rescale the HUD after the camera zooms. Start must run first, since it
 * caches transforms and allocates the zoom-position array.
 */
using UnityEngine;

public class TowerHUD2D : MonoBehaviour
{
	public GameObject TowerHUDParent;
	
	public TowerHUDBuild 	_BUILD;
	public TowerHUDCannon 	_CANNON;
	public TowerHUDRocket 	_ROCKET;
	public TowerHUDNitro 	_NITRO;

	public TowerHUDFactory 	_FACTORY;
	public TowerHUDFortress _FORTRESS;
	public TowerHUDControl 	_CONTROL;

	public UIAnchor topLeftAnchor;
	public UIAnchor bottomRightAnchor;
	public GameObject ControlWarning;


// Code for fixing the towerHUD position
	protected float originalOthoSize;
	/// <summary>
	/// Refreshed every time getMultiplicationFactor is read; originalOthoSize is set in Start but
	/// not read in this class.
	/// </summary>
	protected float currentOthoSize;

//	HUD parent group
	public GameObject RightGroup;
	/// <summary>
	/// Both groups rest at local zero; the hide positions are fixed offsets from it, set in
	/// InitParameters_HUD.
	/// </summary>
	protected Vector3 rightGroupInitial;
	protected Vector3 rightGroupHide;
	private TweenPosition rightGroupTween;

	public GameObject LeftGroup;
	protected Vector3 leftGroupInitial;
	protected Vector3 leftGroupHide;
	private TweenPosition leftGroupTween;

//	Special HUD-button references
	protected Vector3 hudPositionToUpdate;
	protected TowerBase2D baseReference;
	protected bool fromBase;
	protected Tower2D towerReference;
	protected bool fromTower;

	public GameObject HUD_Barrier;
	private Transform HUDParent_trans;
	private Transform HUD_Barrier_trans;

	/// <summary>
	/// 0 means no panel, 1–6 is the tower category passed to UpgradeTowerLevels, and 7 is the build
	/// panel opened by popupHUD.
	/// </summary>
	protected int activeHUD_number;
	protected bool isSmallDevice;

//	Clamping position vars for smallDevices
	public Transform leftPositionGO;
	public Transform rightPositionGO;
	public Transform topPositionGO;
	public Transform bottomPositionGO;

	/// <summary>
	/// Four slots, in the order top, bottom, left, right, as filled by
	/// towerHUDzoomHandlingPositions.
	/// </summary>
	protected Vector3[] towerHUDzoomHandlingPositionsArray;



//	Bool to monitor the tutorial UI situtaion
	protected bool isWarningEnabled;

#region MONOBEHAVIOUR METHODS
	protected virtual void Start () 
	{
		GameManager2D.current.DisableRaycastRestrictionsForTowerHUD();


		this.InitParameters_HUD();
		// Clears isWarningEnabled as well as hiding the warning, so a later
		// ControlWarningHandlerOnResume keeps it hidden until ControlWarningHandler(true) is
		// called.
		this.ControlWarningHandler(false);

//		Code to fix the TowerHUD position
		originalOthoSize = GameManager2D.current.getCurrentOthoSize;

//		UI FIX
		HUDParent_trans = TowerHUDParent.transform;
		HUD_Barrier_trans = HUD_Barrier.transform;

		// Cached once here, while EnableRaycastRestriction reads ApplicationManager directly on
		// each call.
		if(ApplicationManager.current.isSmallDevice)
		{
			isSmallDevice = true;
		}


		// Allocated only here, so towerHUDzoomHandlingPositions must not be read before Start has
		// run.
		towerHUDzoomHandlingPositionsArray = new Vector3[4];
	}

	private void OnDestroy()
    {
		TowerHUDParent = null;
		
		_BUILD = null;
		_CANNON = null;
	 	_ROCKET = null;
		_NITRO = null;

		_FACTORY = null;
		_FORTRESS = null;
		_CONTROL = null;

		
		topLeftAnchor = null;
		bottomRightAnchor = null;
		ControlWarning = null;


//	HUD parent group
		RightGroup = null;
		rightGroupTween = null;
		LeftGroup = null;
		leftGroupTween = null;

//	Special HUD-button references
		baseReference = null;
		towerReference = null;

		HUD_Barrier = null;
		HUDParent_trans = null;
		HUD_Barrier_trans = null;

//	Clamping position vars for smallDevices
		leftPositionGO = null;
		rightPositionGO = null;
		topPositionGO = null;
		bottomPositionGO = null;
    }

	private float getMultiplicationFactor
	{
		get
		{
			currentOthoSize = GameManager2D.current.getCurrentOthoSize;
			// Maps orthographic size to HUD scale: a size of 3.875 gives 3 − 1 = 2, and 7.75 gives
			// 3 − 2 = 1. So the further the camera zooms out, the smaller the HUD.
			return (3.0f - (currentOthoSize/3.875f) );
		}
	} 
#endregion MONOBEHAVIOUR METHODS


#region CLASS METHODS
	protected void InitParameters_HUD()
	{
		if(RightGroup)
		{
			rightGroupInitial 	= Vector3.zero;
			RightGroup.transform.localPosition = rightGroupInitial;

			// The right group hides 110 units to the right; the left group hides 100 units to the
			// left.
			rightGroupHide = new Vector3(rightGroupInitial.x + 110.0f, rightGroupInitial.y, rightGroupInitial.z);

			rightGroupTween = RightGroup.GetComponent<TweenPosition>();
			// Disabled so the tween does not play until GoAway_HUD or ComeBack_HUD enables it.
			rightGroupTween.enabled = false;
		}
		
		if(LeftGroup)
		{
			leftGroupInitial 	= Vector3.zero;
			LeftGroup.transform.localPosition = leftGroupInitial;
			
			leftGroupHide = new Vector3(leftGroupInitial.x - 100.0f, leftGroupInitial.y, leftGroupInitial.z);
			
			leftGroupTween = LeftGroup.GetComponent<TweenPosition>();
			leftGroupTween.enabled = false;
		}

		activeHUD_number = 0;
	}


//	HUD Movement
	public virtual void GoAway_HUD()
	{
		if(RightGroup)
		{
			rightGroupTween.enabled = true;
			
			// Starts from the current position, so a group that is partway back slides away from
			// where it is rather than jumping.
			rightGroupTween.from = RightGroup.transform.localPosition;
			rightGroupTween.to = rightGroupHide;
			
			rightGroupTween.Reset();
			rightGroupTween.Play(true);
		}
		
		
		if(LeftGroup)
		{
			leftGroupTween.enabled = true;
			
			leftGroupTween.from = LeftGroup.transform.localPosition;
			leftGroupTween.to = leftGroupHide;
			
			leftGroupTween.Reset();
			leftGroupTween.Play(true);
		}
		
	}
	
	public virtual void ComeBack_HUD()
	{

		if(RightGroup)
		{
			rightGroupTween.enabled = true;
			
			// Unlike GoAway_HUD, this always starts from the hide position, whatever the group's
			// current position.
			rightGroupTween.Reset();
			rightGroupTween.from = rightGroupHide;
			rightGroupTween.to = rightGroupInitial;
			
			rightGroupTween.Play(true);
		}
		
		if(LeftGroup)
		{
			leftGroupTween.enabled = true;
			
			leftGroupTween.Reset();
			leftGroupTween.from = leftGroupHide;
			leftGroupTween.to = leftGroupInitial;
			
			leftGroupTween.Play(true);
		}

		// Resetting to 0 makes Handle_ClickOutSide and Handle_SetAvailableCurrency do nothing
		// until another panel is opened.
		activeHUD_number = 0;
	}

	public Vector3[] towerHUDzoomHandlingPositions
    {
        get
        {
            // A null marker leaves its slot at its previous value. The same array instance is
            // returned on every read, so earlier callers see later updates.
            if(topPositionGO != null)
            {
                towerHUDzoomHandlingPositionsArray[0] = topPositionGO.position;
            }
            if(bottomPositionGO != null)
            {
                towerHUDzoomHandlingPositionsArray[1] = bottomPositionGO.position;
            }
            if(leftPositionGO != null)
            {
                towerHUDzoomHandlingPositionsArray[2] = leftPositionGO.position;
            }
            if(rightPositionGO != null)
            {
                towerHUDzoomHandlingPositionsArray[3] = rightPositionGO.position;
            }
            return towerHUDzoomHandlingPositionsArray;
        }
    }

	public void popupHUD(Vector3 worldBasePosition, Vector3 worldBaseOffsetPosition,  TowerBase2D bas)	
	{
		// Hiding all panels first leaves the build panel as the only one shown.
		DisablAllTowerHUDParents();

		// These flags choose which source ZoomHandler follows; UpgradeTowerLevels sets them the
		// other way round.
		fromBase = true;
		fromTower = false;
		
		baseReference = bas;
		
		// Undoes any scale that ZoomHandler applied to a previously shown HUD.
		TowerHUDParent.transform.localScale = Vector3.one;

		// On small devices the HUD is not moved; the camera is adjusted around the base further
		// down instead.
		if(isSmallDevice == false)
		{
			this.setPosition(worldBaseOffsetPosition, TowerHUDParent);
		}
		NGUITools.SetActive(_BUILD.gameObject, true);


//		Call the overriden method
		_BUILD.SetHUDForBuild(worldBasePosition, worldBaseOffsetPosition, bas);
		this.ControlWarningHandlerOnPause();

		activeHUD_number = 7;


		GameManager2D.current.AdjustCameraPositionForTowerBaseClick ();	// Some legacy issues to fix some UI related problems

		if(isSmallDevice == true)
		{
			GameManager2D.current.AdjustCameraPositionForTowerBaseClick_smallDevices(worldBaseOffsetPosition);  // Some legacy issues to fix some UI related problems
			bas.ShowMobileUI_Indicator();
		}
	}

	protected void DisablAllTowerHUDParents()
	{
		if(isSmallDevice == true)
		{
			// On small devices the base indicator is hidden only when the build panel was showing.
			if(_BUILD.gameObject.activeSelf == true)
			{
				_BUILD.HideBaseIndicator();
			}
			NGUITools.SetActive(_BUILD.gameObject, false);
		}
		else
		{
			NGUITools.SetActive(_BUILD.gameObject, false);
		}
		NGUITools.SetActive(_CANNON.gameObject, false);
		NGUITools.SetActive(_ROCKET.gameObject, false);
		NGUITools.SetActive(_NITRO.gameObject, false);
		
		NGUITools.SetActive(_FACTORY.gameObject, false);
		NGUITools.SetActive(_FORTRESS.gameObject, false);
		NGUITools.SetActive(_CONTROL.gameObject, false);
	}

	/// <summary>
	/// The raycast restriction is applied only on non-small devices, but the side groups slide away
	/// on every device.
	/// </summary>
	public void EnableRaycastRestriction(Vector3 worldPosition, int state)
	{
		if(ApplicationManager.current.isSmallDevice == false)
        {
            GameManager2D.current.EnableRaycastRestrictionForTowerHUD(worldPosition, state);
        }
		
		this.GoAway_HUD();
	}


	public void setPosition(Vector3 worldBaseOffsetPosition, GameObject obj)
	{
		// The world point becomes pixel coordinates and is then scaled into UI units. For example,
		// if the anchors span 1280 UI units and the screen is 640 pixels wide, the ratio is 2, so
		// pixel x 100 gives local x 200. No origin offset is added.
		Vector3 screenCoordinates = Camera.main.WorldToScreenPoint(worldBaseOffsetPosition);
		Vector3 ratioOfThings = CalculateWorldToCameraRatio();
		obj.transform.localPosition = new Vector3(screenCoordinates.x * ratioOfThings.x , screenCoordinates.y * ratioOfThings.y, obj.transform.localPosition.z);
	}

	protected Vector3 CalculateWorldToCameraRatio()
	{
		// The width runs from the top-left to the bottom-right anchor; the height is top minus
		// bottom because UI y grows upward.
		float uiCameraWidth = bottomRightAnchor.transform.localPosition.x - topLeftAnchor.transform.localPosition.x;
		float uiCameraHeight = topLeftAnchor.transform.localPosition.y - bottomRightAnchor.transform.localPosition.y;
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		
		Vector3 ratio = new Vector3(uiCameraWidth/screenWidth, uiCameraHeight/screenHeight, 0.0f);
		return ratio;
	}
	
	public void UpgradeTowerLevels(Vector3 worldBasePosition, Vector3 worldBaseOffsetPosition, int towerCat, int level, int specialUp, Tower2D crntTwr)
	{
		DisablAllTowerHUDParents();

		// Stored before dispatch, so a value outside 1–6 is still recorded even though no panel is
		// shown for it.
		activeHUD_number = towerCat;
		this.ControlWarningHandlerOnPause();

		if(towerCat == 1)
		{
			NGUITools.SetActive(_CANNON.gameObject, true);
			_CANNON.UpgradeTowerLevels(worldBasePosition, worldBaseOffsetPosition, towerCat, level, specialUp, crntTwr);
		}
		if(towerCat == 2)
		{
			NGUITools.SetActive(_ROCKET.gameObject, true);
			_ROCKET.UpgradeTowerLevels(worldBasePosition, worldBaseOffsetPosition, towerCat, level, specialUp, crntTwr);
		}
		if(towerCat == 3)
		{
			NGUITools.SetActive(_NITRO.gameObject, true);
			_NITRO.UpgradeTowerLevels(worldBasePosition, worldBaseOffsetPosition, towerCat, level, specialUp, crntTwr);
		}
		if(towerCat == 4)
		{
			NGUITools.SetActive(_FACTORY.gameObject, true);
			_FACTORY.UpgradeTowerLevels(worldBasePosition, worldBaseOffsetPosition, towerCat, level, specialUp, crntTwr);
		}
		if(towerCat == 5)
		{
			NGUITools.SetActive(_FORTRESS.gameObject, true);
			_FORTRESS.UpgradeTowerLevels(worldBasePosition, worldBaseOffsetPosition, towerCat, level, specialUp, crntTwr);
		}
		if(towerCat == 6)
		{
			NGUITools.SetActive(_CONTROL.gameObject, true);
			_CONTROL.UpgradeTowerLevels(worldBasePosition, worldBaseOffsetPosition, towerCat, level, specialUp, crntTwr);
		}

		fromBase = false;
		fromTower = true;

		towerReference = crntTwr;

		TowerHUDParent.transform.localScale = Vector3.one;
		if(isSmallDevice == false)
		{
			this.setPosition(worldBaseOffsetPosition, TowerHUDParent);
		}
		else
		{
			// On small devices the HUD stays in place and the camera is moved to the tower
			// instead.
			GameManager2D.current.AdjustCameraPositionForTowerBaseClick_smallDevices(worldBaseOffsetPosition);
		}

		// Called on every device, after the small-device camera adjustment when that one applies.
		GameManager2D.current.AdjustCameraPositionForTowerClick();

	}



//	Monitors for the Tutorial scoping
	public void ControlWarningHandlerOnResume()
	{
		// Only re-shows the warning if it was enabled; OnPause hides it without clearing the flag
		// so it can be restored here.
		if(isWarningEnabled)
		{
			ControlWarning.SetActive(true);
		}
	}

	public void ControlWarningHandlerOnPause()
	{
		ControlWarning.SetActive(false);
	}

	public void ControlWarningHandler(bool state)
	{
		isWarningEnabled = state;
		// Only this method checks ControlWarning for null; OnPause and OnResume use it directly.
		if(ControlWarning)
		{
			ControlWarning.SetActive(state);
		}
	}
	
	public void Handle_ClickOutSide()
	{
		// Each case also checks that the panel is active, so a panel hidden by some other path
		// does not receive the click.
		switch (activeHUD_number) 
		{
			case 0: break;
			
			case 1:
				if(_CANNON.gameObject.activeSelf == true)
				{
					_CANNON.ClickOutSide();
				}
				break;
			case 2:
				if(_ROCKET.gameObject.activeSelf == true)
				{
					_ROCKET.ClickOutSide();
				}
				break;
			case 3:
				if(_NITRO.gameObject.activeSelf == true)
				{
					_NITRO.ClickOutSide();
				}
				break;
			case 4:
				if(_FACTORY.gameObject.activeSelf == true)
				{
					_FACTORY.ClickOutSide();
				}
				break;
			case 5:
				if(_FORTRESS.gameObject.activeSelf == true)
				{
					_FORTRESS.ClickOutSide();
				}
				break;
			case 6:
				if(_CONTROL.gameObject.activeSelf == true)
				{
					_CONTROL.ClickOutSide();
				}
				break;
			case 7:
				if(_BUILD.gameObject.activeSelf == true)
				{
					_BUILD.ClickOutSide();
				}
				break;
			
			default:												break;
		}
	}


	public void Handle_SetAvailableCurrency()
	{
		switch (activeHUD_number) 
		{
			case 0: break;

			case 1:
				if(_CANNON.gameObject.activeSelf == true)
				{
					_CANNON.SetAvailableCoins();
				}
				break;
			case 2:
				if(_ROCKET.gameObject.activeSelf == true)
				{
					_ROCKET.SetAvailableCoins();
				}
				break;
			case 3:
				if(_NITRO.gameObject.activeSelf == true)
				{
					_NITRO.SetAvailableCoins();
				}
				break;
			case 4:
				if(_FACTORY.gameObject.activeSelf == true)
				{
					_FACTORY.SetAvailableCoins();
				}
				break;
			case 5:
				if(_FORTRESS.gameObject.activeSelf == true)
				{
					_FORTRESS.SetAvailableCoins();
				}
				break;
			case 6:
				if(_CONTROL.gameObject.activeSelf == true)
				{
					_CONTROL.SetAvailableCoins();
				}
				break;
			case 7:
				if(_BUILD.gameObject.activeSelf == true)
				{
					_BUILD.SetAvailableCoins();
				}
				break;
			
			default:													break;
		}
	}

	/// <summary>
	/// These call GameObject.SetActive directly rather than NGUITools.SetActive, and they do not
	/// change activeHUD_number.
	/// </summary>
	public void EnableAllHUD_Barriers()
	{
		_BUILD.gameObject.SetActive(true);
		_CANNON.gameObject.SetActive(true);
		_ROCKET.gameObject.SetActive(true);
		_NITRO.gameObject.SetActive(true);
		
		_FACTORY.gameObject.SetActive(true);
		_FORTRESS.gameObject.SetActive(true);
		_CONTROL.gameObject.SetActive(true);
	}

	public void DisableAllHUD_Barriers()
	{
		_BUILD.gameObject.SetActive(false);
		_CANNON.gameObject.SetActive(false);
		_ROCKET.gameObject.SetActive(false);
		_NITRO.gameObject.SetActive(false);
		
		_FACTORY.gameObject.SetActive(false);
		_FORTRESS.gameObject.SetActive(false);
		_CONTROL.gameObject.SetActive(false);
	}

	public void ZoomHandler()
	{
		
		// Zoom tracking applies only on non-small devices and only while the HUD is visible.
		if(isSmallDevice == false && TowerHUDParent.activeSelf == true)
		{
			if(fromBase == true && baseReference != null)
			{
				Vector3 bPosition = baseReference.GetHUDOffsetPosition;
				this.setPosition(bPosition, TowerHUDParent);
				// The barrier is placed at the world position itself, while the HUD parent gets
				// the converted UI-local position.
				HUD_Barrier_trans.position = bPosition;
				// The scale is recomputed from the current orthographic size on every zoom;
				// popupHUD and UpgradeTowerLevels reset it to one.
				HUDParent_trans.localScale = getMultiplicationFactor*Vector3.one;
			}
			
			if(fromTower == true && towerReference != null)
			{
				// Only towers with a Tower2DFixed component are followed; for any other tower the
				// HUD stays where it was.
				Tower2DFixed t2D = towerReference.gameObject.GetComponent<Tower2DFixed>();
				if(t2D != null)
				{
					Vector3 tPosition = t2D.HUD_OffsetPosition;
					this.setPosition(tPosition, TowerHUDParent);
					HUD_Barrier_trans.position = tPosition;
					HUDParent_trans.localScale = getMultiplicationFactor * Vector3.one;
				}
			}
		}
	}
#endregion CLASS METHODS 
}

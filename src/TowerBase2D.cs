/*
 * Platform that a tower is placed on. A click opens the tower HUD at the base's position and
 * offset. DisableCollider marks the base engaged and links the tower, and EnableCollider frees the
 * base and issues a new BaseID. HideBaseFromGamee hands off to TowerBaseDestroyed to show the
 * destroyed visuals.
 */
using UnityEngine;

// tower platform where place down the tower
public class TowerBase2D : MonoBehaviour
{
	#region variables
	public GameObject TowerPlacementPosition;
	public GameObject UnitSpawnPosition;
	public Transform NearestExitPoint;
	public float offsetX;
	public float offsetY;
	public TowerBasesHandler basesHandler;
	protected Vector3 hudOffestPosition;
	protected bool towerEngaged = false;
	protected Collider2D BOX;
	protected GameObject ngui;
	public string BaseID;
	protected Tower2DFixed placedTower;
	protected Transform trans;
	protected string BaseIdBase;
	protected int IdCount;
	public TowerBaseAnim Base2DAnimation;
	protected TowerBaseDestroyed _TowerBaseDestroyed;

	// mobile spec
	public TowerBase2DMobileIndicator MobileUI_Indicator;

	#endregion variables
	#region functions
	// Awake
	void Awake()
	{
		#region myCode
		BOX = gameObject.GetComponent<Collider2D>();
		// The prefix is built once from the inspector ID. For "A" it becomes "A|", and after two
		// EnableCollider calls BaseID is "A|2".
		BaseIdBase = BaseID + "|";
		IdCount = 0;
		#endregion myCode
	}

	// Start
	void Start()
	{
		trans = gameObject.transform;
		ngui = GameObject.FindGameObjectWithTag("tag_TowerHUDHandler");
		// The offset is computed once in Start, so later moves of the placement object are not
		// reflected.
		hudOffestPosition = new Vector3(GetBasePosition.x + offsetX, GetBasePosition.y + offsetY, GetBasePosition.z);

		if(MobileUI_Indicator != null)
		{
			MobileUI_Indicator.gameObject.SetActive(false);
		}
	}

	// OnClicked( triggered by any_touch_in_one_tower_places
	public virtual void ClickedOnTowerBase()
	{

		// The HUD object is looked up again on every click instead of using the value cached in
		// Start.
		ngui = GameObject.FindGameObjectWithTag("tag_TowerHUDHandler");
		ngui.GetComponent<TowerHUD2D>().popupHUD(GetBasePosition, GetHUDOffsetPosition, this);
		AudioManager.current.AU_TowerBaseClcik();
		if(Base2DAnimation != null)
		{
			Base2DAnimation.PlayBaseAnimation();
		}
	}

	// GetBasePosition
	public Vector3 GetBasePosition
	{
		get{ return TowerPlacementPosition.transform.position; }
	}

	//GetHUDOffsetPosition
	public Vector3 GetHUDOffsetPosition
	{
		get{ return hudOffestPosition; }
	}

	public Vector3 GetUnitSpawnPosition()
	{
		return UnitSpawnPosition.transform.position;
	}

	//DisableCollider
	public void DisableCollider(Tower2DFixed tower)
	{
		towerEngaged = true;
		BOX.enabled = false;
		InvolvedTower = tower;
		// The handler is told only when both it and the tower exist; the engaged state and
		// collider change regardless.
		if(basesHandler != null && tower != null)
		{
			basesHandler.InformTowerEngaged(tower, this);
		}
	}

	// EnableCollider
	public void EnableCollider()
	{
		towerEngaged = false;
		// In CO_BATTLE mode the collider stays off after the tower is gone.
		if(GameManager2D.current.Game_Mode != GameManager2D.GameMode.CO_BATTLE)
		{
			BOX.enabled = true;
		}
		
		// Each release issues a new ID, so anything keyed to the old BaseID no longer matches.
		IdCount++;
		BaseID = BaseIdBase + IdCount;
	}

	// ExitPosition. this is for settng the rally point of unit producing towers
	public Vector3 ExitPosition()
	{
		return NearestExitPoint.position;
	}

	public void TutorialClick()
	{
		// Uses the ngui cached in Start, so Start must already have run.
		ngui.GetComponent<TowerHUD2D>().popupHUD(GetBasePosition, GetHUDOffsetPosition, this);
	}

	// HideBaseFromGamee
	public void HideBaseFromGamee()
	{
		_TowerBaseDestroyed = gameObject.GetComponent<TowerBaseDestroyed>();
		_TowerBaseDestroyed.InfromTowerDestroyed();
	}

	// for engaged check
	public bool TowerEngaged
	{
		get{ return towerEngaged; }
	}

	public Vector3 CenterPosition
	{
		get
		{
			return trans.position;
		}
	}
	#endregion functions

	#region tutorials
	public void EnableColliderForTutorial()
	{
		gameObject.GetComponent<Collider2D>().enabled = true;
	}

	public void DisableColliderForTutorial()
	{
		gameObject.GetComponent<Collider2D>().enabled = false;
	}
	#endregion tutorials

	#region mobile spec
	/// <summary>
	/// Shows the mobile ui indicator.
	/// </summary>
	public void ShowMobileUI_Indicator()
	{
		if(MobileUI_Indicator != null)
		{
			MobileUI_Indicator.gameObject.SetActive(true);
			MobileUI_Indicator.ShowIndicator();
		}
	}

	/// <summary>
	/// Hides the mobile ui indicator.
	/// </summary>
	public void HideMobileUI_Indicator()
	{
		if(MobileUI_Indicator != null)
		{
			MobileUI_Indicator.gameObject.SetActive(false);
		}
	}
	#endregion mobile spec

	#region get set
	public Tower2DFixed InvolvedTower
	{
		get{ return placedTower; }
		set{ placedTower = value; }
	}
	#endregion get set

	// used for releasing objects
	protected virtual void OnDestroy()
	{
		TowerPlacementPosition = null;
		UnitSpawnPosition = null;
		NearestExitPoint = null;
		BOX = null;
		ngui = null;
		placedTower = null;
		Base2DAnimation = null;
		MobileUI_Indicator = null;
		_TowerBaseDestroyed = null;

		trans = null;
	}

}

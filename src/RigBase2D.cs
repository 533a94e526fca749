using UnityEngine;
using Pathfinding;

/// <summary>
/// A squad unit driven by team and commanding officer data. Base stats come from RigInfo, and each
/// *Base field keeps the unmodified value so that current values can be scaled and later restored.
/// </summary>
public class RigBase2D : Tower2DGroundUnit 
{
	#region Private Variables	
	
	/// <summary>
	/// Experience per attack is killedKaAmount * damageAmount * 0.005. For example, 2 kills at 50
	/// damage give 0.5 points.
	/// </summary>
	private const float experienceFactor	      		= 0.005f;  
	protected const float moveToCenterTimeInterval		= 5f;
	
	/// <summary>
	/// The rig ID of the team.
	/// </summary>
	protected int teamId;		
	
	/// <summary>
	/// Collider for the guarding region
	/// </summary>
	public GameObject guardRangePrefab;
	protected RigGuardRange guardRangeObj;
	
	/// <summary>
	/// The rig info.
	/// </summary>
	protected RigInfo rigInfo;
	
	/// <summary>
	/// The CO info.
	/// </summary>
	protected COInfo coInfo;
	
	/// <summary>
	/// The field effect radius.
	/// </summary>
	protected float fieldEffectRadius;
	
	/// <summary>
	/// The unit selected effect.
	/// </summary>
	public SpriteRenderer unitSelectedEffect;
	
	public GameObject guardRangeGroundEffectPrefab;
	protected GroundEffectGuardRange guardRangeGroundEffectObj;
	
	/// <summary>
	/// The center.
	/// </summary>
	public Transform center;
	
	
	/// <summary>
	/// The location which rig needs to move.
	/// </summary>
	protected Vector3 locationToRigMoving;

	/// <summary>
	/// The level up effect.
	/// </summary>
	public GameObject levelUpEffect;
	
	/// <summary>
	/// The move guard range to center check time.
	/// </summary>
	protected float moveToCenterCheckTime;



	/// <summary>
	/// The rig attack range.
	/// </summary>
	public GameObject rigAttackRange;

	/// <summary>
	/// The attack range only display for given time 
	/// </summary>
	private float attackRangeDisplayLifeTime = 1f;

	/// <summary>
	/// The show attack range always.
	/// </summary>
	private bool showAttackRangeAlways;

	/// <summary>
	/// The attack range is showing.
	/// </summary>
	private bool attackRangeIsShowing;
	
	/// <summary>
	/// The intercept movement happend for last position. Because this can happen and keep coming forever with larger guard region
	/// </summary>
	protected bool interceptMovementHappend = true;

	/// <summary>
	/// The dont adjust guard range after moving back.
	/// </summary>
	protected bool dontAdjustGuardRangeAfterMovingBack;

	protected float totalDamageAmount;
	protected string rigName;
	protected string coName;

	protected GameUnitInfoHandler informationHandler;

	public GroundUnitEffectIconPoper effectIconPoper;

	protected float meleeDamageAmount = 50f;
	protected float meleeDamageAmountBase = 50f;
	protected float meleeAttackReloadTime = 1f;

	protected float shortRangeDamageAmount = 150f;
	protected float shortRangeDamageAmountBase = 150f;
	protected float shortRangeAttackDistance = 12f;
	protected float shortRangeAttackDistanceBase = 12f;
	protected float shortRangeAreaOfEffect = 10f;
	protected float shortRangeAreaOfEffectBase = 10f;
	protected float shortRangeAttackDuration = 0.5f;
	protected float shortRangeAttackDurationBase = 0.5f;
	protected float shortRangeAttackReloadTime = 0.5f;
	protected float shortRangeAttackReloadTimeBase = 0.5f;

	protected float longRangeDamageAmount = 50f;
	protected float longRangeDamageAmountBase = 50f;
	protected float longRangeAttackDistance = 3f;
	protected float longRangeAttackDistanceBase = 3f;
	protected float longRangeAreaOfEffect = 3f;
	protected float longRangeAreaOfEffectBase = 3f;
	protected float longRangeAttackDuration = 0.5f;
	protected float longRangeAttackDurationBase = 0.5f;
	protected float longRangeAttackReloadTime = 2f;
	protected float longRangeAttackReloadTimeBase = 2f;

	protected float criticalAttackProbability = 10f;
	protected float criticalAttackDamageFactor = 1f;

	#endregion


	#region Initializers

	
	/// <summary>
	/// Inits the specified rig.
	/// </summary>
	/// <param name="rigInfo">Rig info.</param>
	/// <param name="coInfo">Co info.</param>
	/// <param name="teamId">Team identifier.</param>
	public virtual void InitRig( RigInfo rigInfo, COInfo coInfo, int teamId)
	{
		// Stats are copied before ModifyRigValuesForCustomChanges so that subclasses can adjust
		// the loaded values. The damage total and names are read afterwards, and the names depend
		// on teamId and coInfo set just above.
		movingSpeed = rigInfo.movingSpeed;
		movingSpeedBase = rigInfo.movingSpeed;

		towerHealth = rigInfo.healthBase;
		towerBaseHealth = rigInfo.healthBase;		
		
		maximumBearableCreepWeight = rigInfo.maximumBearableCreepWeight;
		
		shortRangeAttackDistance = rigInfo.shortRangeAttackDistance;
		shortRangeAttackDistanceBase = rigInfo.shortRangeAttackDistance;
		
		longRangeAttackDistance = rigInfo.longRangeAttackDistance;
		longRangeAttackDistanceBase = rigInfo.longRangeAttackDistance;
		
		holdingPositionRange = rigInfo.holdingPositionRange;
		
		this.teamId = teamId;
		this.rigInfo = rigInfo;
		this.coInfo = coInfo;

		criticalAttackProbability = rigInfo.criticalAttackProbability;
		criticalAttackDamageFactor = rigInfo.criticalAttackDamageFactor;
		
		
		ModifyRigValuesForCustomChanges();

		// The TOTAL_DAMAGE attribute level for this officer is passed in as a kill count to derive
		// the damage total shown on the HUD.
		int killedKAs = ApplicationManager.current.dataManager.GetRigCurrentLevel_Attrib(GetCOId(), DataManager.RIG_ATTRIBUTES.TOTAL_DAMAGE);
		TeamDataHolder tdH = new TeamDataHolder();
		totalDamageAmount = tdH.GetTotalDamage_ToShow( teamId, killedKAs );

		coName = Get_CO_name();
		rigName = Get_Rig_Name();


		// effectIconPoper must be assigned before InitRig runs, or this line throws.
		effectIconPoper.SetsIDs( rigInfo.effectId, coInfo.coId);
	}

	/// <summary>
	/// Handle any value modifications here
	/// </summary>
	protected virtual void ModifyRigValuesForCustomChanges()
	{
	}
	
	#endregion
	
	
	
	#region Unity Monobehavior Methods
	
	/// <summary>
	/// Start the instance.
	/// </summary>
	protected override void Start()
	{
		// Start runs after InitRig has filled towerBaseHealth and teamId. The health bar is sized
		// from the base health before TeamManager2D replaces current health with the last level's
		// value.
		interceptMovementHappend = true;
		canAttackTower = true;
		
		fieldEffectRadius = 20f;
		
		isCOInside = true;
		
		healthBar.InitHealthBar( towerBaseHealth);
		SetWalkingAnimationSpeed();
		
		ToggleAttackRange(false);
		
		// Current health may differ from base health from here on. The bar was initialised with
		// base health.
		towerHealth = TeamManager2D.current.GetHealthForLastLevel( towerHealth, teamId);

		base.Start();
	}

	/// <summary>
	/// Toggles the attack range on and off
	/// </summary>
	/// <param name="toggleState">If set to <c>true</c> toggle state.</param>
	protected void ToggleAttackRange( bool toggleState)
	{
		// The flag is updated even when no range object exists, so the timer logic still runs
		// without a renderer.
		attackRangeIsShowing = toggleState;

		if (rigAttackRange != null)
		{
			rigAttackRange.renderer.enabled = toggleState;
		}
	}

	/// <summary>
	/// Shows the attack range temporarily.
	/// </summary>
	protected void ShowAttackRangeTemp()
	{
		attackRangeDisplayLifeTime = 1f;
		showAttackRangeAlways = false;
		ToggleAttackRange(true);
	}

	/// <summary>
	/// Shows the attack range always.
	/// </summary>
	protected void ShowAttackRangeAlways()
	{
		attackRangeDisplayLifeTime = 1f;
		showAttackRangeAlways = true;
		ToggleAttackRange(true);
	}

	/// <summary>
	/// Hides the attack range.
	/// </summary>
	protected void HideAttackRange()
	{
		attackRangeDisplayLifeTime = 1f;
		ToggleAttackRange(false);
	}

	/// <summary>
	/// Counts down using fixedDeltaTime, so it is meant to be called from a fixed-step update. A
	/// temporary display hides itself about 1 second after being shown. An always-on display is
	/// only cleared by HideAttackRange.
	/// </summary>
	protected void CheckToDisplayAttackRange()
	{
		if (attackRangeIsShowing && !showAttackRangeAlways)
		{
			attackRangeDisplayLifeTime -= Time.fixedDeltaTime;

			if (attackRangeDisplayLifeTime <= 0)
			{
				HideAttackRange();
			}
		}
	}




	/// <summary>
	/// Pathfinding callback, to calculat path
	/// </summary>
	/// <param name="p">P.</param>
	protected override void OnPathComplete (Pathfinding.Path p) 
	{		
			// Failed paths are ignored, so the unit keeps its previous path and waypoint.
			if (!p.error)
			{
				path = p;


				// Reset the waypoint counter
				currentWaypoint = 0;

				// The path is post-processed before reading the first waypoint, so nextMovePoint
				// comes from the adjusted path.
				GameManager2D.ProcessPathfindingNodesToImprovePath(ref path);

				nextMovePoint = path.vectorPath[currentWaypoint];
			}
	}
	#endregion
	
	
	#region Properties and Methods
	
	/// <summary>
	/// Gets the co Id of the rig.
	/// </summary>
	/// <returns>The co identifier.</returns>
	public int GetCOId()
	{
		return coInfo.coId;
	}
	
	/// <summary>
	/// Gets the rig info.
	/// </summary>
	/// <value>The rig info.</value>
	public RigInfo AssignedRigInfo
	{
		get
		{
			return rigInfo;
		}
	}
	
	
	/// <summary>
	/// Gets the CO info.
	/// </summary>
	/// <value>The co info.</value>
	public COInfo AssignedCOInfo
	{
		get
		{
			return coInfo;
		}
	}
	
	
	/// <summary>
	/// Gets the team identifier.
	/// </summary>
	/// <returns>The team identifier.</returns>
	public int GetTeamID()
	{
		return teamId;
	}
	
	
	
	/// <summary>
	/// Refreshes the HUD, the health bar and the game manager's team record together. Call it after
	/// any direct change to towerHealth.
	/// </summary>
	public void RigHealthChanged()
	{
		Inform_CurrentHealth_To_HUD();
		UpdateHealthBar();
		GameManager2D.current.UpdateRigHealth(teamId, towerHealth, towerBaseHealth); 
	}
	
	/// <summary>
	/// Gives the experience to CO.
	/// </summary>
	/// <param name="killedKaAmount">Killed ka amount.</param>
	/// <param name="livesTaken">Lives taken.</param>
	public void GiveExperienceToCOWhenAttacking( int teamId, int killedKaAmount, int livesTaken, float damageAmount)
	{
		// SetExperiencePoints returns true when the officer levels up. Only then is the level-up
		// sound and effect played.
		if (GameManager2D.current.SetExperiencePoints(teamId, coInfo.coId, killedKaAmount *damageAmount* experienceFactor) )
		{					
			ShowCOLevelUpEffect();				
		}		
	}
	
	
	
	
	/// <summary>
	/// Gives the experience to CO.
	/// </summary>
	/// <param name="teamId">Team identifier.</param>
	public void GiveExperienceToCOWhenUsingFieldEffect( int teamId)
	{
		// Field-effect use always grants a flat 5 points, whatever its result.
		if (GameManager2D.current.SetExperiencePoints( teamId, coInfo.coId, 5f) )
		{							
			ShowCOLevelUpEffect();				
		}		
	}
	
	


	/// <summary>
	/// Shows the CO level up effect.
	/// </summary>
	protected virtual void ShowCOLevelUpEffect()
	{
		AudioManager.current.AU_RIGLevelUp();
		// The effect is pooled and parented to the unit so it follows movement. Its front Y offset
		// is set to zero.
		GameObject effObj = ObjectPoolManager.CreatePooled( levelUpEffect, 
		                                                   trans.position,
		                                                   Quaternion.identity) as GameObject;
		
		COLevelUpEffect effect = effObj.GetComponent<COLevelUpEffect>();
		effect.gameObject.transform.parent = trans;
		effect.AdjustFrontYPosition( 0f); //height
	}




	#endregion
	
	
	
	#region rig specific functions for abilities 
	
	/// <summary>
	/// Clean up after death.
	/// </summary>
	protected virtual void CleanUpAfterDeath()
	{
		// Assumes guardRangeObj was created. It is destroyed before challenges are released.
		Destroy(guardRangeObj.gameObject);
		
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
		
		ShowDeathExplosion();
	}

	/// <summary>
	/// Handles the heath level
	/// </summary>
	protected virtual void HandleHeath()
	{
		TeamManager2D.current.TeamDied( teamId, this);
	}

	/// <summary>
	/// Removes the rig unit from scene.
	/// </summary>
	public void RemoveRigUnit()
	{
		DestroyTower();
	}

	/// <summary>
	/// Gets the center of rig,
	/// particularily used by getting range for shooting 
	/// this is used for displaying oopsies affect
	/// </summary>
	/// <returns>The center.</returns>
	public override Vector3 GetCenter()
	{
		return center.position;
		
	}

	/// <summary>
	/// Called when an animation has completed.
	/// </summary>
	/// <param name="animID">Animation identifier.</param>
	public virtual void AnimationCompleted( int animID)
	{
	}
	
#endregion
	
	#region rig units selection
	
	/// <summary>
	/// Toggles the unit select effect.
	/// </summary>
	/// <param name="showEffect">If set to <c>true</c> show effect.</param>
	public virtual void ToggleUnitSelectEffect( bool showEffect)
	{
		unitSelectedEffect.enabled = showEffect;
	}
	
	/// <summary>
	/// Unselects the unit.
	/// </summary>
	public virtual void UnselectUnit()
	{
		ToggleUnitSelectEffect(false);
		RemoveGuardRangeGroundEffect();
	}
	
	/// <summary>
	/// Shows the guard range ground effect.
	/// </summary>
	protected virtual void ShowGuardRangeGroundEffectAtCurrentGuardRangePosition()
	{
		// Any previous ground marker is removed first, so at most one pooled marker exists per
		// unit. The marker is placed at the guard range, and both the marker and the attack range
		// stay visible.
		RemoveGuardRangeGroundEffect();
		
		GameObject go = ObjectPoolManager.CreatePooled( guardRangeGroundEffectPrefab,
		                                                guardRangeObj.transform.position,
		                                                Quaternion.identity) as GameObject;
		
		guardRangeGroundEffectObj = go.GetComponent<GroundEffectGuardRange>();
		guardRangeGroundEffectObj.SetGuardRangeRadius( holdingPositionRange);
		guardRangeGroundEffectObj.ShowGroundEffectAlways();

		ShowAttackRangeAlways();
	}
	
	/// <summary>
	/// Shows the guard range ground effect for moving.
	/// </summary>
	protected virtual void ShowGuardRangeGroundEffectForMoving()
	{
		// The marker is placed at the move target rather than the current guard range, and both
		// are shown only temporarily.
		RemoveGuardRangeGroundEffect();
		
		GameObject go = ObjectPoolManager.CreatePooled( guardRangeGroundEffectPrefab,
		                                                locationToRigMoving,
		                                                Quaternion.identity) as GameObject;
		
		guardRangeGroundEffectObj = go.GetComponent<GroundEffectGuardRange>();
		guardRangeGroundEffectObj.SetGuardRangeRadius( holdingPositionRange);
		guardRangeGroundEffectObj.ShowGroundEffectTemp();

		ShowAttackRangeTemp();
	}
	
	/// <summary>
	/// Removes the guard range ground effect.
	/// </summary>
	protected virtual void RemoveGuardRangeGroundEffect()
	{
		if (guardRangeGroundEffectObj)
		{
			guardRangeGroundEffectObj.RemoveItem();
		}
		// Hiding the marker also hides the attack range, even when one was never shown.
		ToggleAttackRange(false);
	}
	
	#endregion
	
	#region COEffect and Rig effects
	
	/// <summary>
	/// Informs the rig effect activated.
	/// </summary>
	/// <returns><c>true</c>, if rig effect activated was informed, <c>false</c> otherwise.</returns>
	public virtual bool InformRigEffectActivated()
	{
		return true;
	}	
	
	
	
	
	
	/// <summary>
	/// Informs the rig effect deactivated.
	/// </summary>
	public virtual void InformRigEffectDeactivated()
	{
		
	}
	
	/// <summary>
	/// Informs the co effect activated.
	/// </summary>
	public virtual void InformCOEffectActivated()
	{
		effectIconPoper.COEffectActivate();
	}
	
	/// <summary>
	/// Informs the co effect deactivated.
	/// </summary>
	public virtual void InformCOEffectDeactivated()
	{
		effectIconPoper.COEffectEnd();
	}



	public virtual void InformCOEffectIconRemoveByTime(float effectRemoveTime)
	{
		effectIconPoper.ShowCOEffectForDuration( effectRemoveTime);
	}
	#endregion
	
	#region Movement
	
	/// <summary>
	/// Moves to location.
	/// </summary>
	/// <param name="location">Location.</param>
	/// <param name="showGuardRange">If set to <c>true</c> show guard range.</param>
	public virtual void MoveToLocation(Vector3 location, bool showGuardRange)
	{
		locationToRigMoving = location;
	}	
	
	/// <summary>
	/// Moves to location by user input.
	/// </summary>
	/// <param name="location">Location.</param>
	/// <param name="showGuardRange">If set to <c>true</c> show guard range.</param>
	public virtual void MoveToLocationByUserInput(Vector3 location, bool showGuardRange)
	{
		locationToRigMoving = location;
	}
	
	
	/// <summary>
	/// Determines whether this instance is moving to location.
	/// </summary>
	/// <returns><c>true</c> if this instance is moving to location; otherwise, <c>false</c>.</returns>
	public virtual bool IsMovingToLocation()
	{
		return false;
	}
	
	#endregion
	
	#region Game state Notification
	
	
	/// <summary>
	/// Whenever the game starts and rig is present on the scenece.
	/// </summary>
	public virtual void GameHasStarted()
	{
	}
	
	#endregion


	/// <summary>
	/// Checks to move guard region to tower center.
	/// </summary>
	protected void CheckToMoveToCenter()
	{
		// Runs at most once every 5 seconds, and only while an intercept is pending. Moving back
		// clears the flag, so the unit returns once rather than repeatedly chasing at the edge of
		// a large guard region.
		if (interceptMovementHappend && moveToCenterCheckTime < Time.time)
		{
			UpdateMoveToCenterTimer();
			
			// The threshold is the guard radius times distanceToChangeToNextPathPoint, measured
			// from the guard-range centre to the unit.
			if (Vector3.Distance(guardRangeObj.transform.position, trans.position) > (holdingPositionRange * distanceToChangeToNextPathPoint) )
			{
				interceptMovementHappend = false;
				StartMoveToCenterBecauseUnitIsNearEdge();
			}
		}
	}
	
	/// <summary>
	/// Updates the move guard region to center timer.
	/// </summary>
	protected void UpdateMoveToCenterTimer()
	{
		moveToCenterCheckTime = Time.time + moveToCenterTimeInterval; //5 seconds
	}
	
	/// <summary>
	/// Starts the move to center because unit is near edge.
	/// </summary>
	protected virtual void StartMoveToCenterBecauseUnitIsNearEdge()
	{		
		// The move target is the guard-range centre itself, so the unit returns to it without
		// shifting the guard range.
		dontAdjustGuardRangeAfterMovingBack = true; //Becuase tower should move back to exact position
		MoveToLocation( guardRangeObj.transform.position, false);
	}
	

	/// <summary>
	/// Increases the health by percentage.
	/// </summary>
	/// <param name="percentage">Percentage.</param>
	public override void IncreaseHealthByPercentage( float percentage)
	{
		base.IncreaseHealthByPercentage( percentage);

		GameManager2D.current.UpdateRigHealth( teamId, towerHealth, towerBaseHealth); 
	}






	#region Information handling

	public virtual void ShowInfomationOn_HUD( GameUnitInfoHandler infoHandler) 
	{
		informationHandler = infoHandler;
		Inform_Informations_To_HUD();
	}

	/// <summary>
	/// Only drops the reference without telling the handler to stop. StopShowingInformation_On_HUD
	/// does that separately.
	/// </summary>
	public virtual void HideInformationOn_HUD()
	{
		if (informationHandler != null) 
		{		
			informationHandler = null;
		}
	}
	protected void StopShowingInformation_On_HUD()
	{
		if (informationHandler != null) 
		{		
			informationHandler.StopShowingInformation();
		}
	}

	protected virtual void Inform_Informations_To_HUD()
	{

		if (informationHandler != null) 
		{
			// Base health is prefixed with "/" so it reads after the current health that is sent
			// separately, for example "340" then "/500".
			informationHandler.ShowInformation_TEAM(rigName, "/"+towerBaseHealth.ToString("0"), totalDamageAmount.ToString(), coName, GetCriticalPercantage().ToString("0.0"), GetCOExperiencePercentage().ToString()+" %");
			Inform_CurrentHealth_To_HUD(); 
		}
	}

	protected virtual void Inform_CurrentHealth_To_HUD() 
	{
		if (informationHandler != null) 
		{		
			int twh = (int)Mathf.Round( towerHealth);
			informationHandler.ShowCurrentHealth_TEAM( twh.ToString("0"));
		}
	}


	protected float GetCriticalPercantage()
	{
		// Scales normalised experience by 10, so a value of 0.5 shows 5.0. It does not read
		// criticalAttackProbability.
		float criticalProbabi2lity = 10f * ApplicationManager.current.dataManager.GetExperiencePointsNormalized( GetCOId());

		return criticalProbabi2lity;
	}

	protected float GetCOExperiencePercentage()
	{
		float exp = ApplicationManager.current.dataManager.GetExperienceLevel( GetCOId());
		
		return exp;
	}

	protected virtual string Get_Rig_Name()
	{
		string rigName = string.Empty;

		// Names are chosen by team id. Any id outside 0 to 7 falls back to the team 0 name.
		switch (teamId) 
		{
		case 0 : rigName = "DOZER"; break;
		case 1 : rigName = "SHAKTHI"; break;
		case 2 : rigName = "HAWKEYE"; break;
		case 3 : rigName = "URANA"; break;
		case 4 : rigName = "KNUCKLES"; break;
		case 5 : rigName = "THRAXIS"; break;
		case 6 : rigName = "NEMESIS"; break;
		case 7 : rigName = "REI"; break;
		default: rigName = "DOZER"; break; 
		}
	
		return rigName;
	}

	protected string Get_CO_name()
	{
		string cn = string.Empty;

		// Chosen by officer id. Unknown ids fall back to the id 0 name.
		switch (GetCOId()) 
		{
		case 0 : cn = "NIKA NIELSEN"; break;
		case 1 : cn = "ARKO SEN"; break;
		case 2 : cn = "CUFF DECKER"; break;
		case 3 : cn = "MAHA RHIKO"; break;
		case 4 : cn = "MORBIUS THEFF"; break;
		case 5 : cn = "SHEHARA ZANE"; break;
		case 6 : cn = "CASSIUS DECKER"; break;
		case 7 : cn = "KORISHIYA"; break;
		default: cn = "NIKA NIELSEN"; break; 
		}
		
		return cn;
	}
	#endregion





	
	#region Public overrides
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	public override void OnDestroy () 
	{		
		// References are cleared before the base class cleanup runs.
		guardRangePrefab = null;
		guardRangeObj = null;
		unitSelectedEffect = null;
		guardRangeGroundEffectPrefab = null;
		guardRangeGroundEffectObj = null;
		center = null;
		levelUpEffect = null;
		rigAttackRange = null;
		informationHandler = null;
		effectIconPoper = null;
		
		base.OnDestroy();
	}
	
	#endregion
	
}

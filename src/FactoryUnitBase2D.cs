/*
 * Base behaviour for a unit spawned by a factory tower: it stores paired current and base combat
 * stats, walks to and holds a guard range, reacts to temporary move orders and cleans up on death
 * or sale. InitFactoryUnit copies stats from a FactoryUnitInfo, lets subclasses adjust them, sets
 * the level and flags the unit so that Start sends it to a random spot in its guard range through
 * A* pathfinding. UpdateFactoryUnit repeats the copy after undoing any active move order, because
 * those orders shift movingSpeed and damageReceivedReducePercentage by stored amounts.
 * AssignGuardRange must set guardRangeObj before the unit first moves.
 */
using UnityEngine;


public class FactoryUnitBase2D : Tower2DGroundUnit {

	/// <summary>
	/// currentAction is set to MovingToLocation by both MoveToGuardRangeLocation overloads.
	/// </summary>
	public enum FactoryUnitAction
	{
		Idle,			
		MovingToLocation,
		Attacking,
		Reloading,
		
		Intercepting,
		Dead,
		DeadStateProcessed
		
	}
	
	public enum FactoryUnitCategory
	{
		DeathScout,
		Sniper,
		Swarmer,
		BattleShip
	}

	/// <summary>
	/// Text returned by GetFactoryUnitInfo, copied from FactoryUnitInfo.clickedOutput.
	/// </summary>
	protected string 	clickedOutput;
	/// <summary>
	/// Each stat below has a current value and a Base twin. Both get the same number from
	/// FactoryUnitInfo, and ModifyFactoryUnitValuesForCustomChanges may then change either one.
	/// </summary>
	protected float 	shortRangeAttackDistance 			=	2;
	protected float  	shortRangeAttackDistanceBase 		=	2;
	
	protected float 	shortRangeDamageAmount 				=	150;
	protected float  	shortRangeDamageAmountBase 			=	150;
	
	protected float 	shortRangeAreaOfEffect 				=	1;
	protected float  	shortRangeAreaOfEffectBase 			=	1;

	protected float 	shortRangeAttackDuration 			=	0.5f;
	protected float  	shortRangeAttackDurationBase 		=	0.5f;
	
	protected float 	shortRangeAttackReloadTime 			=	0.5f;
	protected float  	shortRangeAttackReloadTimeBase 		=	0.5f;
	
	
	protected float 	longRangeDamageAmount = 150;
	protected float  	longRangeDamageAmountBase = 150;
	protected float 	longRangeAttackDistance = 3;
	protected float  	longRangeAttackDistanceBase = 3;
	
	protected float 	longRangeAreaOfEffect = 1;
	protected float  	longRangeAreaOfEffectBase = 1;

	protected float 	longRangeAttackDuration 			=	0.5f;
	protected float  	longRangeAttackDurationBase 		=	0.5f;
	
	protected float 	longRangeAttackReloadTime 			=	0.5f;
	protected float  	longRangeAttackReloadTimeBase 		=	0.5f;
	
	protected int 		unitTypeID							=   1;
	protected GuardRangeFactory2D	guardRangeObj;
	
	/// <summary>
	/// Set by InitFactoryUnit so that Start issues the first move to the guard range.
	/// </summary>
	protected bool 		moveToGuardRangeAfterStart;		

	public SpriteRenderer 	unitSelectedIndicatorObj;
	private bool			unitSelectedIndicator;

	private Transform 		_transform; 	

	private	int				unitLevel;

	public FactoryUnitUpdateLevel	updateLevel;
	
	protected FactoryUnitAction		currentAction;
	
	public  	Transform	center;
	
	/// <summary>
	/// Amounts the Arko Sen order applied, kept so the reset can subtract exactly the same speed
	/// and restore exactly the same damage reduction.
	/// </summary>
	private float				arkoSenOrder_SpeedIncreasePct	=	0;
	private float				arkoSenOrder_DamageReducePct	=	0;
	protected bool				movingUnderAkoSenOrder			=	false;
	
	private float				mahaRhikoOrder_SpeedIncreasePct	=	0;
	private float				mahaRhikoOrder_DamageReducePct	=	0;
	protected bool				movingUnderMahaRhikoOrder		=	false;
	
	
    public FactoryUnitCategory unitCategory;
	protected float				moveToCenterCheckTime;
	/// <summary>
	/// Seconds between edge checks in CheckToMoveToCenter, since the value is added to Time.time.
	/// </summary>
	protected float				moveToCenterTimeInterval		=	5;
	/// <summary>
	/// Starts true so the first CheckToMoveToCenter can run; it is cleared when a return to center
	/// starts.
	/// </summary>
	protected bool				interceptMovementHappend		=	true;
	public 	Transform 			baseGotDestroyIconPosition;
	
	protected string 			damageCauserID;
	protected bool				isInitFactoryUnit				=   false;
	
	private 	bool			cassiusDeckerBlastAttached		=	false;
	private	bool				baseDestroyedIconAttached		=	false;
	private	GameObject			basedGotDestroyedIcon;

	/// <summary>
	/// Current and base stats receive the same value, and health starts full at healthBase. The
	/// subclass hook runs before the level is applied. Start reads moveToGuardRangeAfterStart, so
	/// this must run before Start for the initial move to happen.
	/// </summary>
	public virtual void InitFactoryUnit(FactoryUnitInfo rigInfo , string id , int unitLevel , bool showFlashing) 
	{
		
		this.towerID 							= id;
		
		movingSpeed 							= rigInfo.movingSpeed;
		movingSpeedBase							= rigInfo.movingSpeed;
		
		towerHealth 							= rigInfo.healthBase;
		towerBaseHealth 						= rigInfo.healthBase;

		maximumBearableCreepWeight				= rigInfo.maximumBearableCreepWeight;
		
		shortRangeAttackDistance 				= rigInfo.shortRangeAttackDistance;
		shortRangeAttackDistanceBase 			= rigInfo.shortRangeAttackDistance;
		
		shortRangeDamageAmount 					= rigInfo.shortRangeDamageAmount;
		shortRangeDamageAmountBase				= rigInfo.shortRangeDamageAmount;
		
		shortRangeAreaOfEffect 					= rigInfo.shortRangeAreaOfEffect;
		shortRangeAreaOfEffectBase  			= rigInfo.shortRangeAreaOfEffect;
		
		shortRangeAttackDuration 				= rigInfo.shortRangeAttackDuration;
		shortRangeAttackDurationBase  			= rigInfo.shortRangeAttackDuration;
		
		shortRangeAttackReloadTime  			= rigInfo.shortRangeAttackReloadTime;
		shortRangeAttackReloadTimeBase  		= rigInfo.shortRangeAttackReloadTime;
		
		longRangeDamageAmount 					= rigInfo.longRangeDamageAmount;
		longRangeDamageAmountBase 				= rigInfo.longRangeDamageAmount;		
		
		longRangeAttackDistance 				= rigInfo.longRangeAttackDistance;
		longRangeAttackDistanceBase				= rigInfo.longRangeAttackDistance;
		
		longRangeAreaOfEffect 					= rigInfo.longRangeAreaOfEffect;
		longRangeAreaOfEffectBase  				= rigInfo.longRangeAreaOfEffect;
		
		longRangeAttackDuration 				= rigInfo.longRangeAttackDuration;
		longRangeAttackDurationBase  			= rigInfo.longRangeAttackDuration;
		
		longRangeAttackReloadTime 				= rigInfo.longRangeAttackReloadTime;
		longRangeAttackReloadTimeBase 			= rigInfo.longRangeAttackReloadTime;
		
		ModifyFactoryUnitValuesForCustomChanges ();
		
		clickedOutput							=	rigInfo.clickedOutput;
		
		holdingPositionRange					=	rigInfo.guardRangeRadius;
		moveToGuardRangeAfterStart				=	true;
		
		_transform 								= 	transform;
		
		SetUpdateLevel(unitLevel);
		
		isInitFactoryUnit						=	true;
					
	}

	/// <summary>
	/// Active move orders are undone first. Their reset subtracts the stored speed bonus from
	/// movingSpeed, which would cut into the new rigInfo speed if it ran after the copy. It also
	/// restores damageReceivedReducePercentage, which this method does not overwrite. Health is
	/// refilled to the new base, and the health bar is reinitialized to match.
	/// </summary>
	public virtual void UpdateFactoryUnit(FactoryUnitInfo rigInfo , int level) 
	{
        print(towerID + " UpdateFactoryUnit") ;

		if(movingUnderAkoSenOrder)
		{
			ResetDataAfterArkoSendOrderMove();
		}
		
		if(movingUnderMahaRhikoOrder)
		{
			ResetDataAfterMahaRhikoOrderMove();
		}
		
		movingSpeed 						= rigInfo.movingSpeed;
		movingSpeedBase						= rigInfo.movingSpeed;
		
		towerHealth 						= rigInfo.healthBase;
		towerBaseHealth 					= rigInfo.healthBase;
		
		maximumBearableCreepWeight			= rigInfo.maximumBearableCreepWeight;
		
		shortRangeAttackDistance 			= rigInfo.shortRangeAttackDistance;
		shortRangeAttackDistanceBase 		= rigInfo.shortRangeAttackDistance;
		
		shortRangeDamageAmount 				= rigInfo.shortRangeDamageAmount;
		shortRangeDamageAmountBase			= rigInfo.shortRangeDamageAmount;
		
		shortRangeAreaOfEffect 				= rigInfo.shortRangeAreaOfEffect;
		shortRangeAreaOfEffectBase  		= rigInfo.shortRangeAreaOfEffect;
		
		shortRangeAttackDuration 			= rigInfo.shortRangeAttackDuration;
		shortRangeAttackDurationBase  		= rigInfo.shortRangeAttackDuration;
		
		shortRangeAttackReloadTime  		= rigInfo.shortRangeAttackReloadTime;
		shortRangeAttackReloadTimeBase  	= rigInfo.shortRangeAttackReloadTime;
		
		longRangeDamageAmount 				= rigInfo.longRangeDamageAmount;
		longRangeDamageAmountBase 			= rigInfo.longRangeDamageAmount;		
		
		longRangeAttackDistance 			= rigInfo.longRangeAttackDistance;
		longRangeAttackDistanceBase			= rigInfo.longRangeAttackDistance;
		
		longRangeAreaOfEffect 				= rigInfo.longRangeAreaOfEffect;
		longRangeAreaOfEffectBase  			= rigInfo.longRangeAreaOfEffect;
		
		longRangeAttackDuration 			= rigInfo.longRangeAttackDuration;
		longRangeAttackDurationBase  		= rigInfo.longRangeAttackDuration;
		
		longRangeAttackReloadTime 			= rigInfo.longRangeAttackReloadTime;
		longRangeAttackReloadTimeBase 		= rigInfo.longRangeAttackReloadTime;

		ModifyFactoryUnitValuesForCustomChanges ();
		
		SetUpdateLevel(level);
		
		healthBar.InitHealthBar(towerBaseHealth);
		healthBar.UpdateHealthBar (towerHealth);
		
		SetWalkingAnimationSpeed();
					
	}

	/// <summary>
	/// Empty hook that runs after stats are copied and before the level is set.
	/// </summary>
	protected virtual void ModifyFactoryUnitValuesForCustomChanges()
	{

	}
	
	/// <summary>
	/// healthBar and unitSelectedIndicatorObj must be assigned, and the selection indicator starts
	/// hidden.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		healthBar.InitHealthBar(towerBaseHealth);
		unitSelectedIndicatorObj.enabled = false;
		unitSelectedIndicator = false;
		
		if(moveToGuardRangeAfterStart)
		{
			MoveToGuardRangeLocation(true);			
		}
		
		SetWalkingAnimationSpeed();
	}
	
	/// <summary>
	/// updateLevel must be assigned, because it is called unconditionally.
	/// </summary>
	public void SetUpdateLevel(int level)
	{
		unitLevel 					= level;
		updateLevel.SetUpdateLevel(level);
	}

	public override Vector3 GetCenter ()
	{
		return center.position;
	}

	/// <summary>
	/// Leaves the guard range and drops melee engagements before the death explosion is shown.
	/// </summary>
	protected virtual void CleanUpAfterDeath()
	{
		if (guardRangeObj != null)
		{
			guardRangeObj.RemoveUnitFromRange(this, true);
		}
		
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
		ShowDeathExplosion();
	}
	
	protected virtual void HandleDeath()
	{
		DestroyTower();
	}

	public override void SellTower()
	{
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
		base.SellTower();
	}
	
	/// <summary>
	/// Same removal as the death cleanup but without the death explosion: the bomb object goes back
	/// to the pool and HandleDeath destroys the unit.
	/// </summary>
	public virtual void RemoveTowerByCassiusDecker(GameObject obj)
	{
		ObjectPoolManager.DestroyPooled(obj);
		
		if (guardRangeObj != null)
		{
			guardRangeObj.RemoveUnitFromRange(this, true);
		}
		
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
		HandleDeath();
	}

	
	/// <summary>
	/// Finishing any move drops both order bonuses; each reset does nothing when its order is not
	/// active.
	/// </summary>
	protected virtual void MoveToLocationDone()
	{
		ResetDataAfterArkoSendOrderMove();
		ResetDataAfterMahaRhikoOrderMove();
	}
	
	protected void ResetDataAfterArkoSendOrderMove()
	{
		if(movingUnderAkoSenOrder)
		{
			movingUnderAkoSenOrder						= false;
			damageReceivedReducePercentage				+= arkoSenOrder_DamageReducePct;
			movingSpeed 								-= arkoSenOrder_SpeedIncreasePct;
			ShowingEffectsOnSelectedTower(false); 
		}
	}
	
	protected void ResetDataAfterMahaRhikoOrderMove()
	{
		if(movingUnderMahaRhikoOrder)
		{
			movingUnderMahaRhikoOrder					= false;
			damageReceivedReducePercentage				+= mahaRhikoOrder_DamageReducePct;
			movingSpeed 								-= mahaRhikoOrder_SpeedIncreasePct;
			ShowingEffectsOnSelectedTower(false); 
		}
	}

	/// <summary>
	/// Before the new bonuses apply, a COSheharaZaneEffect found in the children is removed and any
	/// active Arko Sen bonus is undone. The speed bonus is a fraction of movingSpeedBase: a base of
	/// 2 with speedIncreasePct 0.5 gives +1, so movingSpeed goes from 2 to 3. A damageReducePct of
	/// 10 lowers damageReceivedReducePercentage by 10 until the reset adds it back. An
	/// uninitialized unit only calls ShowingEffectsOnSelectedTower(false) and returns.
	/// </summary>
	public void MoveToNewPositionOrderedByArkoSen(float speedIncreasePct , float damageReducePct , float locationRange , Vector3 movePosition)
	{
		if(!isInitFactoryUnit)
		{
			ShowingEffectsOnSelectedTower(false);
			return; 
		}
		
		if(sheharaZaneEffectApplied)
		{
			COSheharaZaneEffect CO = (COSheharaZaneEffect)this.gameObject.GetComponentInChildren<COSheharaZaneEffect>();
			if(CO != null)
			{
				CO.RemoveEffect();		
			}
		}
		
		if(movingUnderAkoSenOrder)
		{
			damageReceivedReducePercentage				+= arkoSenOrder_DamageReducePct;
			movingSpeed 								-= arkoSenOrder_SpeedIncreasePct;
		}
		
		arkoSenOrder_SpeedIncreasePct					= movingSpeedBase*speedIncreasePct;
		arkoSenOrder_DamageReducePct					= damageReducePct;
		
		// Calling this again while an order is active replaces the earlier changes, so the reset
		// undoes the last stored amounts.
		damageReceivedReducePercentage					-= damageReducePct;
		movingSpeed 									+= arkoSenOrder_SpeedIncreasePct;
		movingUnderAkoSenOrder				    		= true;	 
		MoveToGuardRangeLocation (false , movePosition);
	}

	/// <summary>
	/// Works like the Arko Sen order with its own stored amounts. It moves to a random guard-range
	/// point and passes resetSpeed false, so an active Arko Sen bonus survives the move.
	/// </summary>
	public void MoveToNewPositionOrderedByMahaRhiko(float speedIncreasePct , float damageReducePct , float locationRange)
	{
		if(!isInitFactoryUnit)
		{
			ShowingEffectsOnSelectedTower(false);
			return; 
		}
		
		if(movingUnderMahaRhikoOrder)
		{
			damageReceivedReducePercentage				+= mahaRhikoOrder_DamageReducePct;
			movingSpeed 								-= mahaRhikoOrder_SpeedIncreasePct;
		}
		
		mahaRhikoOrder_SpeedIncreasePct					= movingSpeedBase*speedIncreasePct;
		mahaRhikoOrder_DamageReducePct					= damageReducePct;
		
		damageReceivedReducePercentage					-= damageReducePct;
		movingSpeed 									+= mahaRhikoOrder_SpeedIncreasePct;
		movingUnderMahaRhikoOrder				    	= true;
		
		MoveToGuardRangeLocation (false);
	}

	/// <summary>
	/// resetSpeed undoes only an Arko Sen bonus, and dead units are not moved. The target is a
	/// random point around the guard range center, at an angle of 0 to 359 degrees and a radius of
	/// up to 30% of holdingPositionRange. A range of 4 therefore keeps it within 1.2 units. The
	/// point is then snapped to the nearest A* node.
	/// </summary>
	public virtual void MoveToGuardRangeLocation(bool resetSpeed)
	{
		if(resetSpeed)
		{
			ResetDataAfterArkoSendOrderMove();
		}
		
		if(isAlive)
		{
			currentAction = FactoryUnitAction.MovingToLocation;
			
			Vector3 FightThisPosition =((Component)guardRangeObj).gameObject.transform.position	+ (Quaternion.Euler(0, 0,Random.Range(0,360)) * Vector3.up) * Random.Range(0,(holdingPositionRange*0.3f)) ;
			Vector3 FightPosition 	  = Vector3.zero;

			Pathfinding.NNInfo closest = AstarPath.active.GetNearest(FightThisPosition, Pathfinding.NNConstraint.Default);
            		if( closest.node != null ) 
			{
		              			FightPosition = (Vector3)closest.node.position;
			} 
			else 
			{
			   print("fight position not found");
			}

			path = null;
			seeker.StartPath(trans.position , FightPosition);
		}
		
	}

    /// <summary>
    /// Goes straight to the given position without snapping it to a node; the Arko Sen order uses
    /// this overload.
    /// </summary>
    public virtual void MoveToGuardRangeLocation(bool resetSpeed, Vector3 movePosition)
    {
        if (resetSpeed)
        {
            ResetDataAfterArkoSendOrderMove();
        }

        if (isAlive)
        {
            currentAction = FactoryUnitAction.MovingToLocation;
            path = null;
            seeker.StartPath(trans.position, movePosition);
        }

    }
	
	/// <summary>
	/// Copies the range's center and radius into the holding fields used for guarding.
	/// </summary>
	public virtual void AssignGuardRange(GuardRangeFactory2D assignedRange)
	{
		guardRangeObj			    = assignedRange;
		
		this.holdingPosition 		= assignedRange.gameObject.transform.position;
		this.holdingPositionRange 	= assignedRange.GetGuardRangeRadius();
	}

	public virtual void ShowUnitSelectedGroundEffect()
	{
		unitSelectedIndicatorObj.enabled = true;
		unitSelectedIndicator			 = true;
	}
	
	public virtual void HideUnitSelectedGroundEffect()
	{
		unitSelectedIndicatorObj.enabled = false;
		unitSelectedIndicator			 = false;
	}

	/// <summary>
	/// guardRangeObj must be set. unitCategory selects exactly one of the four selection sounds.
	/// </summary>
	public void UserSelectedFactoryUnit()
	{
		guardRangeObj.FlagClicked();
		
		if(unitCategory == FactoryUnitCategory.DeathScout)
		{
			AudioManager.current.AU_DeathScoutSelect ();
		}
		
		if(unitCategory == FactoryUnitCategory.Sniper)
		{
			AudioManager.current.AU_ProtoSniperSelect ();
		}
		if(unitCategory == FactoryUnitCategory.Swarmer)
		{
			AudioManager.current.AU_SwammerSelect ();
		}
		if(unitCategory == FactoryUnitCategory.BattleShip)
		{
			AudioManager.current.AU_GunShipSelect ();
		}
	}
	
	public string GetFactoryUnitInfo()
	{
		return clickedOutput;
	}

	public FactoryUnitCategory GetCategory()
	{
		return unitCategory;
	}

	/// <summary>
	/// Runs at most once per moveToCenterTimeInterval and only while interceptMovementHappend is
	/// true. If the unit is farther from the guard center than half of holdingPositionRange (2 for
	/// a range of 4), it clears the flag and calls the hook. No further checks run until the flag
	/// is set again.
	/// </summary>
	protected virtual void CheckToMoveToCenter()
	{
		if ((interceptMovementHappend) && (Time.time > moveToCenterCheckTime))
		{
			UpdateMoveToCenterTimer();
			if(Vector3.Distance(guardRangeObj.transform.position , trans.position)  > (holdingPositionRange*0.5f))
			{
				interceptMovementHappend = false;
				StartMoveToCenterBecauseUnitIsNearEdge();
			}
		}
	}

	protected void UpdateMoveToCenterTimer()
	{
		moveToCenterCheckTime = Time.time + moveToCenterTimeInterval;
	}


	/// <summary>
	/// Empty here; only a derived class's override acts on it.
	/// </summary>
	protected virtual void StartMoveToCenterBecauseUnitIsNearEdge()
	{

	}

	/// <summary>
	/// The default returns false; derived classes may override it.
	/// </summary>
	public virtual bool CreepEnterGuardRange(CreepAI2DBase creep)
	{
		return false;
	}

    public virtual void AnimationCompleted(int animID)
    {
        
    }

	/// <summary>
	/// Unity's object truth test skips units whose updateLevel is unassigned or destroyed.
	/// </summary>
	public virtual void ShowSelectionByTower(bool _state)
	{
		if(updateLevel)
		{
			updateLevel.ShowSelectionByTower(_state);
		}
	}
	
	/// <summary>
	/// Skipped once a Cassius Decker bomb is attached, so the icon does not appear beside the bomb.
	/// </summary>
	public void AttachBaseGotDestroyedIcon()
	{
		if(!cassiusDeckerBlastAttached)
		{
			baseDestroyedIconAttached	=	true;			
			basedGotDestroyedIcon = GameManager2D.current.AttachBaseGotDestroyedIcon (baseGotDestroyIconPosition);
		}
	}
	
	public Vector3 GetBasedGotDestroyedIconPosition()
	{
		return baseGotDestroyIconPosition.position;
	}

	/// <summary>
	/// cassiusDeckerBlastAttached is set to true here, so AttachBaseGotDestroyedIcon does not
	/// attach an icon after the bomb.
	/// </summary>
	public void AttachCassiusDeckerBomb(GameObject obj)
	{
		
		// Any existing icon goes back to the pool before the bomb is parented to trans, so the
		// bomb moves with the unit.
		if(baseDestroyedIconAttached)
		{
			if(basedGotDestroyedIcon != null)
			{
				ObjectPoolManager.DestroyPooled(basedGotDestroyedIcon);
			}
			basedGotDestroyedIcon		=	null;
			baseDestroyedIconAttached	=	false;
		}
		
		cassiusDeckerBlastAttached	=	true;
		obj.transform.parent	= trans;
	}

	/// <summary>
	/// Drops scene references before the base class runs its own cleanup.
	/// </summary>
	public override void OnDestroy()
	{
		baseGotDestroyIconPosition	= null;
		
		unitSelectedIndicatorObj 	=  null;
        center = null;
        _transform = null;
        basedGotDestroyedIcon = null;

		base.OnDestroy();
	}
}

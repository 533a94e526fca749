/*
 * Base class for player towers and ground units. It registers itself with GameManager2D under
 * towerID in Start and tracks health and alive state. When health runs out or the tower is sold,
 * it unregisters and destroys itself. Most effect hooks are empty virtual methods for subclasses
 * to override. The base implements the health clamp, the range bonus and the selection indicator
 * toggles. Awake caches the transform that GetTransform, GetCenter and GetPointInsideTower return,
 * and OnDisable and OnDestroy clear it.
 */
using UnityEngine;

//	Tower2D
public class Tower2D : MonoBehaviour {	
    /// <summary>
    /// RocketSplashHandler never adds Fixed towers to its target list.
    /// </summary>
    public enum 	TowerType
    { 
        Fixed,
        GroundUnit,     
    }
	
	public 	TowerType 	towerType;
    /// <summary>
    /// Hidden in Start and toggled by the selection effect methods. Null means the tower has no
    /// indicator.
    /// </summary>
    public GameObject _SelectedForEffectIndicator;

	public	GameManager2D.UnitMovementType   towerMovement          = GameManager2D.UnitMovementType.NOTMoving;//used for GROUND
    public  GameManager2D.UnitAttackTargetMovementType  unitAttackTargetType = GameManager2D.UnitAttackTargetMovementType.Ground;

	/// <summary>
	/// Key under which Start registers the tower with GameManager2D and which removal passes back.
	/// RocketSplashHandler stores it and looks the tower up by it again.
	/// </summary>
	public  string 		towerID 			= "1";
    public bool         isCOInside;
    public bool         isDummyTower;
    protected	Transform	trans;
    protected	bool		unitStarted;
    /// <summary>
    /// GetMaximumBearableCreepWeight returns this as a float.
    /// </summary>
    protected  int            maximumBearableCreepWeight = 100;
	protected  bool 	isAlive						= true;
	protected  bool		canAttackTower				= true;	
	public	float 		towerHealth					= 5000;	
	/// <summary>
	/// Cap used by IncreaseHealthByPercentage; towerHealth itself is public and can be set from
	/// outside.
	/// </summary>
	protected float 	towerBaseHealth				= 5000;	
    public bool         IsAlive() { return isAlive; }

    protected bool takeNoDamageMorbiusTheftFieldEffect = false;//Can I take Damage ?? Applicable To Towers Only
    protected bool sheharaZaneEffectApplied = false;



	protected	virtual void Awake()
	{
		trans              = gameObject.transform;
	}	
	
	protected	virtual	void Start() 
    {
		isAlive = true;
		GameManager2D.current.TowerAddedToGame(towerID ,this);
        if (_SelectedForEffectIndicator)
        {
            _SelectedForEffectIndicator.SetActive(false);
        }
    }
	protected	virtual void FixedUpdate() {}
	
    public virtual void OnDestroy()
    {
        _SelectedForEffectIndicator = null;
		trans				= null;
	}
	public	virtual void OnDisable()
	{
		trans				= null;
	}
	
	/// <summary>
	/// Damage counts only while alive. The first hit that brings health to zero or below destroys
	/// the tower, and later hits are ignored.
	/// </summary>
	public	virtual void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{
		if(isAlive == true)
		{
			towerHealth-= damageAmount;
			if(towerHealth <= 0)
			{
				isAlive = false;
				DestroyTower();
			}
		}
	}
	
	protected	virtual void	DestroyTower()
	{
		// Removed from GameManager2D's registry before Destroy, which in Unity takes effect at the
		// end of the frame.
		GameManager2D.current.TowerRemovedFromGame(towerID);
        Destroy(gameObject);
	}
	
	/// <summary>
	/// Selling takes the same unregister-and-destroy path as death but leaves isAlive true.
	/// </summary>
	public	virtual void	SellTower ()
	{
		GameManager2D.current.TowerRemovedFromGame(towerID);
        Destroy(gameObject);
	}
	
	/// <summary>
	/// Returns canAttackTower; the base sets it true and never changes it.
	/// </summary>
	public	bool	TowerNotMovingAndReady ()
	{
		return canAttackTower;
	}
	
	public	Transform GetTransform()
	{
		return trans;
	}
	
	public	float	GetTowerHealth()
	{
		return towerHealth;
	}
	
	public	float	GetTowerBaseHealth()
	{
		return towerBaseHealth;
	}
	
	public bool IsCOInside()
	{
		return isCOInside;
	}
	
    public  float   GetMaximumBearableCreepWeight()
    {
        return maximumBearableCreepWeight;
    }
	protected virtual	void OnTriggerEnter2D(Collider2D other)	{}
	
	public	bool	PointWithinBounds(Vector3 point)
	{
		// collider2D is the component shortcut property for this object's 2D collider, and only x
		// and y of the point are tested.
		return 	collider2D.OverlapPoint(new Vector2(point.x, point.y));
	}
	
	public	Vector2	GetTowerBoxColliderSize()
	{
		// Reads the size of a BoxCollider2D on the same object.
		return gameObject.GetComponent<BoxCollider2D>().size;
	}

	public	virtual	void  DropInCreepEnterScene (CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement) {}//drop in
    public virtual void PrintTowerInfo() { }

    public  virtual void UserSelectedTower(bool forGroupMovement) { }


    public virtual Vector3 GetCenter() { return trans.position; }
    public virtual Vector3 GetPointInsideTower() { return trans.position; }

    /// <summary>
    /// percentage is a fraction of base health. With a base of 5000, 0.2 adds 1000, and a result
    /// such as 5500 is capped back to 5000.
    /// </summary>
    public virtual void IncreaseHealthByPercentage(float percentage)
    {
        towerHealth += towerBaseHealth * percentage;
        if (towerHealth > towerBaseHealth) { towerHealth = towerBaseHealth; }
    }

	public virtual void IncreaseHealthByPercentageRemove()
	{ 
	}
								
	public virtual float AdjustAttackRangeOfTowersByCuffDeckerPassiveEffect(float baseRange)
    {
		// Adds a fraction from COPassiveSkillManager2D. For example, range 10 with 0.15 gives
		// 11.5.
		return baseRange+(baseRange*COPassiveSkillManager2D.current.RangeIncreasePercentage());
    }
							
	public virtual void 		AddEffect_IncreseDamageDealt_ReduceDamageReceived(float damageDealtPct, float damageReceivedPct) {}
	public virtual void 		RemoveEffect_IncreseDamageDealt_ReduceDamageReceived(float damageDealtPct, float damageReceivedPct) {}
				
	public virtual void 		RigShaktiFieldEffectFireAtLocation(Vector3 location, GameObject gObj) 
	{
		print(towerID+" is firing -------->>>");
	}
		
	public			bool 		SheharaZaneEffectApplied()
	{
		return sheharaZaneEffectApplied;
	}
		
	public	virtual	bool	CanApplySheharaZaneEffect()
    {
        return true;
    }
	
	public	virtual	void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct) {}
	public	virtual	void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct) {}
	
	public	virtual	void AddEffect_MorbiusTheft_TakeNoDamage() {}
	public	virtual	void RemoveEffect_MorbiusTheft_TakeNoDamage() {}


                public	virtual	void SubBoss02Splash_MoveSpeedSlow_AddEffect(float speedSlowPercentage, ref float actualSlowedAmount) {}
                public	virtual	void SubBoss02Splash_MoveSpeedSlow_Removeffect(float actualSlowedAmount) {}

                /// <summary>
                /// Showing requires an indicator object, and hiding also checks for one first.
                /// </summary>
                public virtual void ShowingEffectsOnSelectedTower(bool showEffect)
                {
                    if (showEffect == true)
                    {
                        if (_SelectedForEffectIndicator)
                        {
                            _SelectedForEffectIndicator.SetActive(true);
                        }
                    }
                    else if (_SelectedForEffectIndicator)
                    {
                        _SelectedForEffectIndicator.SetActive(false);
                    }
                }

                public virtual void RemoveSelectedTowerEffect()
                {
                    if (_SelectedForEffectIndicator)
                    {
                        _SelectedForEffectIndicator.SetActive(false);
                    }
                }

                public virtual void ShowSelection(bool _state){}

}//eof-Tower2D.cs

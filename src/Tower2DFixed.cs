/*
 * Base behaviour for towers placed on a TowerBase2D, tracking health, freezing, a damage-received
 * multiplier and pending upgrades. Awake caches the position and level indicator, and Start
 * registers the tower with GameManager2D, plays the spawn animation and caches sprite components.
 * Hits go through TakeDamage, which scales them with GetTakeDamageAmount and updates the health
 * bar and burn effect. At zero health the tower explodes, informs the managers, reopens its base's
 * collider and is destroyed. The upgrade methods play an animation and set flags, and
 * CanAttackTheTower(true) later restores health and targeting; many virtual methods are empty
 * hooks for subclasses.
 */
using UnityEngine;

// parent class for all the fixed towers the player can place on the game map
public class Tower2DFixed : Tower2D
{
	// variables
	public GameObject SpecialUpgradeTower;
	public TowerSpawnAnimation TowerSpawnAnim;
	public TowerUpgradeAnimation TowerUpgradeAnim;
	public TowerHealthBarWithLevel healthBar;
	public TowerBurnHandler TowerBurn;
	protected TowerfixedStretch StretchableSprite;
	protected LevelIndicator levelIndicator;
	public Vector3 towerPosition;
	public int specialUpgradeNo = 0;
	public GameManager2D.Towers towerCategory = GameManager2D.Towers.TowerCannon;
	protected int towerCategoryNo = 1;
	public int levelNo = 1;
	public TowerBase2D towerBase;
	public GameObject COEffectDeploy;
	public GameObject RigffectDeploy;
	protected Animator _Animator;
	protected bool callForMainUpgrade = false;
	protected bool callForSpecialUpgrade = false;
	protected bool towerEffectsAdded = false;
	protected int ArmourLevel;
	protected int BuildTimeLevel;
	protected TowerDataHolder hz;
    protected Collider2D TowerCollider;
    public Transform ColliderCenter;
	protected bool isFreezed = false;
	protected float freezeTime = 0.0f;
	public Transform frozeEffectPosition;
	public GameObject FreezeIndicator;
	private GameObject FrezzeIndicatorObject;
	public Transform visualCenterTransform;
	public int controlTowerLevel = 1;
	public GameObject TowerStar;
	protected string TowerInfo;
	protected string TowerInfoAlt;
	protected GameUnitInfoHandler informationHandler;
	public GameObject spriteGameObjaect;
	protected SpriteRenderer mainSpriteRenderer;
	public GameObject mainAttachmentSprite;
	public Transform controlDownIconPoint;
	private GameObject controlDownIconLocalReference;
	protected bool startInterrupted = false;
	public GameObject ExplosionPrefabOne;
	protected float newHealth;
	protected float originalHealth;
	protected float takeDamagePercentage = 1.0f;
	protected int howManyExplosion = 3;

	// functions
	//Awake
	protected override void Awake()
	{
		base.Awake ();
		// Captured once here, so TowerPosition keeps returning the Awake position even if the
		// object moves later.
		towerPosition = gameObject.transform.position;
        levelIndicator = gameObject.GetComponent<LevelIndicator>();
		// Created in Awake because Start and the upgrade methods index it with BuildTimeLevel.
		hz = new TowerDataHolder();
		isFreezed = false;
	}

	//FixedUpdate
	protected override void FixedUpdate()
	{
		//freezeTime checking
		if(isFreezed == true)
		{
			// Counts down in fixed steps and ends on the first step below zero. For example, 2 s
			// at a 0.02 step ends after about 101 steps.
			freezeTime -= Time.fixedDeltaTime;
			if(freezeTime < 0.0f)
			{
				//freezeTime has ended stop the animation
				TowerFrozenByCreep tFBC = FrezzeIndicatorObject.GetComponent<TowerFrozenByCreep>();
				tFBC.StopEffect();

				// Reset to zero because FreezeTower adds to freezeTime rather than replacing it.
				freezeTime = 0.0f;
				isFreezed = false;
			}
		}
	}

	//InitHealthBar
	protected void InitHealthBar()
	{
		// Restores full health; CanAttackTheTower(true) calls this after an upgrade.
		towerHealth = towerBaseHealth;
		if(healthBar)
		{
			healthBar.InitHealthBar(towerBaseHealth, levelNo, specialUpgradeNo);
		}
	}

	// returns the info text for the tower
	public virtual string GetTowerInfo() {
		return this.TowerInfo;
	}

    public virtual string GetTowerInfo2()
    {
		// Returns null here; subclasses may override it to supply a second info text.
		return null;
    }
	
	public virtual string GetTowerInfoAlt() {
		return this.TowerInfoAlt;
	}

	//Start
	protected override void Start()
	{
        TowerCollider = gameObject.GetComponent<Collider2D>();
		// The integer form is what TowerConstructed, SetTowerStar (minus one) and the category 6
		// check in TakeDamage use.
		towerCategoryNo = ( int )towerCategory;
		isAlive = true;
		trans = gameObject.transform;
		towerType = TowerType.Fixed;

		if(TowerSpawnAnim)
		{
			TowerSpawnAnim.gameObject.SetActive(true);
			// BuildTimeLevel must be a valid index into the building speed list.
			TowerSpawnAnim.PlaySpawnAnimation(hz.TowerBuildingSpeed[BuildTimeLevel]);
		}

		GameManager2D.current.TowerAddedToGame(towerID, this);

		if(SpecialUpgradeTower)
		{
			// The special-upgrade object stays visible only on level 21; elsewhere it is hidden
			// until InitSpecialUpgradeParameters shows it.
			if(ApplicationManager.CurrentLevel != 21)
			{
				SpecialUpgradeTower.SetActive(false);	
			}
		}

		if(_SelectedForEffectIndicator)
		{
			_SelectedForEffectIndicator.SetActive(false);
		}

		SetTowerStar();

		GameManager2D.current.TowerConstructed(towerCategoryNo);


		// These are filled only at the end of Start, so StretchSpriteDuringOnClick checks for null
		// first.
		StretchableSprite = spriteGameObjaect.GetComponent<TowerfixedStretch>();
		_Animator = spriteGameObjaect.GetComponent<Animator>();
		mainSpriteRenderer = spriteGameObjaect.GetComponent<SpriteRenderer>();
	}

	//AttachFlashEffect
	protected void AttachFlashEffect(GameObject obj)
	{
		// Adding the component is the whole effect; the returned reference is not kept.
		FlashTowerOnUpgrade flashTower = obj.AddComponent<FlashTowerOnUpgrade>();
	}

	public Vector3 TowerPosition
	{
		get { return towerPosition; }
	}

	public int towerTypeNumber
	{
		get { return towerCategoryNo; }
	}

	public int LevelNumber
	{
		get { return levelNo; }
		set { levelNo = value; }
	}

	public int SpecialUpgradeNumber
	{
		get { return specialUpgradeNo; }
		set { specialUpgradeNo = value; }
	}

	//UnlockLevelsByInterruption
	public virtual void UnlockLevelsByInterruption(int newLevelNo, int newSpecialUpgradeNo, int controlTowerLevelNo, float newHealth, float originalHealth)
	{
	}

	// function to set the right star image on the tower
	public void SetTowerStar() {
		if(TowerStar != null) {
			Animator animTower = TowerStar.GetComponent<Animator>();
			// This local hides the levelNo field. Integer division halves the stored upgrade
			// level, so level 5 plays "TowerStar2".
			int levelNo = ApplicationManager.current.dataManager.GetTowerUpgradeLevel(towerCategoryNo - 1) / 2;
			animTower.Play("TowerStar" + levelNo);
		}
	}

	//SetBaseClass
	public void SetBaseClass(TowerBase2D tb)
	{
		towerBase = tb;
	}

	//HideBaseFromGame
	public void HideBaseFromGame()
	{
		towerBase.HideBaseFromGamee();
	}

	public Vector3 UnitSpawningPosition
	{
		get
		{
			return towerBase.GetUnitSpawnPosition();
		}
	}

	public Vector3 HUD_OffsetPosition
	{
		get
		{
			return towerBase.GetHUDOffsetPosition;
		}
	}

	//CreepsExitPosition
	protected Vector3 CreepsExitPosition()
	{
		// Without a base this falls back to the zero vector.
		if(towerBase)
			return towerBase.ExitPosition();

		return Vector3.zero;
	}

	//FactoryUnitRemovedFromGame
	public virtual void FactoryUnitRemovedFromGame(string unitId, FactoryUnitBase2D.FactoryUnitCategory _category)
	{
		
	}

	//UpdateTowerFixedHealthBar
	public virtual void UpdateTowerFixedHealthBar()
	{
		if(healthBar)
		{
			healthBar.UpdateHealthBar(towerHealth);

			Inform_CurrentHealth_To_HUD();
		}
	}

	// used to get current health ratio
	public float GetCurrentHealthRatio()
	{
		// Gives 1 at full health and falls toward 0 as damage is taken.
		return towerHealth / towerBaseHealth;
	}

	//GetPointInsideTower
	public override Vector3 GetPointInsideTower()
	{
		// The x offset spans the full collider width around ColliderCenter, while y runs from the
		// centre up to the full height. For a (2, 4) size, x falls in [-1, 1] and y in [0, 4].
		Vector2 size = GetTowerBoxColliderSize();
		float w = size.x / 2.0f;
		float h = size.y / 2.0f;
		return ColliderCenter.position + new Vector3(-w + Random.Range(0.0f, 2.0f * w), Random.Range(0.0f, 2.0f * h), 0.0f);
	}

	//TakeDamage
	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{
		if(isAlive)
		{
			// The multiplier applies only while the field effect is active; see
			// GetTakeDamageAmount.
			towerHealth -= GetTakeDamageAmount(damageAmount);
			UpdateTowerFixedHealthBar();
			//play damage sound
			AudioManager.current.AU_TowerTakeDamage();

			// The ratio can drop below zero on the killing hit, because health is not clamped
			// first.
			TowerBurn.StartBurn(towerHealth / towerBaseHealth);
			
			//tower is destroyed
			if(towerHealth <= 0.0f)
			{
				// Order of teardown: explosion, HUD stop, manager notice, subclass cleanup, base
				// collider reopened, then death. isAlive is set false before DestroyTower, so the
				// guard above ignores any later hits.
				SetExplosion();
				StopShowingInformation_On_HUD();

				GameManager2D.current.Inform_TowerGetDestroyed(false, this);
				RemoveReferencesOnSellAndDestroy();
				towerBase.EnableCollider();
				isAlive = false;
				GameManager2D.current.TowerRemovedFromGame(towerID);
				// Category 6 also resets the command-center count and removes it from the game.
				if(towerCategoryNo == 6)
				{
					GameManager2D.current.NumberOfCommandCenter = -1;
					GameManager2D.current.RemoveCommandCenterFromGame();
				}
				AudioManager.current.AU_TowerDestroyed();
				DestroyTower();

			}
		}
	}

	//SetExplosion
	protected virtual void SetExplosion()
	{
		Vector2 v = (Vector2)GetCenter();
		float divX = v.x * 0.55f;
		float divY = v.y * 0.65f;
		
		for(int i = 0; i < howManyExplosion; i++)
		{
			// Each of the howManyExplosion explosions (3 by default) appears at a random point
			// within 0.45 of the centre.
			Vector3 randomVector = GetCenter() + Random.insideUnitSphere * 0.45f;
			GameObject go = ObjectPoolManager.CreatePooled(ExplosionPrefabOne, randomVector, Quaternion.identity);
			go.transform.localScale = Vector3.one;
		}
	}

	//SellTower
	public override void SellTower()
	{
		// Subclass cleanup and the HUD stop run before the base class sells the tower.
		RemoveReferencesOnSellAndDestroy();
		StopShowingInformation_On_HUD();
		base.SellTower();
		DataManager.current.SetAchivement("T_Sell_a_tower");
	}

	//InitMainUpgradeParameters
	public virtual void InitMainUpgradeParameters()
	{
		//show Upgrade Animation
		StopShowingInformation_On_HUD();
		// Marks a main upgrade as pending; the HUD is stopped first so it does not show stale
		// values.
		callForMainUpgrade = true;
		if(TowerUpgradeAnim)
		{
			TowerUpgradeAnim.gameObject.SetActive(true);
			TowerUpgradeAnim.PlayUpgradeAnimation(hz.TowerUpgradingSpeed[BuildTimeLevel]);
		}

		if(levelIndicator != null)
		{
			// Shows the current levelNo, so callers should update LevelNumber before calling this.
			levelIndicator.SwitchMainUpgradeNumber(levelNo);
		}
	}

	//InitSpecialUpgradeParameters
	public virtual void InitSpecialUpgradeParameters()
	{
		StopShowingInformation_On_HUD();
		callForSpecialUpgrade = true;
		if(SpecialUpgradeTower)
		{
			SpecialUpgradeTower.SetActive(true);	
		}

		if(TowerUpgradeAnim)
		{
			TowerUpgradeAnim.gameObject.SetActive(true);
			TowerUpgradeAnim.PlayUpgradeAnimation(hz.TowerUpgradingSpeed[BuildTimeLevel]);
		}

		if(levelIndicator)
		{
			// Shows specialUpgradeNo as it is at call time.
			levelIndicator.SwitchSpecialUpgradeNumber(specialUpgradeNo);
		}
	}

	//InitCommandCenterControlUpgradeParameters
	public virtual void InitCommandCenterControlUpgradeParameters()
	{
		//play upgrade animation
		if(TowerUpgradeAnim)
		{
			TowerUpgradeAnim.gameObject.SetActive(true);
			TowerUpgradeAnim.PlayUpgradeAnimation(hz.TowerUpgradingSpeed[BuildTimeLevel]);
		}
	}

	//CanAttackTheTower
	public virtual void CanAttackTheTower(bool state)
	{
		canAttackTower = state;
		// The collider follows the state, so the tower cannot be hit while it cannot attack.
		TowerCollider.enabled = state;
		if(state == true)
		{
			// Units are set up before health is restored, then burning stops and achievements are
			// checked.
			UnitsProducer_Initialize();
			InitHealthBar();
			TowerBurn.StopBurning();
			Achievement_UpgradeCompletely();
		}
	}

	// function to stretch sprite during onclick
	public void StretchSpriteDuringOnClick() {
		if(this.StretchableSprite != null) {
			StretchableSprite.StretchTowerDuringOnClick();
		}
	}

	//UnitsProducer_Initialize
	public virtual void UnitsProducer_Initialize()
	{

	}

	//CanAttackCreeps
	public virtual bool CanAttackCreeps()
	{
		// A frozen tower cannot attack even when canAttackTower is true.
		if(canAttackTower && isFreezed == false)
			return true;
		else
			return false;
	}

	//SetShotingAnimationStatus
	public virtual void SetShotingAnimationStatus(bool _status)
	{

	}

	//AnimationToNextLevel
	public virtual void AnimationToNextLevel()
	{

	}

	protected virtual float GetTakeDamageAmount(float amount)
	{
		float newAmount = amount;
		if(towerEffectsAdded == true)
		{
			// For example, 100 damage with a multiplier of 0.7 becomes 70.
			newAmount = amount * takeDamagePercentage;
		}
		return newAmount;
	}

	//IncreaseHealthByPercentage
	public override void IncreaseHealthByPercentage(float percentage)
	{
		base.IncreaseHealthByPercentage(percentage);
		UpdateTowerFixedHealthBar();
		TowerBurn.StartBurn(towerHealth / towerBaseHealth);
		TowerBurn.UpgradeBurning(towerHealth / towerBaseHealth);
	}

	public override void IncreaseHealthByPercentageRemove()
	{
		base.IncreaseHealthByPercentageRemove();
		TowerBurn.UpgradeBurning(towerHealth / towerBaseHealth);
	}

	//AddEffect_IncreseDamageDealt_ReduceDamageReceived
	public override void AddEffect_IncreseDamageDealt_ReduceDamageReceived(float damageDealtPct, float damageReceivedPct)
	{
		// Only the received-damage multiplier is stored; GetTakeDamageAmount applies it while the
		// flag is set.
		takeDamagePercentage = damageReceivedPct;
		towerEffectsAdded = true;
	}

	//RemoveEffect_IncreseDamageDealt_ReduceDamageReceived
	public override void RemoveEffect_IncreseDamageDealt_ReduceDamageReceived(float damageDealtPct, float damageReceivedPct)
	{
		takeDamagePercentage = damageReceivedPct;
		// Clearing the flag stops the multiplier from being applied, whatever value was stored.
		towerEffectsAdded = false;
	}

	//ShowSelection
	public override void ShowSelection(bool _state)
	{
		base.ShowSelection(_state);
	}

	protected virtual void RemoveReferencesOnSellAndDestroy()
	{

	}

	//FreezeTower
	public virtual void FreezeTower(float freezeTime)
	{
        if (FreezeIndicator)
        {
            // Only the first freeze creates the indicator; later freezes add time. For example, 2
            // s followed by 1 s during the freeze leaves about 3 s.
            if (isFreezed == false)
            {
                FrezzeIndicatorObject = ObjectPoolManager.CreatePooled(FreezeIndicator, frozeEffectPosition.position, Quaternion.identity);
                // Parented to the tower so the indicator moves with it.
                FrezzeIndicatorObject.transform.parent = trans;
                TowerFrozenByCreep tFBC = FrezzeIndicatorObject.GetComponent<TowerFrozenByCreep>();
                tFBC.InitEffect(freezeEffectScale);
            }
            this.freezeTime += freezeTime;
            isFreezed = true;
        }
	}

	private float freezeEffectScale
	{
		get
		{
			// The indicator scale depends on the tower category; any category not listed uses 1.0.
			if(towerCategory == GameManager2D.Towers.TowerCannon)
			{
				return 0.6f;
			}
			else if(towerCategory == GameManager2D.Towers.TowerRocket)
			{
				return 0.6f;
			}
			else if(towerCategory == GameManager2D.Towers.TowerNitroBomb)
			{
				return 1.2f;
			}
			else if(towerCategory == GameManager2D.Towers.TowerFactory)
			{
				return 1.1f;
			}
			else if(towerCategory == GameManager2D.Towers.TowerFortress)
			{
				return 1.0f;
			}
			else if(towerCategory == GameManager2D.Towers.TowerControl)
			{
				return 1.1f;
			}
			return 1.0f;
		}
		
	}

	//SetTowerEnum
	private void SetTowerEnum()
	{
	}

	//Achievement_UpgradeCompletely
	protected virtual void Achievement_UpgradeCompletely()
	{
		// Special upgrade 1 is reported on its own; a full upgrade needs special level 3 together
		// with main level 6.
		if(specialUpgradeNo == 1)
		{
			GameManager2D.current.Achievemtn_Inform_SpecialUpgradeOnTower(towerCategory);
		}
		if(specialUpgradeNo == 3 && levelNo == 6)
		{
			GameManager2D.current.Achievement_Inform_UpgradeTowerCompletly(towerCategory);
		}
	}

	//OnDestroy
	public override void OnDestroy()
	{
		// References are released before the base class runs its own cleanup.
		SpecialUpgradeTower = null;
		TowerSpawnAnim = null;
		TowerUpgradeAnim = null;
		healthBar = null;
		TowerBurn = null;
		StretchableSprite = null;
		towerBase = null;
		COEffectDeploy = null;
		RigffectDeploy = null;
		FreezeIndicator = null;
		FrezzeIndicatorObject = null;
		TowerStar = null;
		spriteGameObjaect = null;
		mainAttachmentSprite = null;
		controlDownIconPoint = null;
		controlDownIconLocalReference = null;
		informationHandler = null;
		ExplosionPrefabOne = null;

		base.OnDestroy();
	}


	// function for showing information on information HUD
	public virtual void ShowInfomationOn_HUD(GameUnitInfoHandler infoHandler)
	{
		// The handler is kept so StopShowingInformation_On_HUD can reach it later.
		informationHandler = infoHandler;
		Inform_Informations_To_HUD();
	}

	// function for hiding information from information HUD


	public virtual void HideInformationOn_HUD()
	{
		// Only drops the reference; StopShowingInformation is not called here.
		if(informationHandler != null)
		{
			informationHandler = null;
		}
	}
	

	// function used for stop showing information on information HUD
	protected void StopShowingInformation_On_HUD()
	{
		if(informationHandler != null)
		{
			informationHandler.StopShowingInformation();
		}
	}

	protected virtual void Inform_Informations_To_HUD()
	{
		
	}

	protected virtual void Inform_CurrentHealth_To_HUD()
	{
		
	}

	public GameObject controlDownIcon
	{
		set{ controlDownIconLocalReference = value; }
		get{ return controlDownIconLocalReference; }
	}
}

/*
 * This code assumes that 
 * -- lavaBurner game object is placed at specific location with a tag "LavaBurner"
 * -- Adding this script to its gameobject will perform the lava burning and healing jobs
 * -- This code does not do much of the heavy lifting, i.e calls for speacial case visual effect and crater produciton
 */
using UnityEngine;

/// <summary>
/// Applies the vent's effects through its trigger child: moving towers that enter get a timed burn
/// and living creeps get a timed heal.
/// </summary>
public class LavaBurnerAndHealer : EffectApplicator {
								
	private const float originalScaleOfHealEffectPrefab = 0.6f;
	private const float originalScale = 0.22f;	

	//================= OTHER COMPONENTS =======================
	//Effect applicator -  effect to towers
	public LavaBurnerAndHealerCollider fieldEffCol;		//collider component where effects apply
	//--for burn effect
	public GameObject burnFire;							//visual obj to splash burn to a tower

	public GameObject creepHealEffectPrefab;	//heal visual object
	
	//Effect related
	private float damageAmount;
	private float damageDuration;
	private string applicatorID;
	private float remainingTime = 3f;			//how much time the burner would be alive !
	private float healPercentage = 0.1f;			//10% will be healed in 1 second
	

	//================= FLAGS ==========================
	private bool alive;									//flags for whether the field is active

	/// <summary>
	/// remainingTime counts down from the damage duration; once below zero, no new burn or heal is
	/// added on entry.
	/// </summary>
	void FixedUpdate()
	{
		if (alive) {
			remainingTime -= Time.fixedDeltaTime;
			if (remainingTime < 0) {
				//burn duration is over
				alive = false;
			}
		}
	}

	public void Init(float damageAmount, float damageDuration, string lavaBurnerName, float creepHealPercentage) {
		this.damageAmount = damageAmount;
		this.damageDuration = damageDuration;
		healPercentage = creepHealPercentage;
		// New effects inherit the time left, so a unit entering late is only affected until the
		// eruption ends.
		remainingTime = damageDuration;
		applicatorID = lavaBurnerName;
		fieldEffCol.Init(this);

		//field is alive now and collision will apply effect on other objects!
		alive = true;
	}

	public void StopCollision() {
		fieldEffCol.StopCollision();
	}

	public override void UnitEnterField(Collider2D coll)
	{
		if (coll.gameObject.tag.Equals("tag_Tower")) {
			//now apply burn to towers
			Tower2D tower = coll.gameObject.GetComponent<Tower2D>();
			// Towers with movement type NOTMoving are never burned.
			if (tower != null && tower.towerMovement != GameManager2D.UnitMovementType.NOTMoving) {
				if (remainingTime > 0) {
					//now apply tower
					LavaTowerBurn burner = coll.gameObject.AddComponent<LavaTowerBurn>();
					Vector2 towerSize = tower.GetTowerBoxColliderSize();
					GameObject visualObj = (GameObject)ObjectPoolManager.CreatePooled(burnFire, tower.GetCenter(), Quaternion.identity);
					// The fire visual is scaled to the tower collider width; originalScale is the
					// prefab's own width, so a width of 0.44 gives scale 2.
					visualObj.transform.localScale = new Vector3(towerSize.x/originalScale, towerSize.x/originalScale, 1);
					// Parenting to the tower makes the fire follow a moving tower.
					visualObj.transform.parent = tower.GetTransform();
					burner.Init(damageAmount, remainingTime, tower, "LAVA", applicatorID, visualObj);
				}
			}
		}

		//increase other creeps life near the lava healer
		if (coll.gameObject.tag.Equals("tag_Creep")) {
			CreepAI2DBase creep = coll.gameObject.GetComponent<CreepAI2DBase>();
			if (creep != null && creep.IsAlive()) {
				// A creep already carrying a heal handler gets no second one, so heals never
				// stack.
				if (coll.gameObject.GetComponent<LavaHealEffectVisualHandler>() == null) {
					//effect is not added as yet
					//add visual handling as well
					if (remainingTime > 0) {
						LavaHealEffectVisualHandler healEff = coll.gameObject.AddComponent<LavaHealEffectVisualHandler>();
						GameObject visualObj = (GameObject)ObjectPoolManager.CreatePooled(creepHealEffectPrefab, creep.GetCenter(), Quaternion.identity);
						//scale it
						float creepSize = creep.GetCreepBoxColliderSize().y;
						// The heal visual is scaled by creep collider height against the prefab's
						// 0.6 size.
						visualObj.transform.localScale = new Vector3(creepSize/originalScaleOfHealEffectPrefab, creepSize/originalScaleOfHealEffectPrefab, 1);
						visualObj.transform.parent = creep.transform;

						healEff.Init(healPercentage, remainingTime, creep, visualObj, this);
					}
				}
			}		
		}
	}

	public override void UnitExitField(Collider2D coll)
	{
		if (coll.gameObject.tag.Equals("tag_Tower")) {
			if (coll.gameObject.GetComponent<LavaTowerBurn>() != null) {
				LavaTowerBurn burnScript = coll.gameObject.GetComponent<LavaTowerBurn>();
				// Only burns whose applicator ID matches this vent are removed; burns from another
				// applicator run out on their own timer.
				if (burnScript.GetApplicatorID() == applicatorID) {		//this expecting that only 1 lava applicator would be active at a time - prevent from earlier chained burning
					burnScript.RemoveEffect();
				}
			}	
		}

		if (coll.gameObject.tag.Equals ("tag_Creep")) {
			if (coll.gameObject.GetComponent<LavaHealEffectVisualHandler>() != null) {
				LavaHealEffectVisualHandler healEff = coll.gameObject.GetComponent<LavaHealEffectVisualHandler>();
				healEff.RemoveEffect();
			}				
		}
	}
	/// <summary>
	/// Drops references once destroyed.
	/// </summary>
	void OnDestroy() {
		fieldEffCol = null;

		burnFire = null;

		creepHealEffectPrefab = null;
	}
}

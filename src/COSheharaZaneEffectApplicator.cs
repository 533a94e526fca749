/*
 * Runs a timed field around its position that boosts ground-unit towers inside it. Init stores the
 * boost values and lifetime, and Start, which therefore needs Init to have run, scales the visual
 * and spawns an EffectApplicatorCollider that reports towers entering and leaving to
 * UnitEnterField and UnitExitField. Entering towers get a COSheharaZaneEffect child carrying the
 * boost and a shared end time; leaving towers have it removed. FixedUpdate counts the lifetime
 * down and at zero destroys the collider and returns this object to the pool.
 */
using UnityEngine;

public class COSheharaZaneEffectApplicator : EffectApplicator
{
	/// <summary>
	/// With a width of 1, scale equals the radius or tower width directly: radius 3 gives (3, 3,
	/// 1).
	/// </summary>
	private const float originalSpriteWidth = 1f;
	private const float originalScale = 1f;
	public AudioLoop _AudioLoop;
    float rateOfFireIncreasePct;
    float effectRadius;
    float animationSpeedIncreasePct;
    float movingSpeedIncreasePct;
    float boostDuration;
    float spentLife;
    public GameObject fieldEffect;
    public GameObject rotatingSprite;
    float removeTime;
    public GameObject fieldEffectColliderPrefab;
    EffectApplicatorCollider fieldEffCol;
	// Use this for initialization
	void Start () {
        rotatingSprite.transform.localScale = new Vector3(effectRadius / originalSpriteWidth, effectRadius / originalSpriteWidth, 1f);
        GameObject g = (GameObject)GameObject.Instantiate(fieldEffectColliderPrefab, transform.position, Quaternion.identity);
        fieldEffCol = g.GetComponent<EffectApplicatorCollider>();
        fieldEffCol.Init(effectRadius, this);
	}

    void FixedUpdate()
    {
        spentLife -= Time.deltaTime;
        if (spentLife <= 0f)
        {
            GameObject.Destroy(fieldEffCol.gameObject);
            ObjectPoolManager.DestroyPooled(gameObject);
        }
    }
	
    public void Init(float rateOfFireIncreasePct, float effectRadius, float animationSpeedIncreasePct, float movingSpeedIncreasePct, float boostDuration)
	{
        this.rateOfFireIncreasePct = rateOfFireIncreasePct;
        this.effectRadius = effectRadius;
        this.animationSpeedIncreasePct = animationSpeedIncreasePct;
        this.movingSpeedIncreasePct = movingSpeedIncreasePct;
        this.boostDuration = boostDuration;

        spentLife = boostDuration;
        // Absolute end time handed to every attached effect, so towers entering late still end
        // together: Init at Time.time 100 with an 8-second boost gives 108 for all.
        removeTime = Time.time + boostDuration;
	}

    void AttachEffect(GameObject obj)
    {
        Tower2D targetTower = null;
        targetTower = obj.GetComponent<Tower2D>();
        if (targetTower.IsAlive())
        {
            // No effect is added when the tower's rig info has effectId 4 while a CO is inside and
            // its RigKnuckles2D reports a field effect in play.
            if (targetTower.isCOInside && targetTower.gameObject.GetComponent<RigBase2D>().AssignedRigInfo.effectId == 4)
            {
                RigKnuckles2D tRkScript = targetTower.gameObject.GetComponent<RigKnuckles2D>();
                if (tRkScript.IsFieldEffectInPlay())
                {
                    return;
                }
            }

            GameObject newSL = (GameObject)ObjectPoolManager.CreatePooled(fieldEffect, targetTower.GetCenter(), Quaternion.identity);
            float width = targetTower.GetTowerBoxColliderSize().x;
            newSL.transform.localScale = new Vector3(width / originalSpriteWidth, width / originalSpriteWidth, 1f);
            // Parenting makes the effect follow the tower and lets UnitEnterField find it through
            // GetComponentInChildren, which stops a second effect being attached.
            newSL.transform.parent = obj.transform;
            newSL.GetComponent<COSheharaZaneEffect>().Init(rateOfFireIncreasePct, animationSpeedIncreasePct, movingSpeedIncreasePct, removeTime, targetTower);
        }
    }

    /// <summary>
    /// Adds the effect only to objects tagged tag_Tower that have none yet, are GroundUnit towers
    /// and whose Tower2DGroundUnit allows it.
    /// </summary>
    public override void UnitEnterField(Collider2D other)
    {
        if (other.gameObject.CompareTag("tag_Tower"))
        {
            if (other.gameObject.GetComponentInChildren<COSheharaZaneEffect>() == null)
            {
                if (other.gameObject.GetComponent<Tower2D>().towerType == Tower2D.TowerType.GroundUnit)
                {
                    if (other.gameObject.GetComponent<Tower2DGroundUnit>().CanApplySheharaZaneEffect())
                    {
                        AttachEffect(other.gameObject);
                    }
                }            
            }
        }
    }

    /// <summary>
    /// Removal checks only the tag, so the effect child is removed from any tower leaving, whatever
    /// its type.
    /// </summary>
    public override void UnitExitField(Collider2D other)
    {
        if (other.gameObject.CompareTag("tag_Tower"))
        {
            if (other.gameObject.GetComponentInChildren<COSheharaZaneEffect>() != null)
            {
                other.gameObject.GetComponentInChildren<COSheharaZaneEffect>().RemoveEffect();
            }
        }
    }

    void OnDestroy()
    {
        _AudioLoop = null;
        rotatingSprite = null;
        fieldEffect = null;
        fieldEffectColliderPrefab = null;
        fieldEffCol = null;
    }
}

/*
 * Runs a timed circular field. Each live ground tower that enters gets a damage-buff effect and
 * visual, which is removed when the tower leaves. Start uses the radius from Init to scale the
 * sprite and to spawn a separate collider object, handing it this applicator. FixedUpdate counts
 * the life down and then tears both objects down.
 */
using UnityEngine;

public class COCuffDeckerEffectApplicator : EffectApplicator
{
    const float originalSpriteWidth = 1f;
    const float originalScale = 1f;

    public GameObject sprite;

    float damageTakenPct;
    float damageGivenPct;
    float effectRadius;
    float boostDuration;
    float spentLife;

    public GameObject fieldEffect;
    float removeTime;
    public GameObject fieldEffectColliderPrefab;
    private EffectApplicatorCollider fieldEffCol;


    void Start()
    {
        // Both divisors are 1, so the scale equals the radius: a radius of 3 gives (3, 3, 1).
        sprite.transform.localScale = new Vector3(effectRadius / originalSpriteWidth, effectRadius / originalScale, 1);

        fieldEffCol = ((GameObject)Instantiate(fieldEffectColliderPrefab, transform.position, Quaternion.identity)).GetComponent<EffectApplicatorCollider>();
        fieldEffCol.Init(effectRadius, this);
    }

    void FixedUpdate()
    {
        spentLife -= Time.deltaTime;
        if (spentLife <= 0)
        {
            // The collider came from plain Instantiate rather than the pool, so it is destroyed
            // outright.
            Destroy(fieldEffCol.gameObject);
            ObjectPoolManager.DestroyPooled(this.gameObject);
        }
    }

    public void Init(float damageTakenPct, float damageGivenPct, float effectRadius, float boostDuration)
    {
        this.damageTakenPct = damageTakenPct;
        this.damageGivenPct = damageGivenPct;
        this.effectRadius = effectRadius;
        this.boostDuration = boostDuration;
        spentLife = boostDuration;
        // Stored as absolute time so every tower's effect ends when the field does: Init at 10 s
        // with duration 5 gives 15, and a tower entering at 13 s keeps the buff for 2 s.
        removeTime = Time.time + boostDuration;
    }

    private void AttachEffect(GameObject obj)
    {
       
        Tower2D towerEffected = null;
        towerEffected = obj.GetComponent<Tower2D>();

        if (towerEffected.IsAlive())
        {
            GameObject objEffect = ObjectPoolManager.CreatePooled(fieldEffect, towerEffected.GetCenter(), Quaternion.identity);

            float scaleValueToSet = towerEffected.GetTowerBoxColliderSize().x;
            objEffect.transform.localScale = new Vector3(scaleValueToSet/originalSpriteWidth, scaleValueToSet/originalScale, 1);

            // Parenting makes the visual follow the tower and lets GetComponentInChildren find it
            // for the duplicate and exit checks.
            objEffect.transform.parent = obj.transform;
            objEffect.GetComponent<COCuffDeckerEffect>().Init(damageTakenPct, damageGivenPct, removeTime, towerEffected);
        }
    }


    public override void UnitEnterField(Collider2D other)
    {
       
        if (other.gameObject.CompareTag("tag_Tower"))
        {
            Tower2D td = other.gameObject.GetComponent<Tower2D>();
            if(td.towerType == Tower2D.TowerType.GroundUnit)
            {
                // Skips towers that already carry the effect, so overlapping fields do not stack.
                if(other.gameObject.GetComponentInChildren<COCuffDeckerEffect>() == null)
                {
                    AttachEffect(other.gameObject);
                }
            }
        }
    }

    public override void UnitExitField(Collider2D other)
    {
        if (other.gameObject.CompareTag("tag_Tower") && other.gameObject.GetComponentInChildren<COCuffDeckerEffect>() != null)
        {
            other.gameObject.GetComponentInChildren<COCuffDeckerEffect>().RemoveEffect();
        }
    }

    void OnDestroy()
    {
        sprite = null;

        fieldEffect = null;
        fieldEffectColliderPrefab = null;
        fieldEffCol = null;
    }
}

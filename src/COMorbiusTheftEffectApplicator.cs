/*
 * Runs a timed field that gives each live ground tower entering it a no-damage effect and removes
 * it when the tower leaves. Start sizes the rotating sprite and spawns a separate collider for the
 * radius given to Init. FixedUpdate counts the duration down, then destroys the collider and pools
 * this object.
 */
using UnityEngine;

public class COMorbiusTheftEffectApplicator : EffectApplicator
{
    const float originalSpriteWidth = 1f;
    const float originalScale = 1f;

    public AudioLoop _AudioLoop;

    float effectRadius;
    float boostDuration;
    float spentLife;

    public GameObject fieldEffect;
    public GameObject rotatingSprite;
    float removeTime;
    public GameObject fieldEffectColliderPrefab;
    private EffectApplicatorCollider fieldEffCol;


    void Start()
    {
        // With both divisors at 1, a radius of 2.5 gives a scale of (2.5, 2.5, 1).
        rotatingSprite.transform.localScale = new Vector3(effectRadius / originalSpriteWidth, effectRadius / originalScale, 1);

        fieldEffCol = ((GameObject)Instantiate(fieldEffectColliderPrefab, transform.position, Quaternion.identity)).GetComponent<EffectApplicatorCollider>();
        fieldEffCol.Init(effectRadius, this);
    }

    void FixedUpdate()
    {
        spentLife -= Time.deltaTime;
        if (spentLife <= 0)
        {
            Destroy(fieldEffCol.gameObject);
            ObjectPoolManager.DestroyPooled(this.gameObject);
        }
    }

    public void Init(float effectRadius, float boostDuration)
    {
        this.effectRadius = effectRadius;
        this.boostDuration = boostDuration;
        spentLife = boostDuration;
        // This absolute end time goes to every attached effect, so towers that enter late are
        // protected only until the field expires.
        removeTime = Time.time + boostDuration;
    }

    private void AttachEffect(GameObject obj)
    {
       
        Tower2D towerEffected = null;
        towerEffected = obj.GetComponent<Tower2D>();

        if (towerEffected.IsAlive())
        {
            GameObject objEffect = ObjectPoolManager.CreatePooled(fieldEffect, towerEffected.GetCenter(), Quaternion.identity);

            // Sized from the tower's box height, so a 1 by 2 box gives a 2 by 2 visual.
            float scaleValueToSet = towerEffected.GetTowerBoxColliderSize().y;
            objEffect.transform.localScale = new Vector3(scaleValueToSet/originalSpriteWidth, scaleValueToSet/originalScale, 1);

            // Parented so it moves with the tower and GetComponentInChildren finds it in the enter
            // and exit checks.
            objEffect.transform.parent = obj.transform;
            objEffect.GetComponent<COMorbiusTheftEffect>().Init(removeTime, towerEffected);
        }
    }

    public override void UnitEnterField(Collider2D other)
    {
        // The child check keeps a second field from stacking another effect on the same tower.
        if (other.gameObject.CompareTag("tag_Tower") && other.gameObject.GetComponentInChildren<COMorbiusTheftEffect>() == null)
        {
            Tower2D td = other.gameObject.GetComponent<Tower2D>();
            if(td.towerType == Tower2D.TowerType.GroundUnit)
            {
                AttachEffect(other.gameObject);
            }
        }
    }

    public override void UnitExitField(Collider2D other)
    {
        if (other.gameObject.CompareTag("tag_Tower") && other.gameObject.GetComponentInChildren<COMorbiusTheftEffect>() != null)
        {
            other.gameObject.GetComponentInChildren<COMorbiusTheftEffect>().RemoveEffect();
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

/*
 * Shows up to two status icons over a ground unit, one for its rig effect and one for its CO
 * effect. SetsIDs picks which sprite each slot uses, activate and end calls switch the flags, and
 * AdjustSpritePositions lays the icons out, putting a lone icon in the middle renderer and a pair
 * in the outer ones. Timed variants set an end time that Update checks each frame before ending
 * the effect.
 */
using UnityEngine;

public class GroundUnitEffectIconPoper : MonoBehaviour
{

    /// <summary>
    /// Starts with every renderer empty and both effects off, so no icon appears until an activate
    /// call.
    /// </summary>
    void Awake()
    {
        rigSpriteRender.sprite = null;
        midSpriteRender.sprite = null;
        coSpriteRender.sprite = null;
        rigEffectActive = false;
        coEffectActive = false;
    }

    public Sprite rig_DOZER_MALEVOLENCE;
    public Sprite rig_SHAKTI_REINFORCE;
    public Sprite rig_HAWKEYE_MOMENTUM;
    public Sprite rig_URANA_AERIUS;
    public Sprite rig_KNUCKLES_PUMMEL;
    public Sprite rig_THRAXIS_KARMA;
    public Sprite rig_NEMESIS_DELIVERANCE;
    public Sprite rig_REI_GHOST;
    public Sprite co_Nika_QIMANTRA;
    public Sprite co_Arko_RECON;
    public Sprite co_Cuff_AUDACITY;
    public Sprite co_MahaRhiko_SWARM;
    public Sprite co_Shehara_RUINATION;
    public Sprite co_Morbius_IMPASS;
    public Sprite co_CassiusDecker_COLLATERALDAMAGE;
    public Sprite co_Korishiya_TARGET;
    public SpriteRenderer rigSpriteRender;
    public SpriteRenderer midSpriteRender;
    public SpriteRenderer coSpriteRender;
    bool rigEffectActive;
    bool coEffectActive;
    int activeRigID;
    int activeCOID;

    /// <summary>
    /// When set, Update ends the matching effect once Time.time reaches its remove time.
    /// </summary>
    bool showCOEffectByTime = false;
    float coEffectRemoveTime;

    bool showRigEffectByTime = false;
    float rigEffectRemoveTime;

    // Use this for initialization
    void Start()
    {

    }
	
    // Update is called once per frame
    void Update()
    {
        // Example: a CO effect shown for 5 seconds at Time.time 20 ends on the first frame at or
        // after 25, and if the rig effect is still active its icon moves back to the middle.
        if (showRigEffectByTime && rigEffectRemoveTime <= Time.time)
        {
            showRigEffectByTime = false;
            RigEffectEnd();
        }
        if (showCOEffectByTime && coEffectRemoveTime <= Time.time)
        {
            showCOEffectByTime = false;
            COEffectEnd();
        }
    }

    void OnDestroy()
    {
        this.rig_DOZER_MALEVOLENCE = null;
        this.rig_SHAKTI_REINFORCE = null;
        this.rig_HAWKEYE_MOMENTUM = null;
        this.rig_URANA_AERIUS = null;
        this.rig_KNUCKLES_PUMMEL = null;
        this.rig_THRAXIS_KARMA = null;
        this.rig_NEMESIS_DELIVERANCE = null;
        this.rig_REI_GHOST = null;
        this.co_Nika_QIMANTRA = null;
        this.co_Arko_RECON = null;
        this.co_Cuff_AUDACITY = null;
        this.co_MahaRhiko_SWARM = null;
        this.co_Shehara_RUINATION = null;
        this.co_Morbius_IMPASS = null;
        this.co_CassiusDecker_COLLATERALDAMAGE = null;
        this.co_Korishiya_TARGET = null;
        this.rigSpriteRender = null;
        this.midSpriteRender = null;
        this.coSpriteRender = null;
    }

    /// <summary>
    /// Must be set before an activate call, since the sprite lookups read these ids when laying out
    /// icons.
    /// </summary>
    public void SetsIDs(int rigID, int coID)
    {
        activeRigID = rigID;
        activeCOID = coID;
    }

    public void RigEffectActivate()
    {
        rigEffectActive = true;
        // Clearing the timer flag keeps a pending timed end from cancelling an effect activated
        // without a limit.
        showRigEffectByTime = false;
        AdjustSpritePositions();
    }

    public void RigEffectEnd()
    {
        showRigEffectByTime = false;
        rigEffectActive = false;
        AdjustSpritePositions();
    }

    /// <summary>
    /// Marks the rig effect active and schedules its end at Time.time plus effectDuration; the
    /// layout is refreshed when a call runs AdjustSpritePositions.
    /// </summary>
    public void ShowRigEffectForDuration(float effectDuration)
    {
        rigEffectActive = true;
        showRigEffectByTime = true;
        rigEffectRemoveTime = Time.time + effectDuration;
    }

    public void COEffectActivate()
    {
        coEffectActive = true;
        showCOEffectByTime = false;
        AdjustSpritePositions();
    }

    public void COEffectEnd()
    {
        showCOEffectByTime = false;
        coEffectActive = false;
        AdjustSpritePositions();
    }

    /// <summary>
    /// Same scheduling as ShowRigEffectForDuration, for the CO slot.
    /// </summary>
    public void ShowCOEffectForDuration(float effectDuration)
    {
        coEffectActive = true;
        showCOEffectByTime = true;
        coEffectRemoveTime = Time.time + effectDuration;
    }

    /// <summary>
    /// With both active, the rig and CO icons take the outer renderers and the middle is cleared;
    /// with one, it alone shows in the middle; with none, all are cleared.
    /// </summary>
    void AdjustSpritePositions()
    {
        if (rigEffectActive && coEffectActive)
        {
            rigSpriteRender.sprite = GetRigSpriteByID();
            midSpriteRender.sprite = null;
            coSpriteRender.sprite = GetCOSpriteByID();

        }
        else if (rigEffectActive)
        {
            rigSpriteRender.sprite = null;
            midSpriteRender.sprite = GetRigSpriteByID();
            coSpriteRender.sprite = null;
        }
        else if (coEffectActive)
        {
            rigSpriteRender.sprite = null;
            midSpriteRender.sprite = GetCOSpriteByID();
            coSpriteRender.sprite = null;
        }
        else
        {
            rigSpriteRender.sprite = null;
            midSpriteRender.sprite = null;
            coSpriteRender.sprite = null;
        }
    }

    /// <summary>
    /// Maps rig ids 0 to 7 to their sprites; any other id returns null, which leaves that renderer
    /// empty.
    /// </summary>
    Sprite GetRigSpriteByID()
    {
        switch (activeRigID)
        {
            case 0:
                return rig_DOZER_MALEVOLENCE;
            case 1:
                return rig_SHAKTI_REINFORCE;
            case 2:
                return rig_HAWKEYE_MOMENTUM;
            case 3:
                return rig_URANA_AERIUS;
            case 4:
                return rig_KNUCKLES_PUMMEL;
            case 5:
                return rig_THRAXIS_KARMA;
            case 6:
                return rig_NEMESIS_DELIVERANCE;
            case 7:
                return rig_REI_GHOST;
            default:
                return null;
        }
    }

    Sprite GetCOSpriteByID()
    {
        // Ids 0 to 7 map to CO sprites, with 4 giving the Morbius sprite and 5 the Shehara sprite,
        // unlike their field order; other ids return null.
        switch (activeCOID)
        {
            case 0:
                return co_Nika_QIMANTRA;
            case 1:
                return co_Arko_RECON;
            case 2:
                return co_Cuff_AUDACITY;
            case 3:
                return co_MahaRhiko_SWARM;
            case 4:
                return co_Morbius_IMPASS;
            case 5:
                return co_Shehara_RUINATION;
            case 6:
                return co_CassiusDecker_COLLATERALDAMAGE;
            case 7:
                return co_Korishiya_TARGET;

            default:
                return null;
        }
    }
}

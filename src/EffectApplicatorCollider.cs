/*
 * Scales a circular trigger to the given radius and forwards each unit entering or leaving it to
 * its EffectApplicator. Triggers arriving before Init sets alive are ignored.
 */
using UnityEngine;

public class EffectApplicatorCollider : MonoBehaviour {

    float effectRadius;
    EffectApplicator applicator;
    bool alive;
	// Use this for initialization
	void Start () {
	
	}

    public void Init(float effectRadius, EffectApplicator applicator)
    {
        this.applicator = applicator;
        this.effectRadius = effectRadius;

        // Scale equals the radius, e.g. radius 3 gives (3, 3, 1).
        gameObject.transform.localScale = new Vector3(effectRadius, effectRadius, 1f);

        alive = true;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (alive)
        {
            applicator.UnitEnterField(other);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (alive)
        {
            applicator.UnitExitField(other);
        }
    }

    void OnDestroy()
    {
        applicator = null;
    }
}

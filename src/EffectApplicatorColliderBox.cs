/*
 * Stretches a box trigger from this object to a target tower and forwards units crossing it to an
 * EffectApplicator, ignoring triggers before Init.
 */
using UnityEngine;

public class EffectApplicatorColliderBox : MonoBehaviour
{

    float effectRadius;
    EffectApplicator applicator;
    bool alive;
    BoxCollider2D bCollider;
    float distance;
    Tower2D lockedTarget;
    void Awake()
    {
        bCollider = this.gameObject.GetComponent<BoxCollider2D>();
    }
    // Use this for initialization
    void Start()
    {

    }

    public void Init(float effectRadius, EffectApplicator applicator, Tower2D target)
    {
        this.applicator = applicator;
        this.effectRadius = effectRadius;
        // target must be non-null here; the null check in FaceTarget does not cover this line.
        this.distance = Vector3.Distance(this.transform.position, target.GetCenter());
        this.lockedTarget = target;
        // Length along local x is the distance to the target and width is effectRadius; shifting
        // the center by half the length makes the box run from this origin to the target, e.g.
        // distance 6 gives size (6, radius) centered at x 3.
        this.bCollider.size = new Vector2(this.distance, this.effectRadius);
        this.bCollider.center = new Vector3(this.distance / 2, 0);
        this.alive = true;
        FaceTarget();
    }
	
	void FaceTarget()
	{
		if (this.lockedTarget != null && this.lockedTarget.IsAlive())
		{
			float angle = Mathf.Atan2(this.lockedTarget.transform.position.y - this.transform.position.y, this.lockedTarget.transform.position.x - this.transform.position.x) * 57.29578f;
			this.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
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
        this.lockedTarget = null;
        this.bCollider = null;
        applicator = null;
    }
}

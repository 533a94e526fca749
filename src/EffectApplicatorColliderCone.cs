/*
 * Scales and rotates a cone-shaped trigger toward a target tower and forwards units entering or
 * leaving it to an EffectApplicator once Init has run.
 */
using UnityEngine;

public class EffectApplicatorColliderCone : MonoBehaviour {

    float effectRadius;
    EffectApplicator applicator;
    bool alive;
    float distance;
    Tower2D lockedTarget;
	
	// Use this for initialization
	void Start () {
	
	}
	
    public void Init(float effectRadius, EffectApplicator applicator, Tower2D target)
    {
        this.applicator = applicator;
        this.effectRadius = effectRadius;
		
        this.distance = Vector3.Distance(this.transform.position, target.GetCenter());
        this.lockedTarget = target;
		
        // Scale changes only beyond a distance of 2, as distance over 2: distance 6 gives (3, 3,
        // 1), while nearer targets keep the current scale.
        if (distance > 2f)
        {
            gameObject.transform.localScale = new Vector3(distance / 2f, distance / 2f, 1f);
        }
		
        this.alive = true;
        FaceTarget();
    }
	
    void FaceTarget()
	{
		if (this.lockedTarget != null && this.lockedTarget.IsAlive())
		{
			// Aims at the target's center; the factor turns Atan2 radians into the degrees
			// AngleAxis takes.
			float angle = Mathf.Atan2(this.lockedTarget.GetCenter().y - this.transform.position.y, this.lockedTarget.GetCenter().x - this.transform.position.x) * 57.29578f;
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
        lockedTarget = null;
        applicator = null;
    }
}

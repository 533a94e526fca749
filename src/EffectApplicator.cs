/*
 * Base with empty enter and exit hooks that field applicators override.
 */
using UnityEngine;

public class EffectApplicator : MonoBehaviour {

    public virtual void UnitEnterField(Collider2D other)
    {
    }

    public virtual void UnitExitField(Collider2D other)
    {
    }
}

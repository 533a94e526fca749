/*
 * A collectible pickup that the player taps, or that collects itself after one second when the
 * auto-collector is on. InitNitrus must run first: it caches the transform and collider, sets the
 * amount to 2 with the doubler and 1 without, and enables clicks. Collecting disables the
 * collider, lets the game spawn the next pickup and switches the animator to state 1. SendTrail
 * and NitrusCollectionCompleted, reached through NitrusAnimHandler, then launch the counter trail
 * and pool the object.
 */
using UnityEngine;
using System.Collections;

public class Nitrus2D : MonoBehaviour{

    private Transform _transform;
    public Animator _animator;
    private CircleCollider2D _collider;
    public GameObject TrailGO;
    bool Spawned;

    private int nitrusCountAmount = 1;

    public void InitNitrus()
    {
        _transform = this.transform;
        _collider  = this.gameObject.GetComponent<CircleCollider2D>();
        ColliderHandler(true);        
        AudioManager.current.AU_NitrusPops();
        Spawned = true;

        if (GameManager2D.current.isNitrusDoublerOn)
        {
            nitrusCountAmount = 2;
        }
        else
        {
            nitrusCountAmount = 1;
        }

        if (GameManager2D.current.isNitrusAutoCollectorOn)
        {
            StartCoroutine("AutoCollectNitrus");
        }

    }

    void FixedUpdate()
    {
        if (Spawned)
        {
            // While spawned, the pickup removes itself as soon as command-center control becomes
            // unavailable.
            if(!GameManager2D.current.CommandCenterControlIsAvailable)
            {
                Spawned = false;
                ObjectPoolManager.DestroyPooled(this.gameObject);
            }
        }
    }

    IEnumerator DestroyObject()
    {
        // Returning to the pool is deferred to the end of the current frame.
        yield return new WaitForEndOfFrame();
        ObjectPoolManager.DestroyPooled(this.gameObject);
    }

    public void ClickByRayCast()
    {
        GameManager2D.current.NitrusCollected();
        AudioManager.current.AU_NitrusCollected();
        GameManager2D.current.UserClickOnNitrusFromNitrus(this);
        ColliderHandler(false);
        GameManager2D.current.CanSpawnNitrus = true;
        // StopCoroutine by name only stops coroutines that were started by name. InitNitrus starts
        // this one that way, so a tap cancels the pending auto-collect.
        StopCoroutine("AutoCollectNitrus");
        NextAnimation(1);
        AudioManager.current.AU_NitrusCollected();
    }

    public void NitrusSpawningCompleted()
    {
        ColliderHandler(true);
        Spawned = true;
    }

    public void NitrusCollectionCompleted()
    {
        StartCoroutine(DestroyObject());
    }

    void NextAnimation(int stateNumber)
    {
        _animator.SetInteger("AnimationTransition", stateNumber);
    }

    void ColliderHandler(bool _state)
    {
        _collider.enabled = _state;
    }

    public void SendTrail()
    {
        GameObject _SourceNitrusCount = ObjectPoolManager.CreatePooled(TrailGO, _transform.position, Quaternion.identity);
        NitrousCountTrail _NitrousCountTrail = _SourceNitrusCount.GetComponent<NitrousCountTrail>();
        _NitrousCountTrail.InitNitrousTrail(GameManager2D.current.GetNitrousCountPosition, nitrusCountAmount);   
    }

    /// <summary>
    /// Runs the same steps as ClickByRayCast after a one-second delay, with one collected sound.
    /// </summary>
    IEnumerator AutoCollectNitrus()
    {        
        yield return new WaitForSeconds(1);
        GameManager2D.current.NitrusCollected();
        AudioManager.current.AU_NitrusCollected();
        GameManager2D.current.UserClickOnNitrusFromNitrus(this);
        ColliderHandler(false);
        GameManager2D.current.CanSpawnNitrus = true;
        NextAnimation(1);
    }

    private void OnDestroy()
    {
        _transform = null;
        _animator  = null;
        _collider  = null;
        TrailGO    = null;
    }
}

/*
 * Flies a pickup trail from the collected item toward the on-screen counter. Half a second after
 * arriving, it adds its amount to the count and returns itself to the pool. InitNitrousTrail must
 * run first, since it caches the transform and starts the flight.
 */
using UnityEngine;
using System.Collections;

public class NitrousCountTrail : MonoBehaviour
{

    Vector3 nitrousCountPosition;
    private Transform trans;
    float travelTime;
    bool alive;
    
    float Speed = 50f;

    public GameObject _Sprite;

    int nitrusCountAmount;
    
    public void InitNitrousTrail(Vector3 nitrousCountPosition, int nitrusCountAmount)
    {
        this.nitrousCountPosition = nitrousCountPosition;
        this.nitrusCountAmount = nitrusCountAmount;

        this.trans = this.gameObject.transform;

        // The travel time is cut 1.5 units short. At speed 50, a 26.5-unit gap gives 0.5 s, so the
        // trail stops about 1.5 units before the counter.
        float distance = Vector3.Distance(this.trans.position, nitrousCountPosition) - 1.5f;                

        var angle = Mathf.Atan2((nitrousCountPosition.y - trans.position.y), (nitrousCountPosition.x - trans.position.x)) * Mathf.Rad2Deg;
        trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        travelTime = distance / Speed;

        _Sprite.SetActive(true);
        alive = true;        
    }

    void FixedUpdate()
    {
        if(alive)
        {
            trans.position = Vector3.MoveTowards(trans.position, nitrousCountPosition, Speed * Time.fixedDeltaTime);
            travelTime -= Time.fixedDeltaTime;
            if(travelTime <= 0)
            {                
                Remove();                 
            }
        }
    }

    public void Remove()
    {        
        GameManager2D.current.StartTweeningNitrusIndicator();
        _Sprite.SetActive(false);
        alive = false;
        StartCoroutine("IncreaseCount");
    }

    IEnumerator IncreaseCount()
    {
        // The count changes half a second after Remove starts the indicator tween.
        yield return new WaitForSeconds(0.5f);
        GameManager2D.current.SetNitrousLevel(nitrusCountAmount, true);
        ObjectPoolManager.DestroyPooled(this.gameObject);
    }

    private void OnDestroy()
    {
        trans = null;
        _Sprite = null;
    }
}

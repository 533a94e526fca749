/*
 * Relays SendTrail and collection-complete calls to the assigned Nitrus2D, so another object can
 * trigger them.
 */
using UnityEngine;

public class NitrusAnimHandler : MonoBehaviour {

    public Nitrus2D _Nitrus2D;

    public void SendTrail()
    {
        _Nitrus2D.SendTrail();
    }

    public void NitrusCollectionCompleted()
    {
        _Nitrus2D.NitrusCollectionCompleted();
    }

    private void OnDestroy()
    {
        _Nitrus2D = null;
    }
}

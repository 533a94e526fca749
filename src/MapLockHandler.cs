using UnityEngine;

public class MapLockHandler : MonoBehaviour
{
	private Animator anim;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	/// <summary>
	/// The animator is fetched on each call, so this works even if Start has not run yet.
	/// </summary>
	public void DoLockAnimation(){
		anim = gameObject.GetComponent<Animator>();
		anim.SetTrigger("Unlock");
		if( AudioManagerCampaign.current != null)
		{
   			AudioManagerCampaign.current.AU_MapUnlocked();   //Sound for a map get Unlock
   		}
	}
	
	public void RemoveLock(){
		
	}
}

using UnityEngine;

public class CampaignMap : MonoBehaviour {
	/// <summary>
	/// Map lock/icon which needs to remove
	/// at animation completetion
	/// </summary>
	public  GameObject LockIcon;
	
	private MapLockHandler mapLockHandler;
	// Use this for initialization
	void Start () {
		mapLockHandler = LockIcon.GetComponent<MapLockHandler>();
	}
	
	/// <summary>
	/// With playAnim the lock is removed by its unlock animation; otherwise the lock icon is hidden
	/// at once.
	/// </summary>
	public void UnLock (int MapID, bool playAnim) {
		if(playAnim){
   			// The handler is fetched again here so a call that comes before Start still has it.
   			mapLockHandler = LockIcon.GetComponent<MapLockHandler>();
   			Debug.Log(MapID+"Map "+ playAnim+ " ++++++++++++++++++++++++++++++ Animation ");
   			mapLockHandler.DoLockAnimation();
   		}else{
   			NGUITools.SetActive(LockIcon, false);
   		}
	}
	

	public void RemoveLock(){
		NGUITools.SetActive(LockIcon, false);
	}
	
	void OnDestroy() {
		LockIcon = null;
	}
}

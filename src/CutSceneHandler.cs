/*
 * Controls a cutscene entry: the story label and background stay hidden until PlayAnimation fires
 * the animator's "Unlock" trigger or RemoveLock hides the lock image. Clicking the object loads
 * the cutscene scene named after it.
 */
using UnityEngine;

public class CutSceneHandler : MonoBehaviour {

	public Animator anim;
	public GameObject LockImg;
	
	
    public UILabel storyLabel;
	public GameObject storyBG;

	// Use this for initialization
	void Start () {
		anim = LockImg.GetComponent<Animator>();
		storyLabel.gameObject.SetActive(false);
		storyBG.SetActive(false);
	}

	
	public void PlayAnimation(){
		anim.SetTrigger("Unlock");
		storyLabel.gameObject.SetActive(true);
		storyBG.SetActive(true);
	}

	public void RemoveLock(){
		LockImg.SetActive(false);
		storyLabel.gameObject.SetActive(true);
		storyBG.SetActive(true);
	}
   void OnClick() 
   {
			if(AudioManagerCampaign.current != null){
   				AudioManagerCampaign.current.AU_EnterCutScene();
   			}

	  if(ApplicationManager.IS_DLC1_SELECTED){
         	// In the second chapter the object name is parsed as a number and offset by 16, then
         	// padded to two digits: "03" becomes "CutScene19".
         	int csIndex = int.Parse(gameObject.name);
        	csIndex+=16;
			Application.LoadLevel("CutScene"+csIndex.ToString("D2"));
		}else{
			// The first chapter uses the object name as is, for example "CutScene03".
			Application.LoadLevel("CutScene"+gameObject.name);
		}
   }
	
	void OnDestroy() {
		anim = null;
		LockImg = null;
		storyLabel = null;
   		storyBG = null;
	}
}

/*
 * Matches the attached button's click sound to the saved sound setting once, at start; objects
 * without a UIButtonSound are left unchanged.
 */
using UnityEngine;

public class HUDButtonSoundHandler : MonoBehaviour 
{
	private UIButtonSound buttonSound;
	// Use this for initialization
	void Start () 
	{
		buttonSound = gameObject.GetComponent<UIButtonSound>();
		if(buttonSound != null)
		{
			if(!ApplicationManager.current.dataManager.SoundToggle)
			{
				buttonSound.enabled = false;
			}
			else
			{
				buttonSound.enabled = true;
			}
		}
	}
	void OnDisable()
	{
		buttonSound = null;
	}
}

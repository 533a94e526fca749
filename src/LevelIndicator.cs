/*
 * Uses two badge Animators as frame selectors: speed 0 holds each one on the state chosen by name,
 * "LevelBadges"+n for the main level and "SpecialUpgrade_"+n for the special upgrade. Start hides
 * the special badge and both selection sprites. It skips a badge whose OnInterruption method
 * already ran, so state restored earlier is not overwritten. The Switch methods need Start or the
 * matching OnInterruption call to have cached the Animator first.
 */
using UnityEngine;

public class LevelIndicator : MonoBehaviour {

	public	GameObject  	MainUpgradeImage_GO;
	public	GameObject  	SpecialUpgrade_GO;
	
	public	GameObject  	MainUpgradeSelectionSprite;
	public	GameObject  	SpecialUpgradeSelcetionSprite;

	private	Animator		MainUpgradeAnimation;
	private	Animator		SpecialUpgradeAnimation;
	
	/// <summary>
	/// Set only by the OnInterruption methods, telling Start to skip default setup for that badge.
	/// </summary>
	private	bool			isSpeialInitilized	=	false;
	private	bool			isMainInitilized	=	false;
	
	void Start()
	{
		if(MainUpgradeImage_GO && 	isMainInitilized == false)
		{
			MainUpgradeAnimation				 =	MainUpgradeImage_GO.GetComponent<Animator>();
			// Speed zero keeps the Animator on the first frame of each state played, so Play acts
			// as a sprite choice.
			MainUpgradeAnimation.speed			 =	0;
			MainUpgradeImage_GO.SetActive(true);
			if(MainUpgradeSelectionSprite)
            {
                MainUpgradeSelectionSprite.SetActive(false); 
            }          
		}
		
		if(SpecialUpgrade_GO && 	isSpeialInitilized == false)
		{
			SpecialUpgradeAnimation				 =	SpecialUpgrade_GO.GetComponent<Animator>();
			SpecialUpgradeAnimation.speed		 =	0;
			// The special badge stays hidden until a special upgrade number is first set.
			SpecialUpgrade_GO.SetActive(false);
			if(SpecialUpgradeSelcetionSprite)
            {
                SpecialUpgradeSelcetionSprite.SetActive(false);
            }		
		}	
	}
	
	public	void	SwitchMainUpgradeNumber(int	upgradeNo)
	{
		// Example: upgradeNo 2 plays the state "LevelBadges2".
		MainUpgradeAnimation.Play("LevelBadges"+upgradeNo);		
	}	
	
	public	void	SwitchSpecialUpgradeNumber(int	specialNo)
	{		
		// The object is activated before Play, so the second check below is then true.
		if(SpecialUpgrade_GO.activeSelf == false)
		{
			SpecialUpgrade_GO.SetActive(true);	
		}	
	
		if(SpecialUpgrade_GO.activeSelf == true)
		{
			SpecialUpgradeAnimation.Play("SpecialUpgrade_"+specialNo);
		}
	}
	
	public	void 	ShowSelection(bool _state)
	{
		if(MainUpgradeSelectionSprite)
		{
			if(_state == true)
			{
				MainUpgradeSelectionSprite.SetActive(true);
			}
			else
			{
				MainUpgradeSelectionSprite.SetActive(false);
			}		
		}
		
		if(SpecialUpgradeSelcetionSprite)
		{
			// The special selection sprite is toggled only while the special badge is visible, so
			// a hidden badge never gains a visible selection.
			if(SpecialUpgrade_GO.activeSelf == true)
			{
				if(_state == true)
				{
					SpecialUpgradeSelcetionSprite.SetActive(true);
				}
				else
				{
					SpecialUpgradeSelcetionSprite.SetActive(false);
				}	
			}					
		}		
	}
	
	public	void	SwitchSpecialUpgradeOnInterruption(int	specialNo)
	{
		if(SpecialUpgrade_GO)
		{
			// Setting the flag first lets a later Start leave this badge as set here.
			isSpeialInitilized					 =	true;
			SpecialUpgradeAnimation				 =	SpecialUpgrade_GO.GetComponent<Animator>();
			SpecialUpgradeAnimation.speed		 =	0;
			// The object is switched off and on again before Play, so it is active when the state
			// is requested, even if it was hidden.
			SpecialUpgrade_GO.SetActive(false);
			if(SpecialUpgrade_GO.activeSelf == false)
			{
				SpecialUpgrade_GO.SetActive(true);	
			}	
			
			if(SpecialUpgrade_GO.activeSelf == true)
			{
				SpecialUpgradeAnimation.Play("SpecialUpgrade_"+specialNo);
			}
		}
	}

	public	void	SwitchMainUpgradeOnInterruption(int	upNo)
	{
		if(MainUpgradeImage_GO)
		{
			// Same as the special path: mark as set, fetch and freeze the Animator, then show the
			// requested level frame.
			isMainInitilized					 =	true;
			MainUpgradeAnimation				 =	MainUpgradeImage_GO.GetComponent<Animator>();
			MainUpgradeAnimation.speed			 =	0;
			MainUpgradeImage_GO.SetActive(false);
			if(MainUpgradeImage_GO.activeSelf == false)
			{
				MainUpgradeImage_GO.SetActive(true);	
			}	
			
			if(MainUpgradeImage_GO.activeSelf == true)
			{
				MainUpgradeAnimation.Play("LevelBadges"+upNo);
			}
		}
	}
	
	void OnDestroy()
	{
		MainUpgradeImage_GO					=	null;
		SpecialUpgrade_GO					=	null;
		
		MainUpgradeSelectionSprite          =   null;
		SpecialUpgradeSelcetionSprite       =   null;
		
		MainUpgradeAnimation				=	null;
		SpecialUpgradeAnimation				=	null;
	}
}

/*
 * Shows a command-center upgrade badge by freezing its Animator at speed 0 on the state
 * "SpecialUpgrade_"+number.
 */
using UnityEngine;

public class LevelIndicatorCommandCenter : MonoBehaviour {

	public	GameObject  	Upgrade_GO;
	
	private	Animator		UpgradeAnimation;
	
	public	void	SwitchUpgradeNumber(int _number)
	{
		if(Upgrade_GO)
		{
			// The Animator is fetched on every call, so no setup is needed first. For example, 3
			// shows "SpecialUpgrade_3".
			UpgradeAnimation				 =	Upgrade_GO.GetComponent<Animator>();
			UpgradeAnimation.speed			 =	0;
			UpgradeAnimation.Play("SpecialUpgrade_"+_number);	
		}
	}
	
	void OnDestroy()
	{
		Upgrade_GO					=	null;
		UpgradeAnimation			=	null;
	}
}

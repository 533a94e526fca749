/*
 * Plays a tower's upgrade animation with the same cycle as the spawn animation. The object and
 * optional Rotator are shown, CanAttackTheTower(false) is called on the parent and the upgrade
 * state plays, and StopUpgradeAnimation hides them again at the end of the frame. OK_UpgradeTower
 * forwards to the parent tower's AnimationToNextLevel.
 */
using UnityEngine;
using System.Collections;

public class TowerUpgradeAnimation : MonoBehaviour {

	public GameObject Rotator;
	private Animator anim;
	public Tower2DFixed ParentTower;
	// Use this for initialization
	void Awake () {
		anim = this.gameObject.GetComponent<Animator>();
		this.gameObject.SetActive(false);
		if(Rotator)
		{
			Rotator.SetActive(false);
		}
	}
	
	public void PlayUpgradeAnimation(float _speed)
	{
		this.gameObject.SetActive(true);
		if(Rotator)
		{
			Rotator.SetActive(true);
		}
		ColliderStates(false);
		anim.speed = _speed;
		anim.Play("upgrade");
	}
	
	public void OK_UpgradeTower()
	{
		ParentTower.AnimationToNextLevel();
	}
	
	public void StopUpgradeAnimation()
	{
		StartCoroutine("GameObjectActiveState");
	}
	
	private void ColliderStates(bool state)
	{
		ParentTower.CanAttackTheTower(state);
	}
	
	IEnumerator GameObjectActiveState()
	{
		yield return new WaitForEndOfFrame();
		
		ColliderStates(true);
		this.gameObject.SetActive(false);
		if(Rotator)
		{
			Rotator.SetActive(false);
		}
	}
	
	void OnDestroy()
	{
		Rotator = null;
		anim = null;
		ParentTower = null;
	}
}

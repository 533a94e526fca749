/*
 * Runs a level whose tutorial shows an enemy-tower message, then a field-effect message. Start
 * hides all four messages. A coroutine chain then shows the enemy-tower message after 0.5 s and
 * its arrow, aimed at EnemyTowerPosion, 1.5 s later. Only after that does set_OK_button_enable let
 * the first OK handler swap in the field-effect message. The second handler destroys the whole
 * tutorial HUD. Pause and resume hide and reshow that HUD on top of the base behaviour.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager2DIII : GameManager2D
{
	public GameObject L3_TutorialHUD;
	public GameObject EnemyTowerMessage;
	public GameObject EnemyTowerMessage_Center;
	public GameObject EnemyTowerMessage_Arrow;
	public GameObject FieldEffectMessage;
	
	/// <summary>
	/// Stays false until the arrow has appeared, so an OK press before then leaves the enemy-tower
	/// message in place.
	/// </summary>
	private bool set_OK_button_enable;
	
	public UIAnchor bottomRightAnchorTutorial;
	public UIAnchor topLeftAnchorTutorial;
	
	protected Vector3 wordToCameraRatio;
	
	public Transform EnemyTowerPosion;
	
	protected override void Start ()
	{
		base.Start();
		
		//initialize tutorial 
		wordToCameraRatio = CalculateWorldToCameraRatio();
		
		if(FieldEffectMessage!=null)
			FieldEffectMessage.SetActive(false);
		if(EnemyTowerMessage!=null)
			EnemyTowerMessage.SetActive(false);
		if(EnemyTowerMessage_Center!=null)
			EnemyTowerMessage_Center.SetActive(false);
		if(EnemyTowerMessage_Arrow!=null)
			EnemyTowerMessage_Arrow.SetActive(false);
		
		// On small devices the field-effect message is raised by 78.4 and enlarged. The centre
		// message gets a 1.4 tween target instead of a transform scale.
		if (ApplicationManager.current.isSmallDevice) { //Bigger text for mobile
			FieldEffectMessage.transform.localPosition += new Vector3(0.0f, 78.4f, 0.0f);
			FieldEffectMessage.transform.localScale *= 1.4f;
			EnemyTowerMessage_Center.GetComponent<TweenScale>().to = new Vector3(1.4f, 1.4f, 1.0f);
			EnemyTowerMessage_Arrow.transform.localScale *= 1.4f;
		}
		
		StartCoroutine("ShowEnemyTowerMessage_Center");
		// The coroutine reaches its true assignment only after 2 s in total, so this false is
		// always in place first.
		set_OK_button_enable = false;
	}
	
	IEnumerator ShowEnemyTowerMessage_Center()
	{
		yield return new WaitForSeconds(0.5f);
		
		if(EnemyTowerMessage!=null)
			EnemyTowerMessage.SetActive(true);
		if(EnemyTowerMessage_Center!=null)
			EnemyTowerMessage_Center.SetActive(true);
		
		AudioManager.current.AU_PopUpNotification();
		
		StartCoroutine("ShowEnemyTowerMessage_Arrow");
	}
	
	IEnumerator ShowEnemyTowerMessage_Arrow()
	{
		yield return new WaitForSeconds(1.5f);
		
		if(EnemyTowerMessage_Arrow!=null) {
			EnemyTowerMessage_Arrow.SetActive(true);
			EnemyTowerMessage_Arrow.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(EnemyTowerPosion, 7.75f, wordToCameraRatio);
		}
		
		// From here on the first OK handler can move on to the field-effect message.
		set_OK_button_enable = true;
		AudioManager.current.AU_PopUpNotification();
	}
	
	public override void SetControlDownWarningOnPause()
	{
		base.SetControlDownWarningOnPause();
		
		if(L3_TutorialHUD != null) {
			L3_TutorialHUD.SetActive(false);
		}
	}
	
	public override void SetControlDownWarningOnResume ()
	{
		base.SetControlDownWarningOnResume();
		
		if(L3_TutorialHUD != null) {
			L3_TutorialHUD.SetActive(true);
		}
		// The pop-up sound plays on every resume, including after the tutorial HUD has been
		// destroyed.
		AudioManager.current.AU_PopUpNotification();
	}
	
	private void OK_ButtonPressd_EnemyTower()
	{
		// Ignored until the arrow has shown. After that, each press hides the enemy-tower message
		// and shows the field-effect message.
		if(set_OK_button_enable) {
			if(EnemyTowerMessage!=null)
				EnemyTowerMessage.SetActive(false);
			if(FieldEffectMessage!=null)
				FieldEffectMessage.SetActive(true);
			AudioManager.current.AU_ToolTipButtons();
		}
	}
	
	private void OK_ButtonPressd_FieldEffect()
	{
		// Unlike the first OK handler, this one has no enable check. It destroys the whole
		// tutorial HUD, children included.
		if(L3_TutorialHUD!=null)
			Destroy(L3_TutorialHUD);
		
		AudioManager.current.AU_ToolTipButtons();
	}
	
	protected Vector3 CalculateWorldToCameraRatio()
	{
		// Width is right minus left, and height is top minus bottom because local y grows upward.
		// Each is divided by the screen size in pixels, so z is always 0.
		float localWidth = bottomRightAnchorTutorial.transform.localPosition.x - topLeftAnchorTutorial.transform.localPosition.x;
		float localHeight = topLeftAnchorTutorial.transform.localPosition.y - bottomRightAnchorTutorial.transform.localPosition.y;
		
		float actualWidth = Screen.width;
		float actualHeight = Screen.height;
		
		Vector3 ratio = new Vector3(localWidth/actualWidth, localHeight/actualHeight, 0.0f);
		
		return ratio;
	}
	
	protected override void OnDestroy ()
	{
		L3_TutorialHUD = null;
		EnemyTowerMessage = null;
		EnemyTowerMessage_Center = null;
		bottomRightAnchorTutorial = null;
		topLeftAnchorTutorial = null;
		
		EnemyTowerMessage_Arrow = null;
		FieldEffectMessage = null;

		EnemyTowerPosion = null;
		
		base.OnDestroy ();
	}
}

/*
 * Loads the Logo or MainMenu scene by name when called.
 */
using UnityEngine;

public class NGUIEventListener : MonoBehaviour 
{
	public void GotoLogoScene()
	{
		Application.LoadLevel("Logo");
	}
	
	public void GotoMainMenu()
	{
		Application.LoadLevel("MainMenu");
	}
}

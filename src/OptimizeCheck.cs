/*
 * Shows device and screen details, statically batches tile1 and tile2 at start, and lets UI
 * toggles switch a tile group, an effects object and five individual tiles on or off.
 */
using UnityEngine;

public class OptimizeCheck : MonoBehaviour {

	public GameObject tiles;
	public GameObject tile1;
	public GameObject tile2;
	public GameObject tile3;
	public GameObject tile4;
	public GameObject tile5;
	public GameObject fx;
	public UILabel deviceInfo;
	// Use this for initialization
	void Start () {
		deviceInfo.text = "Model : " + SystemInfo.deviceModel + ";\n" +
			"Type : " + SystemInfo.deviceType + " [" + Screen.width + "x" + Screen.height + "];\n" +
			"Memory1 : " + SystemInfo.systemMemorySize + 
			";  Memory2 : " + SystemInfo.graphicsMemorySize;
		
		StaticBatchingUtility.Combine(tile1);
		StaticBatchingUtility.Combine(tile2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ToggleTiles (bool check)
	{
		tiles.SetActive(check);
	}
	
	public void ToggleFX (bool check)
	{
		fx.SetActive(check);
	}
	
	/// <summary>
	/// The individual toggles skip an unassigned or destroyed tile, unlike ToggleTiles and
	/// ToggleFX.
	/// </summary>
	public void Toggle1 (bool check)
	{
		if(tile1)tile1.SetActive(check);
	}
	
	public void Toggle2 (bool check)
	{
		if(tile2)tile2.SetActive(check);
	}
	
	public void Toggle3 (bool check)
	{
		if(tile3)tile3.SetActive(check);
	}
	
	public void Toggle4 (bool check)
	{
		if(tile4)tile4.SetActive(check);
	}
	
	public void Toggle5 (bool check)
	{
		if(tile5)tile5.SetActive(check);
	}
}

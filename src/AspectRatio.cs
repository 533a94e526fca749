/*
 * Shows device details once, then shows the main camera's aspect ratio rounded to two decimals,
 * with a yellow-tagged name for a few known ratios. Start and Update run the same label chain, so
 * the text follows window or orientation changes every frame.
 */
using UnityEngine;

public class AspectRatio : MonoBehaviour {

	public UILabel aspectText;
	public UILabel deviceInfo;
	private float ratio = 0f;
	// Use this for initialization
	void Start () {
		
		deviceInfo.text = "Model : " + SystemInfo.deviceModel + ";\n" +
			"  Type : " + SystemInfo.deviceType + ";\n" +
			"  Memory1 : " + SystemInfo.systemMemorySize + 
				";  Memory2 : " + SystemInfo.graphicsMemorySize ;
		
		// Takes the single character at index 10 of the graphics device version string and parses
		// it as an integer, so a shorter string or a non-digit there throws.
		deviceInfo.text += "\n OpenGL ES v" + int.Parse(SystemInfo.graphicsDeviceVersion.Substring(10,1));
		
		
		// Rounding through the "0.00" format and back lets the exact comparisons below match:
		// 1920/1080 = 1.7778 becomes "1.78", which parses to the same float as the literal 1.78f.
		ratio = float.Parse(Camera.main.aspect.ToString("0.00"));
		aspectText.text = "ASPECT RATIO = " + ratio.ToString();
		if(ratio == 1.71f){
			aspectText.text = "ASPECT RATIO = " + ratio.ToString() + " [ffff00]WSVGA 1024x600";
		}else if(ratio == 1.6f){
			aspectText.text = "ASPECT RATIO = " + ratio.ToString() + " [ffff00]16:10 LandScape";
		}else if(ratio == 1.78f){
			aspectText.text = "ASPECT RATIO = " + ratio.ToString() + " [ffff00]FULL HD 16:9";
		}else if(ratio == 1.33f){
			aspectText.text = "ASPECT RATIO = " + ratio.ToString() + " [ffff00]iOS 4:3";
		}else if(ratio == 1.5f){
			aspectText.text = "ASPECT RATIO = " + ratio.ToString() + " [ffff00]3:2 LandScape";
		}else{
			aspectText.text = "ASPECT RATIO = " + ratio.ToString() + " [ffff00]Free Aspect";
		}
	}
	
	// Update is called once per frame
	void Update () {
		ratio = float.Parse(Camera.main.aspect.ToString("0.00"));
		aspectText.text = "ASPECT RATIO = " + ratio.ToString();
		if(ratio == 1.71f){
			aspectText.text = "ASPECT RATIO = " + ratio.ToString() + " [ffff00]WSVGA 1024x600";
		}else if(ratio == 1.6f){
			aspectText.text = "ASPECT RATIO = " + ratio.ToString() + " [ffff00]16:10 LandScape";
		}else if(ratio == 1.78f){
			aspectText.text = "ASPECT RATIO = " + ratio.ToString() + " [ffff00]FULL HD 16:9";
		}else if(ratio == 1.33f){
			aspectText.text = "ASPECT RATIO = " + ratio.ToString() + " [ffff00]iOS 4:3";
		}else if(ratio == 1.5f){
			aspectText.text = "ASPECT RATIO = " + ratio.ToString() + " [ffff00]3:2 LandScape";
		}else{
			aspectText.text = "ASPECT RATIO = " + ratio.ToString() + " [ffff00]Free Aspect";
		}
	}
}

/*
 * Test screen that shows the nitrous amount per slot and offers three immediate-mode buttons to
 * change it through the data manager. Each button re-reads NitrousPerSlot into the label; GoBack
 * loads CampaignUI.
 */
using UnityEngine;
public class StoreHack : MonoBehaviour {
	public UILabel lblNitrusAmount;
	int availableNitrus;

	// Use this for initialization
	void Start () {
		availableNitrus = ApplicationManager.current.dataManager.NitrousPerSlot;
		lblNitrusAmount.text = availableNitrus.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// OnGUI may run several times a frame, but GUI.Button returns true only on the click event, so
	/// each press acts once.
	/// </summary>
	void OnGUI()
	{
		if (GUI.Button (new Rect (50, 50, 100, 100), "Add purchase nitrus"))
		{
			// Assigns 250 through the PurchasedNitus setter; the label shows whatever
			// NitrousPerSlot reports afterwards.
			ApplicationManager.current.dataManager.PurchasedNitus = (250);
			availableNitrus = ApplicationManager.current.dataManager.NitrousPerSlot;
			lblNitrusAmount.text = availableNitrus.ToString ();
		}
		if (GUI.Button (new Rect (150, 50, 100, 100), "Add nitrus")) 
		{
			ApplicationManager.current.dataManager.SetNitrous (5000);
			availableNitrus = ApplicationManager.current.dataManager.NitrousPerSlot;
			lblNitrusAmount.text = availableNitrus.ToString ();
		}
		if (GUI.Button (new Rect (250, 50, 100, 100), "Deduct nitrus")) 
		{
			// Deducting is done by passing a negative amount to SetNitrous.
			ApplicationManager.current.dataManager.SetNitrous (-25);
			availableNitrus = ApplicationManager.current.dataManager.NitrousPerSlot;
			lblNitrusAmount.text = availableNitrus.ToString ();
		}
	}
	public void GoBack()
	{
		Application.LoadLevel("CampaignUI");
	}
}

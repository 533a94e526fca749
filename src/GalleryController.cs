/*
 * Drives a gallery screen that switches between slot, defence, enemy, hint and story pages, and
 * fills a shared attribute panel from pipe-separated detail strings. Every switch goes through
 * ActivateGroups, which hides all groups and sub-groups and then turns on only the chosen ones, so
 * one top-level page shows at a time. Defence sub-tabs and clicked thumbnails call
 * SetAttribDetails, which picks a detail table by its type text and a one-based index. Hint and
 * story pages share currentIdx and fullLength for paging. ButtonToggle and ButtonToggleStory swap
 * each arrow button for its lock object at either end of the list.
 */
using UnityEngine;
public class GalleryController : MonoBehaviour 
{

	/// <summary>
	/// Top-level gallery pages; ActivateGroups turns on the group that matches the value.
	/// </summary>
	public enum ActivateType
	{
		Slot,
		Defence,
		Enemy,
		Hints,
		Story,
	}
	/// <summary>
	/// Sub-tabs inside the Defence page; each one turns on one sub-group and loads the first entry
	/// of its table into the attribute panel.
	/// </summary>
	public enum DefenceType
	{
		Teams,
		Towers,
		FieldEffects,
		Attacks,
	}
	public GameObject SlotGroup;
	public GameObject DefenceGroup;
	public GameObject EnemyGroup;
	public GameObject HintsGroup;
	public GameObject StoryGroup;
	public GameObject DefenceBottomButtons;

	public GameObject TeamsSubGroup;
	public GameObject TowersSubGroup;
	public GameObject FieldEffectsSubGroup;
	public GameObject AttacksSubGroup;
	/// <summary>
	/// Shared panel for name, description, stats and thumbnail; it is turned on for the Defence and
	/// Enemy pages and hidden for the others.
	/// </summary>
	public GameObject AttributedGroup;

	public UILabel AttribName;
	public UILabel AttribDesc;
	public UILabel AttribStats;
	public UISprite AttibThumb;
	
	/// <summary>
	/// Current page in the Hints or Story list. ActivateGroups resets it to 0 and sets fullLength
	/// to that list's length, and the paging methods keep it between 0 and fullLength - 1.
	/// </summary>
	private int currentIdx;
	private int fullLength;

	public UIButton btnNext;
	public UIButton btnPrevious;
	/// <summary>
	/// Lock objects shown in place of a hidden arrow button at either end of the hint list;
	/// ButtonToggle keeps each button and its lock in opposite states.
	/// </summary>
	public GameObject btnNextLock;
	public GameObject btnPreviousLock;

	public UIButton btnStoryNext;
	public UIButton btnStoryPrevious;
	public GameObject btnStoryNextLock;
	public GameObject btnStoryPreviousLock;

	/// <summary>
	/// Each entry holds a name, a description and stats separated by '|'; SetAttribDetails writes
	/// the labels only when the split gives exactly three parts. Entry n of a table is read with
	/// index n, so "Creep3|..." is index 3.
	/// </summary>
	string[] CreepDetails = new string[]{"Creep1|Creep1Desc|Creep1Stats","Creep2|Creep1Desc|Creep1Stats",
										 "Creep3|Creep1Desc|Creep1Stats","Creep4|Creep1Desc|Creep1Stats",
										 "Creep5|Creep1Desc|Creep1Stats","Creep6|Creep1Desc|Creep1Stats",
										 "Creep7|Creep1Desc|Creep1Stats","Creep8|Creep1Desc|Creep1Stats",
										 "Creep9|Creep1Desc|Creep1Stats","Creep10|Creep1Desc|Creep1Stats",
										 "Creep11|Creep1Desc|Creep1Stats","Creep12|Creep1Desc|Creep1Stats",
										 "Creep13|Creep1Desc|Creep1Stats","Creep14|Creep1Desc|Creep1Stats",
										 "Creep15|Creep1Desc|Creep1Stats","Creep16|Creep1Desc|Creep1Stats",
										 "Creep17|Creep1Desc|Creep1Stats","Creep18|Creep1Desc|Creep1Stats"};


	public string[] EnemyTowerDetails = new string[]{"EnemyTower1|EnemyTower1Desc|EnemyTower1Stat","EnemyTower2|EnemyTower1Desc|EnemyTower1Stat",
		"EnemyTower3|EnemyTower1Desc|EnemyTower1Stat","EnemyTower4|EnemyTower1Desc|EnemyTower1Stat"};

	string[] CODetails = new string[]{"CO1|CO1Desc|CO1Stats","CO2|CO1Desc|CO1Stats",
										 "CO3|CO1Desc|CO1Stats","CO4|CO1Desc|CO1Stats",
										 "CO5|CO1Desc|CO1Stats","CO6|CO1Desc|CO1Stats",
										 "CO7|CO1Desc|CO1Stats","CO8|CO1Desc|CO1Stats",
										 "CO9|CO1Desc|CO1Stats","CO10|CO1Desc|CO1Stats"};

	string[] RigDetails = new string[]{"RIG1|RIG1Desc|RIG1Stats","RIG2|RIG1Desc|RIG1Stats",
										 "RIG3|RIG1Desc|RIG1Stats","RIG4|RIG1Desc|RIG1Stats",
										 "RIG5|RIG1Desc|RIG1Stats","RIG6|RIG1Desc|RIG1Stats",
										 "RIG7|RIG1Desc|RIG1Stats","RIG8|RIG1Desc|RIG1Stats",
										 "RIG9|RIG1Desc|RIG1Stats","RIG10|RIG1Desc|RIG1Stats"};

	string[] TowerDetails = new string[]{"Tower1|Tower1Desc|Tower1Stats","Tower2|Tower1Desc|Tower1Stats",
										 "Tower3|Tower1Desc|Tower1Stats","Tower4|Tower1Desc|Tower1Stats",
										 "Tower5|Tower1Desc|Tower1Stats","Tower6|Tower1Desc|Tower1Stats",
										 "Tower7|Tower1Desc|Tower1Stats"};

	string[] FieldEffectDetails = new string[]{"FieldEffect1|FieldEffect1Desc|FieldEffect1Stats","FieldEffect2|FieldEffect1Desc|FieldEffect1Stats",
		"FieldEffect3|FieldEffect1Desc|FieldEffect1Stats","FieldEffect4|FieldEffect1Desc|FieldEffect1Stats",
		"FieldEffect5|FieldEffect1Desc|FieldEffect1Stats","FieldEffect6|FieldEffect1Desc|FieldEffect1Stats",
		"FieldEffect7|FieldEffect1Desc|FieldEffect1Stats","FieldEffect8|FieldEffect1Desc|FieldEffect1Stats",
		"FieldEffect9|FieldEffect1Desc|FieldEffect1Stats","FieldEffect10|FieldEffect1Desc|FieldEffect1Stats",
		"FieldEffect11|FieldEffect1Desc|FieldEffect1Stats","FieldEffect12|FieldEffect1Desc|FieldEffect1Stats",
		"FieldEffect13|FieldEffect1Desc|FieldEffect1Stats","FieldEffect14|FieldEffect1Desc|FieldEffect1Stats",
		"FieldEffect15|FieldEffect1Desc|FieldEffect1Stats","FieldEffect16|FieldEffect1Desc|FieldEffect1Stats",
		"FieldEffect17|FieldEffect1Desc|FieldEffect1Stats","FieldEffect18|FieldEffect1Desc|FieldEffect1Stats",
		"FieldEffect19|FieldEffect1Desc|FieldEffect1Stats","FieldEffect20|FieldEffect1Desc|FieldEffect1Stats"};

	string[] TowerAttachmentDetails = new string[]{"Attachment1|Attachment1Desc|Attachment1Stats","Attachment2|Attachment1Desc|Attachment1Stats",
		"Attachment3|Attachment1Desc|Attachment1Stats","Attachment4|Attachment1Desc|Attachment1Stats",
		"Attachment5|Attachment1Desc|Attachment1Stats","Attachment6|Attachment1Desc|Attachment1Stats",
		"Attachment7|Attachment1Desc|Attachment1Stats","Attachment8|Attachment1Desc|Attachment1Stats",
		"Attachment9|Attachment1Desc|Attachment1Stats","Attachment10|Attachment1Desc|Attachment1Stats",
		"Attachment11|Attachment1Desc|Attachment1Stats","Attachment12|Attachment1Desc|Attachment1Stats"};

	/// <summary>
	/// Plain text pages shown one at a time by the paging methods; fullLength is taken from
	/// whichever of these arrays is active.
	/// </summary>
	string[] Hints = new string[]{"Hint 1","Hint 2","Hint 3","Hint 4","Hint 5"};
	string[] Story = new string[]{"Story 1","Story 2","Story 3","Story 4","Story 5","Story 6"};

	public UILabel lblHintsText;
	public UILabel lblStoryText;

	/// <summary>
	/// Last page chosen through a Show method; it starts as Slot, the enum's first value, and
	/// ShowSlots compares against it.
	/// </summary>
	ActivateType currentActivityType;

	#region Animator
	/// <summary>
	/// Opens on the slot page; currentActivityType already defaults to Slot, so the two agree from
	/// the start.
	/// </summary>
	void Start()
	{
		ActivateGroups(ActivateType.Slot);
	}


	/// <summary>
	/// Everything is switched off first, so leaving any page hides it, and then the switch turns on
	/// only the needed groups. defenceType defaults to Teams, so a plain Defence call opens the
	/// Teams sub-tab.
	/// </summary>
	void ActivateGroups(ActivateType type, DefenceType defenceType = DefenceType.Teams)
	{
		SlotGroup.SetActive(false);
		DefenceGroup.SetActive(false);
		EnemyGroup.SetActive(false);
		HintsGroup.SetActive(false);
		DefenceBottomButtons.SetActive (false);
		StoryGroup.SetActive(false);

		TeamsSubGroup.SetActive(false);
		TowersSubGroup.SetActive(false);
		FieldEffectsSubGroup.SetActive(false);
		AttacksSubGroup.SetActive(false);
		AttributedGroup.SetActive(false);
		
		
		switch (type) 
		{
			case ActivateType.Slot:
				SlotGroup.SetActive(true);
				break;
			case ActivateType.Defence:
				AttributedGroup.SetActive(true);
				DefenceGroup.SetActive(true);
				DefenceBottomButtons.SetActive (true);
				
				switch(defenceType)
				{
				case DefenceType.Teams:
					TeamsSubGroup.SetActive(true);
					// Loads the first entry of the matching table: thumbnail "CO_01", index 1 and
					// type "CO" read CODetails[0].
					SetAttribDetails("CO_01",1,"CO");
					break;
				case DefenceType.Towers:
					TowersSubGroup.SetActive(true);
					SetAttribDetails("Tower_01",1,"Tower");
					break;
				case DefenceType.FieldEffects:
					FieldEffectsSubGroup.SetActive(true);
					SetAttribDetails("FieldFX_01",1,"FieldFX");
					break;
				case DefenceType.Attacks:
					AttacksSubGroup.SetActive(true);
					SetAttribDetails("Attack_01",1,"Attack");
					break;
				}
				break;
			// Enemy shows the attribute panel without loading an entry, so its labels keep the
			// last text written to them.
			case ActivateType.Enemy:
				AttributedGroup.SetActive(true);
				EnemyGroup.SetActive(true);
				break;
			case ActivateType.Hints:
				AttributedGroup.SetActive(false);
				HintsGroup.SetActive (true);
				
				// Paging restarts at the first page every time the tab opens; fullLength is 5
				// here.
				currentIdx = 0;
				fullLength = Hints.Length;
				ShowHintDesc();
				break;
			case ActivateType.Story:
			Debug.Log ("CEEWFFWEFWEFWEF");
				AttributedGroup.SetActive(false);
				StoryGroup.SetActive (true);
				
				// Same reset as for hints, with fullLength 6 for the story pages.
				currentIdx = 0;
				fullLength = Story.Length;
				ShowStoryDesc();
				break;
		}
		 
		
		

	}
	#endregion
	
	
	#region Button Clicks
	/// <summary>
	/// Each Show method records the page in currentActivityType and then redraws through
	/// ActivateGroups.
	/// </summary>
	protected void ShowEnemies()
	{
		currentActivityType = ActivateType.Enemy;
		ActivateGroups(ActivateType.Enemy);
	}
	
	/// <summary>
	/// Shows the defence.
	/// </summary>
	protected void ShowDefence()
	{
		currentActivityType = ActivateType.Defence;
		ActivateGroups(ActivateType.Defence);
	}

	/// <summary>
	/// Shows the hints.
	/// </summary>
	protected void ShowHints()
	{
		currentActivityType = ActivateType.Hints;
		ActivateGroups(ActivateType.Hints);
	}

	protected void ShowStory()
	{
		currentActivityType = ActivateType.Story;
		ActivateGroups(ActivateType.Story);
	}
	
	protected void ShowDefence_Teams()
	{
		currentActivityType = ActivateType.Defence;
		ActivateGroups(ActivateType.Defence,DefenceType.Teams);
	}
	
	protected void ShowDefence_Towers()
	{
		currentActivityType = ActivateType.Defence;
		ActivateGroups(ActivateType.Defence,DefenceType.Towers);
	}
	
	protected void ShowDefence_FieldEffects()
	{
		currentActivityType = ActivateType.Defence;
		ActivateGroups(ActivateType.Defence,DefenceType.FieldEffects);
	}
	
	protected void ShowDefence_Attacks()
	{
		currentActivityType = ActivateType.Defence;
		ActivateGroups(ActivateType.Defence,DefenceType.Attacks);
	}
	
	/// <summary>
	/// Redraws only when another page is active, so repeated slot clicks do nothing.
	/// </summary>
	protected void ShowSlots()
	{
		if(currentActivityType != ActivateType.Slot)
		{
			currentActivityType = ActivateType.Slot;
			ActivateGroups(ActivateType.Slot);
		}
	}
	

	/// <summary>
	/// Takes the type and index from the object's name, which must end in an underscore and two
	/// digits. For "Tower_07", dropping the last three characters gives the type "Tower" and
	/// parsing "07" gives 7, which reads TowerDetails[6]; the full name is also used as the sprite
	/// name.
	/// </summary>
	protected void ShowAttributeDetails(GameObject obj)
	{
		Debug.Log (obj.name);
		string _txt = obj.name.Substring (0, obj.name.Length - 3);
		SetAttribDetails(obj.name,int.Parse(obj.name.Substring(obj.name.Length-2,2)),_txt);
	}

	/// <summary>
	/// Sets the thumbnail first, then splits the table entry at idx - 1, so idx runs from 1 to the
	/// table length. An AttribType that matches no case leaves Arr null: the thumbnail still
	/// changes but the text labels stay as they were.
	/// </summary>
	private void SetAttribDetails(string imgName, int idx, string AttribType)
	{
		AttibThumb.spriteName=imgName;
		string[] Arr = null;
		switch(AttribType)
		{
		case "Creep":
			Arr = CreepDetails[idx-1].Split(new char[]{'|'});
			break;
		case "CO":
			Arr = CODetails[idx-1].Split(new char[]{'|'});
			break;
		case "RIG":
			Arr = RigDetails[idx-1].Split(new char[]{'|'});
			break;
		case "Tower":
			Arr = TowerDetails[idx-1].Split(new char[]{'|'});
			break;
		case "FieldFX":
			Arr = FieldEffectDetails[idx-1].Split(new char[]{'|'});
			break;
		case "Attack":
			Arr = TowerAttachmentDetails[idx-1].Split(new char[]{'|'});
			break;
		case "EnemyTower":
			Arr = EnemyTowerDetails[idx-1].Split(new char[]{'|'});
			break;
		}
		// Entries that do not split into exactly three parts leave the labels unchanged.
		if(Arr!=null && Arr.Length == 3)
		{
			AttribName.text=Arr[0];
			AttribDesc.text=Arr[1];
			AttribStats.text=Arr[2];
		}
		
	}
	#endregion

	/// <summary>
	/// Shows the hint at currentIdx and updates the arrows; it relies on ActivateGroups having set
	/// currentIdx and fullLength.
	/// </summary>
	private void ShowHintDesc()
	{	
		lblHintsText.text = Hints [currentIdx];
		ButtonToggle (fullLength, currentIdx);
	}

	/// <summary>
	/// Moves one page forward only while not on the last page, so at fullLength - 1 the call does
	/// nothing. It reads from Hints, so it belongs to the hint page.
	/// </summary>
	private void ShowNext()
	{	
		if (currentIdx < fullLength - 1) {
			currentIdx ++;
			lblHintsText.text = Hints [currentIdx];
			ButtonToggle (fullLength, currentIdx);
		} 
		
	}

	/// <summary>
	/// Moves back one page unless it is already at index 0.
	/// </summary>
	private void ShowPrevious()
	{
		if (currentIdx > 0) {
			currentIdx --;
			lblHintsText.text = Hints [currentIdx];
			ButtonToggle (fullLength, currentIdx);
		} 
	}

	/// <summary>
	/// Chooses the arrow state from the position: at 0 the previous arrow is swapped for its lock,
	/// at full_Length - 1 the next arrow is, and otherwise both arrows show. Index 0 is tested
	/// first, so with five hints, index 0 hides previous, index 4 hides next, and indexes 1 to 3
	/// show both.
	/// </summary>
	private void ButtonToggle(int full_Length, int current_Idx){
			
		if (current_Idx == 0) {
			btnPrevious.gameObject.SetActive(false);
			btnPreviousLock.SetActive(true);
			btnNext.gameObject.SetActive(true);
			btnNextLock.SetActive(false);

		} else if(current_Idx == full_Length - 1) {
			btnPrevious.gameObject.SetActive(true);
			btnPreviousLock.SetActive(false);
			btnNext.gameObject.SetActive(false);
			btnNextLock.SetActive(true);

		} else {
			btnPrevious.gameObject.SetActive(true);
			btnPreviousLock.SetActive(false);
			btnNext.gameObject.SetActive(true);
			btnNextLock.SetActive(false);
		}
	}

	/// <summary>
	/// Story counterpart of ShowHintDesc, writing to lblStoryText and setting the story arrows.
	/// </summary>
	private void ShowStoryDesc()
	{	
		lblStoryText.text = Story [currentIdx];
		ButtonToggleStory (fullLength, currentIdx);
	}
	
	/// <summary>
	/// Same bounds as ShowNext, over the Story array; with six pages it stops at index 5.
	/// </summary>
	private void ShowNextStory()
	{	
		if (currentIdx < fullLength - 1) {
			currentIdx ++;
			lblStoryText.text = Story [currentIdx];
			ButtonToggleStory (fullLength, currentIdx);
		} 
		
	}
	
	private void ShowPreviousStory()
	{
		if (currentIdx > 0) {
			currentIdx --;
			lblStoryText.text = Story [currentIdx];
			ButtonToggleStory (fullLength, currentIdx);
		} 
	}
	
	/// <summary>
	/// Same rule as ButtonToggle, applied to the story arrow buttons and their locks.
	/// </summary>
	private void ButtonToggleStory(int full_Length, int current_Idx){
		
		if (current_Idx == 0) {
			btnStoryPrevious.gameObject.SetActive(false);
			btnStoryPreviousLock.SetActive(true);
			btnStoryNext.gameObject.SetActive(true);
			btnStoryNextLock.SetActive(false);
			
		} else if(current_Idx == full_Length - 1) {
			btnStoryPrevious.gameObject.SetActive(true);
			btnStoryPreviousLock.SetActive(false);
			btnStoryNext.gameObject.SetActive(false);
			btnStoryNextLock.SetActive(true);
			
		} else {
			btnStoryPrevious.gameObject.SetActive(true);
			btnStoryPreviousLock.SetActive(false);
			btnStoryNext.gameObject.SetActive(true);
			btnStoryNextLock.SetActive(false);
		}
	}
}

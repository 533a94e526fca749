using System;
using System.IO;
using UnityEngine;
using Xunit;
using static TestScene;

public class CampaignTests
{
	// The first scene's kept managers; the save files live in dir.
	static DataManager Boot(string dir)
	{
		ApplicationManager.isChapterSelected = false;
		ApplicationManager.IS_DLC1_SELECTED = false;
		return TestScene.Boot(dir);
	}

	// An NGUI button sends its message with itself, named as in the scene, as the argument.
	static void Press(Component receiver, string message, string buttonName)
	{
		receiver.SendMessage(message, new GameObject(buttonName), SendMessageOptions.RequireReceiver);
	}

	static string NewSaveDir()
	{
		return Path.Combine(Path.GetTempPath(), "campaigntests-" + Guid.NewGuid().ToString("N"));
	}

	// The main menu scene: per slot a "new", a "saved" and a "delete" option, the confirm bar, and
	// the chapter list with its lockable chapter two.
	static MainMenuUIController MainMenuScene()
	{
		new GameObject("AudioManagerStart").AddComponent<AudioManagerStart>();
		MainMenuUIController menu = TestScene.MainMenu();
		GameObject root = menu.gameObject;
		menu.menuGrps = new GameObject[] { Child(root, "Menu") };
		menu.chapter2 = Widget<UIButton>(menu.chaptersGrp, "02");
		menu.chapter2.gameObject.AddComponent<BoxCollider>();
		menu.lockIcon1_2 = Child(menu.chaptersGrp, "Lock");
		menu.OneTimeOfferButton = Child(root, "OneTimeOffer");
		menu.lblExpiresOn = Widget<UILabel>(root, "lblExpiresOn");
		root.SetActive(true);
		Engine.Step();
		return menu;
	}

	// A new game in an empty slot opens the first chapter's intro cut scene, whose scroll
	// marks the first map as shown; after a restart, continuing that slot opens the campaign map
	// with the slot current.
	[Fact]
	public void NewGameInEmptySlot_ThenContinue_OpensCampaignMapWithThatSlot()
	{
		Engine.Reset();
		string dir = NewSaveDir();
		Boot(dir);
		MainMenuUIController menu = MainMenuScene();
		// The start button shows the slots with the confirm bar's button still off.
		menu.SendMessage("StartBtnMsg");
		Assert.False(menu.ConfirmButton.activeSelf);
		Assert.True(menu.Slot2_options[0].activeSelf);

		Press(menu, "CreateSlot", "NewSlot1");
		menu.SendMessage("ConfirmAction");
		Assert.True(menu.chaptersGrp.activeSelf);
		Press(menu, "SelectChapter", "01");
		Engine.Step();
		Assert.Equal(new[] { "CutScene00" }, Engine.LevelsRequested);

		// CutScene00: its scrolling story marks map 1's lock as shown; back opens the map.
		StoryScroll().GoBack();
		Engine.Step();
		Assert.Equal("CampaignUI", Application.loadedLevelName);
		Assert.Empty(Engine.Exceptions);

		// A later start of the game.
		Engine.Reset();
		DataManager data = Boot(dir);
		menu = MainMenuScene();
		Assert.Equal(ApplicationManager.GAME_SLOTS.NO_SLOT, ApplicationManager.CurrentSlot);
		Assert.True(menu.Slot2_options[1].activeSelf);
		Assert.False(menu.Slot2_options[0].activeSelf);

		Press(menu, "StartCampaign", "StartCampaign1");
		menu.SendMessage("ConfirmAction");
		Press(menu, "SelectChapter", "01");
		Engine.Step();
		Assert.Equal(new[] { "CampaignUI" }, Engine.LevelsRequested);
		Assert.Equal(ApplicationManager.GAME_SLOTS.SLOT2, ApplicationManager.CurrentSlot);

		// Back on the menu with three levels done, chapter two opens the DLC1 intro cut scene,
		// whose back button opens the DLC1 map.
		data.LastLevelPlayed_OnSlot = 3;
		Application.LoadLevel("MainMenu");
		Engine.Step();
		menu = MainMenuScene();
		Press(menu, "StartCampaign", "StartCampaign1");
		menu.SendMessage("ConfirmAction");
		Press(menu, "SelectChapter", "02");
		Engine.Step();
		Assert.Equal("CutScene16", Application.loadedLevelName);
		StoryScroll().GoBack();
		Engine.Step();
		Assert.Equal("CampaignUI_DLC1", Application.loadedLevelName);
		Assert.Empty(Engine.Exceptions);
	}

	// A cut scene's scrolling story, started.
	static ScrollLabel StoryScroll()
	{
		ScrollLabel scroll = new GameObject("Scroll").AddComponent<ScrollLabel>();
		scroll.T1 = new GameObject("T1").transform;
		scroll.BackBtn = new GameObject("BackBtn");
		scroll.scaleMenu = new GameObject("Scale").transform;
		scroll.proxyTop = new GameObject("Top").transform;
		scroll.proxyBottom = new GameObject("Bottom").transform;
		Engine.Step();
		return scroll;
	}

	// Delete: a played slot, once deleted, stays empty after a restart, with no nitrus and
	// no story cut scene marked played for the new game started in it.
	[Fact]
	public void DeletedSlot_StaysClearedAfterRestart()
	{
		Engine.Reset();
		string dir = NewSaveDir();
		DataManager data = Boot(dir);
		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT2;
		data.SetSlot(1, true);
		data.NitrousPerSlot = 40;
		data.SetCutScenePlayed(1, true);
		MainMenuUIController menu = MainMenuScene();
		Press(menu, "DeleteSlot", "DeleteSlot1");
		menu.SendMessage("ConfirmAction");

		Engine.Reset();
		data = Boot(dir);
		menu = MainMenuScene();
		Assert.True(menu.Slot2_options[0].activeSelf);
		Assert.Equal("NITRUS COUNT IS [00fcfc]0", menu.SlotNitrusCount[1].text);
		Press(menu, "CreateSlot", "NewSlot1");
		menu.SendMessage("ConfirmAction");
		Assert.False(data.IsCutScenePlayed(1));
		Assert.Empty(Engine.Exceptions);
	}

	static UIImageButton ColliderButton(GameObject parent, string name)
	{
		UIImageButton button = Widget<UIImageButton>(parent, name);
		button.gameObject.AddComponent<BoxCollider>();
		return button;
	}

	// The normal campaign map scene: the handler with its room buttons, indicators and offer, and
	// per map a page named Map_NN with its lock icon, header, description, stars and cut-scene lock.
	// The centre trigger's play action focuses the map page under it; it reads the handler's count
	// of completed levels in its Start, so the handler comes first in the scene.
	static CampaignPlayButtonAction CampaignMapScene(int mapCount, out CampaignHandler handler)
	{
		new GameObject("AudioManagerCampaign").AddComponent<AudioManagerCampaign>();
		GameObject root = new GameObject("CampaignHandler");
		root.SetActive(false);
		handler = root.AddComponent<CampaignHandler>();
		handler.NitrusValue = Widget<UILabel>(root, "NitrusValue");
		handler.RigRoomMsg = Widget<UILabel>(root, "RigRoomMsg");
		handler.TowerMsg = Widget<UILabel>(root, "TowerMsg");
		handler.lblExpiresOn = Widget<UILabel>(root, "lblExpiresOn");
		handler.TowerUpgradeBtnMsgBox = Child(root, "TowerUpgradeBtnMsgBox");
		handler.RigRoomBtnMsgBox = Child(root, "RigRoomBtnMsgBox");
		handler.FreeStuffImage = Child(root, "FreeStuffImage");
		handler.GameLockScreen = Child(root, "GameLockScreen");
		handler.OneTimeOfferButton = Child(root, "OneTimeOfferButton");
		handler.OneTimeOfferScreen = Child(root, "OneTimeOfferScreen");
		handler.scaleButtons = Child(root, "Buttons").transform;
		handler.ScrollPanel = Child(root, "ScrollPanel");
		handler.ScrollPanel.AddComponent<SpringPanel>();
		handler.BtnRigRoom = ColliderButton(root, "BtnRigRoom");
		handler.BtnCORoom = ColliderButton(root, "BtnCORoom");
		handler.BtnTowerUpgrade = ColliderButton(root, "BtnTowerUpgrade");
		handler.BtnRigRoomBack = Widget<UISprite>(root, "BtnRigRoomBack");
		handler.BtnCoRoomBack = Widget<UISprite>(root, "BtnCoRoomBack");
		handler.BtnTowerUpgradeBack = Widget<UISprite>(root, "BtnTowerUpgradeBack");
		handler.RigRoomAvailableIndicator = Widget<UISprite>(root, "RigRoomAvailable");
		handler.CORoomAvailableIndicator = Widget<UISprite>(root, "CORoomAvailable");
		handler.TowerUpgradesAvailableIndicator = Widget<UISprite>(root, "TowerUpgradesAvailable");
		handler.AchievementIndicator = Widget<UISprite>(root, "AchievementIndicator");
		handler.BtnLevel7 = ColliderButton(root, "Play_Btn_07");
		handler.BtnLevel8 = ColliderButton(root, "Play_Btn_08");
		handler.BtnLevel9 = ColliderButton(root, "Play_Btn_09");
		handler.BtnLevel17 = ColliderButton(root, "Play_Btn_17");
		handler.BtnLevel18 = ColliderButton(root, "Play_Btn_18");
		handler.BtnLevel19 = ColliderButton(root, "Play_Btn_19");
		handler.maps = new CampaignMap[mapCount];
		handler.LevelHeaders = new UILabel[mapCount];
		handler.LevelDescriptions = new UILabel[mapCount];
		handler.StarsAwardedForLevel = new StarsAwarded[mapCount];
		handler.cutScenes = new GameObject[mapCount];
		for (int i = 0; i < mapCount; i++)
		{
			GameObject page = new GameObject("Map_" + (i + 1).ToString("D2"));
			page.AddComponent<BoxCollider>();
			handler.maps[i] = page.AddComponent<CampaignMap>();
			handler.maps[i].LockIcon = Child(page, "Lock");
			handler.maps[i].LockIcon.AddComponent<Animator>();
			handler.maps[i].LockIcon.AddComponent<MapLockHandler>();
			handler.LevelHeaders[i] = Widget<UILabel>(page, "Header");
			handler.LevelDescriptions[i] = Widget<UILabel>(page, "Description");
			handler.StarsAwardedForLevel[i] = Widget<StarsAwarded>(page, "Stars");
			handler.StarsAwardedForLevel[i].starIcon = Widget<UISprite>(page, "StarIcon");
			CutSceneHandler cutScene = Widget<CutSceneHandler>(page, (i + 1).ToString("D2"));
			cutScene.LockImg = Child(cutScene.gameObject, "LockImg");
			cutScene.anim = cutScene.LockImg.AddComponent<Animator>();
			cutScene.storyLabel = Widget<UILabel>(cutScene.gameObject, "Story");
			cutScene.storyBG = Child(cutScene.gameObject, "StoryBG");
			handler.cutScenes[i] = cutScene.gameObject;
		}
		root.SetActive(true);

		BoxCollider centre = new GameObject("PlayButtonAction").AddComponent<BoxCollider>();
		centre.isTrigger = true;
		centre.transform.position = Centre;
		CampaignPlayButtonAction action = centre.gameObject.AddComponent<CampaignPlayButtonAction>();
		action.CampainHandlerObject = root;
		action.BtnPlay = Child(centre.gameObject, "BtnPlay");
		action.BtnPlayLocked = Child(centre.gameObject, "BtnPlayLocked");
		return action;
	}

	// The loading scene between screens: its LoadLevelAsynch picks the next scene after a delay.
	static void LoadingScene()
	{
		GameObject root = new GameObject("LoadLevelAsynch");
		root.SetActive(false);
		LoadLevelAsynch loading = root.AddComponent<LoadLevelAsynch>();
		loading.progress = Widget<UISlider>(root, "Progress");
		loading.loadingAnim = Child(root, "LoadingAnim").transform;
		loading.delay = 0.5f;
		root.SetActive(true);
	}

	// Where the map panel brings the focused map page; the pages lie off it until scrolled there.
	static readonly Vector3 Centre = new Vector3(0f, -300f, 0f);

	static void ScrollTo(CampaignHandler handler, int map)
	{
		for (int i = 0; i < handler.maps.Length; i++)
			handler.maps[i].transform.position = i == map ? Centre : Vector3.zero;
		Engine.Run(5);
	}

	// Normal map: with two levels done, the centre over map 4 shows no play button and play
	// starts nothing; over map 3 play asks for the loading scene, which shows level 3's intro slides
	// (InfoUI) first and, once they are skipped, loads Level_#3 with CurrentLevel 2.
	[Fact]
	public void CampaignMap_LockedMapDoesNotStart_UnlockedMapLoadsItsLevel()
	{
		Engine.Reset();
		DataManager data = Boot(NewSaveDir());
		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT1;
		data.SetSlot(0, true);
		data.LastLevelPlayed_OnSlot = 2;
		data.SetMapLockAnimationPlayed(0, true);
		data.SetMapLockAnimationPlayed(1, true);
		Application.LoadLevel("CampaignUI");
		Engine.Step();

		CampaignHandler handler;
		CampaignPlayButtonAction action = CampaignMapScene(4, out handler);
		Engine.Step();
		Assert.False(handler.maps[1].LockIcon.activeSelf);
		Assert.True(handler.maps[2].LockIcon.GetComponent<Animator>().GetBool("Unlock"));
		Assert.True(handler.maps[3].LockIcon.activeSelf);

		ScrollTo(handler, 3);
		Assert.False(action.BtnPlay.activeSelf);
		handler.SendMessage("StartLevel");
		Engine.Step();
		Assert.Equal("CampaignUI", Application.loadedLevelName);

		ScrollTo(handler, 2);
		Assert.True(action.BtnPlay.activeSelf);
		handler.SendMessage("StartLevel");
		Engine.Step();
		Assert.Equal("LoadingUI", Application.loadedLevelName);
		Assert.Equal(2, ApplicationManager.CurrentLevel);

		LoadingScene();
		Engine.Run(60);
		Assert.Equal("InfoUI", Application.loadedLevelName);
		GameObject info = new GameObject("LevelInfoController");
		info.SetActive(false);
		LevelInfoController slides = info.AddComponent<LevelInfoController>();
		slides.items[2] = 1;
		slides.LevelGroups[2] = Child(info, "Level03");
		slides.scroll = Widget<UIScrollBar>(info, "Scroll");
		slides.slideButtons = new GameObject[] { Child(info, "Back"), Child(info, "Next") };
		slides.readyBtn = Child(info, "Ready");
		slides.scaleMenu = Child(info, "Scale").transform;
		info.SetActive(true);
		Engine.Step();
		Assert.True(slides.readyBtn.activeSelf);
		slides.skipLevel();
		Engine.Step();

		LoadingScene();
		Engine.Run(60);
		Assert.Equal(new[] { "CampaignUI", "LoadingUI", "InfoUI", "LoadingUI", "Level_#3" }, Engine.LevelsRequested);
		Assert.Equal(2, ApplicationManager.CurrentLevel);
		Assert.Empty(Engine.Exceptions);

		// In chapter two, back on the slides goes through the loading screen to the DLC1 map; play
		// there on map 24 then loads Level_#24, not the map again.
		ApplicationManager.IS_DLC1_SELECTED = true;
		slides.GoBack();
		Engine.Step();
		LoadingScene();
		Engine.Run(60);
		CampaignHandlerDLC1 dlc1 = new GameObject("CampaignHandlerDLC1").AddComponent<CampaignHandlerDLC1>();
		dlc1.SetFocusedMap(24);
		dlc1.SendMessage("StartLevel");
		Engine.Step();
		LoadingScene();
		Engine.Run(60);
		// The map's lock animation, once marked played, reads back as played.
		ApplicationManager.current.dataManager.SetMapLockAnimationPlayed(24, true);
		Assert.True(ApplicationManager.current.dataManager.IsMapLockAnimationPlayed(24));
		ApplicationManager.IS_DLC1_SELECTED = false;
		Assert.Equal(new[] { "CampaignUI", "LoadingUI", "InfoUI", "LoadingUI", "Level_#3",
			"LoadingUI", "CampaignUI_DLC1", "LoadingUI", "Level_#24" }, Engine.LevelsRequested);
		Assert.Empty(Engine.Exceptions);
	}
}

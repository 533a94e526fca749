/*
 * Runs two NGUI screens in the simulated engine: the main menu's save-slot panel and the win
 * screen's star chain. The slot test builds a bare manager object and the menu, marks slot 2 saved
 * with nitrus, and activates the menu so it shows that data. It then sends DeleteSlot and
 * ConfirmAction as the buttons would, checking option groups and labels after each step. The star
 * test freezes time and checks that each finished tween reveals the next star.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static TestScene;

public class NguiTests
{
	// The main menu's save-slot panel as the scene holds it: per slot a "new", a "saved" (with the
	// slot's nitrus label and play-button sprite) and a "delete confirmation" option.
	static MainMenuUIController BuildMainMenu(out DataManager data)
	{
		Engine.Reset();
		// Each build gets its own fresh save directory, so no save left by another test can change
		// the slot state.
		Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "nguitests-" + Guid.NewGuid().ToString("N"));
		GameObject managers = new GameObject("ApplicationManager");
		managers.tag = "ApplicationManager";
		data = managers.AddComponent<DataManager>();
		// ApplicationManager holds the same DataManager handed back through data, so values the
		// test sets there are the ones the menu shows.
		managers.AddComponent<ApplicationManager>().dataManager = data;
		ApplicationManager.isChapterSelected = false;
		new GameObject("AudioManagerStart").AddComponent<AudioManagerStart>();

		MainMenuUIController menu = TestScene.MainMenu();
		menu.menuGrps = new GameObject[0];
		return menu;
	}

	[Fact]
	public void SaveSlotsShowSavedSlotWithItsNitrusAndDeleteClearsIt()
	{
		DataManager data;
		MainMenuUIController menu = BuildMainMenu(out data);
		// Slot index 1 is SLOT2. The nitrus goes to the current slot, and SetSlot marks it saved,
		// so its "saved" option shows instead of "new".
		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT2;
		data.NitrousPerSlot = 40;
		data.SetSlot(1, true);

		menu.gameObject.SetActive(true);
		Engine.Step();

		Assert.Equal("PLEASE SELECT A SLOT", menu.ConfirmLabel.text);
		Assert.True(menu.Slot2_options[1].activeSelf);
		Assert.False(menu.Slot2_options[0].activeSelf);
		Assert.True(menu.SlotNitrusCount[1].gameObject.activeInHierarchy);
		Assert.Equal("NITRUS COUNT IS [00fcfc]40", menu.SlotNitrusCount[1].text);
		Assert.Equal("BTN_play", menu.StartCampaignBacks[1].spriteName);
		Assert.True(menu.Slot1_options[0].activeSelf);
		Assert.False(menu.Slot1_options[1].activeSelf);

		// The button name picks slot index 1, shown as slot II. Nothing is cleared until
		// ConfirmAction.
		menu.SendMessage("DeleteSlot", new GameObject("DeleteSlot1"), SendMessageOptions.RequireReceiver);
		Assert.Equal("DELETING SLOT II", menu.ConfirmLabel.text);
		Assert.True(menu.Slot2_options[2].activeSelf);
		Assert.False(menu.Slot2_options[1].activeSelf);

		menu.SendMessage("ConfirmAction");
		Engine.Step();
		Assert.False(data.GetAllSlotStatus()[1]);
		Assert.True(menu.Slot2_options[0].activeSelf);
		Assert.False(menu.Slot2_options[1].activeSelf);
		Assert.False(menu.Slot2_options[2].activeSelf);
		Assert.Equal("NITRUS COUNT IS [00fcfc]0", menu.SlotNitrusCount[1].text);
		Assert.Equal("PLEASE SELECT A SLOT", menu.ConfirmLabel.text);
	}

	// The win screen freezes the game (timeScale 0) and then chains its stars: each star's tween
	// sends playNext to the controller when it ends, which shows the next star.
	[Fact]
	public void WinStarsChainWhileGameIsFrozen()
	{
		Engine.Reset();
		new GameObject("AudioManager").AddComponent<AudioManager>();
		GameObject root = new GameObject("Stars");
		StarAnimContoller stars = root.AddComponent<StarAnimContoller>();
		stars.starObjs = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject star = Child(root, "Star" + i);
			star.SetActive(false);
			TweenScale tween = star.AddComponent<TweenScale>();
			tween.from = Vector3.zero;
			tween.to = Vector3.one;
			tween.duration = 0.5f;
			tween.eventReceiver = root;
			tween.callWhenFinished = "playNext";
			stars.starObjs[i] = star;
		}
		Engine.Step();

		// With timeScale 0, the assertions below show the star tweens still advance.
		Time.timeScale = 0f;
		stars.playGoldAnim();
		// Ten frames in, the first star's tween has not yet sent playNext, so the second star
		// stays hidden.
		Engine.Run(10);
		Assert.False(stars.starObjs[1].activeSelf);

		// 120 more frames leave time for all three 0.5 s tweens to finish one after another.
		Engine.Run(120);
		for (int i = 0; i < 3; i++)
		{
			Assert.True(stars.starObjs[i].activeSelf);
			Assert.Equal(Vector3.one, stars.starObjs[i].transform.localScale);
		}
	}
}

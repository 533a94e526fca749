/*
 * Tests the store screen's purchases. Each test builds the store scene with a fresh save directory
 * and calls StoreManager's purchase handlers by name through SendMessage. It then checks
 * DataManager's state and the saved files. The test store answers unpaid unless a test marks the
 * product it was last asked for as paid with AppStore.SetPaid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class StoreTests
{
	// The store scene as the game wires it: the kept managers, the store's sound manager, the
	// store screen with its option groups and labels, and the StoreGUI object it buys through.
	static StoreManager BuildStore(out DataManager data, out StoreGUI gui, out string dir)
	{
		// Engine keeps one static scene, so it is cleared before each test builds its own.
		Engine.Reset();
		// A unique temporary folder keeps each test's save files apart from every other run.
		dir = Path.Combine(Path.GetTempPath(), "storetests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Engine.PersistentDataPath = dir;

		GameObject managers = new GameObject("ApplicationManager");
		data = managers.AddComponent<DataManager>();
		ApplicationManager app = managers.AddComponent<ApplicationManager>();
		app.dataManager = data;
		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT1;

		new GameObject("AudioManagerStore").AddComponent<AudioManagerStore>();

		GameObject guiObject = new GameObject("StoreGUI");
		gui = guiObject.AddComponent<StoreGUI>();
		gui.MessageBox = new GameObject("MessageBox");
		gui.MessageBox.SetActive(false);
		gui.lblMessage = new GameObject("lblMessage").AddComponent<UILabel>();

		StoreManager store = new GameObject("StoreManager").AddComponent<StoreManager>();
		store.panels = new UIPanel[0];
		store.StoreOptions = new GameObject("StoreOptions");
		store.GameOptions = new GameObject("GameOptions");
		store.NitrusOptions = new GameObject("NitrusOptions");
		store.TeamOptiions = new GameObject("TeamOptions");
		store.HomeButton = new GameObject("HomeButton");
		store.Header = new GameObject("Header").AddComponent<UILabel>();
		store.lblNitrusAmount = new GameObject("lblNitrusAmount").AddComponent<UILabel>();
		store.StoreGUIGameObject = guiObject;
		// One step lets the newly added components run before the test sends them messages.
		Engine.Step();
		return store;
	}

	/// <summary>
	/// Maps each top-level file name to its bytes, so a before-and-after comparison shows whether
	/// anything was written.
	/// </summary>
	static Dictionary<string, byte[]> SavedFiles(string dir)
	{
		Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
		foreach (string f in Directory.GetFiles(dir))
			files[Path.GetFileName(f)] = File.ReadAllBytes(f);
		return files;
	}

	[Fact]
	public void PurchasesAndRestoreAnsweredNotPaid_ChangeNothingSaved()
	{
		DataManager data; StoreGUI gui; string dir;
		StoreManager store = BuildStore(out data, out gui, out dir);
		int nitrus = data.NitrousPerSlot;
		// A snapshot taken before any purchase, so that answered-but-unpaid purchases and the
		// restore can be shown to write nothing.
		Dictionary<string, byte[]> before = SavedFiles(dir);

		store.SendMessage("PurchaseFullGame");
		store.SendMessage("BuyNitrusDoubler");
		store.SendMessage("Buy500Nitrus");
		store.SendMessage("Puchase3TeamPack");
		store.SendMessage("RestroePurchases");

		Assert.False(data.getGameModePurchaseOptions(1));
		Assert.False(data.IsGameUnlocked);
		Assert.False(data.NitrusDoubler);
		Assert.False(data.Purchased3TeamOption);
		Assert.Equal(nitrus, data.NitrousPerSlot);
		Assert.True(string.IsNullOrEmpty(data.GetPurchasedRigs()));
		Assert.True(gui.MessageBox.activeSelf);
		Dictionary<string, byte[]> after = SavedFiles(dir);
		Assert.Equal(before.Keys, after.Keys);
		foreach (string name in before.Keys)
			Assert.Equal(before[name], after[name]);
	}

	[Fact]
	public void FullGameSetPaidByTest_UnlocksGameAndIsSaved()
	{
		DataManager data; StoreGUI gui; string dir;
		StoreManager store = BuildStore(out data, out gui, out dir);
		store.SendMessage("PurchaseFullGame");
		// The first request records the product it asked for, so the test can mark exactly that
		// product paid.
		string bronzePack = AppStore.Asked[AppStore.Asked.Count - 1];
		Assert.False(data.IsGameUnlocked);
		AppStore.SetPaid(bronzePack, true);
		try
		{
			store.SendMessage("PurchaseFullGame");
		}
		finally
		{
			// The finally block turns the product back to unpaid even if the purchase throws.
			AppStore.SetPaid(bronzePack, false);
		}

		Assert.True(data.getGameModePurchaseOptions(1));
		Assert.True(data.IsGameUnlocked);
		// Reloading from disk shows that the unlock was saved and is not only held in memory.
		data.Load(false);
		Assert.True(data.IsGameUnlocked);
	}
}

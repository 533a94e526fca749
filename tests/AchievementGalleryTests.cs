using System;
using System.IO;
using UnityEngine;
using Xunit;
using static TestScene;

public class AchievementGalleryTests
{
	// The kept managers as the first scene holds them: the game-centre manager set on the data manager.
	static DataManager BootManagers()
	{
		DataManager data = TestScene.Boot(Path.Combine(Path.GetTempPath(), "achievetests-" + Guid.NewGuid().ToString("N")));
		Engine.Step();
		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT1;
		return data;
	}

	// The achievements screen: its sound manager, the grid the rows go in, the row prefab, the
	// nitrus label and the gem animation that counts the claimed nitrus up.
	static AchievementHandler BuildAchievementsScreen()
	{
		new GameObject("AudioManagerAchievement").AddComponent<AudioManagerAchievement>();

		GameObject row = Engine.NewPrefab("AchievementRow");
		Achievements rowScript = row.AddComponent<Achievements>();
		rowScript.achievementHeadding = Widget<UILabel>(row, "Headding");
		rowScript.achievementDefinition = Widget<UILabel>(row, "Definition");
		rowScript.nitrusAmount = Widget<UILabel>(row, "NitrusAmount");
		rowScript.claimButton = Widget<UIImageButton>(row, "ClaimButton");
		rowScript.claimButton.gameObject.AddComponent<BoxCollider>();
		rowScript.nitrusImage = Widget<UISprite>(row, "NitrusImage");
		rowScript.iconImage = Widget<UISprite>(row, "Icon");

		AchievementHandler screen = new GameObject("AchievementHandler").AddComponent<AchievementHandler>();
		screen.GridParent = new GameObject("Grid").AddComponent<UIGrid>();
		screen.AchievementPrefab = row;
		screen.NitrusValue = new GameObject("NitrusValue").AddComponent<UILabel>();
		GameObject gem = new GameObject("Gem");
		gem.AddComponent<Animator>();
		screen.NitrusValueAnim = gem.AddComponent<AchievementNitrusAnimation>();
		screen.NitrusValueAnim.nitrusValue = screen.NitrusValue;
		screen.NitrusValueAnim.countAnimation = Widget<UILabel>(gem, "Count").gameObject;
		screen.NitrusValueAnim.countAnimation.AddComponent<TweenPosition>();
		screen.NitrusValueAnim.countAnimation.AddComponent<TweenAlpha>();
		Engine.Step();
		return screen;
	}

	[Fact]
	public void EarnedAchievementShows_ItsRewardIsClaimedOnceAndSaved()
	{
		Engine.Reset();
		DataManager data = BootManagers();
		int nitrus = data.NitrousPerSlot;
		// As the battle reports a first tower built; no game service is signed in.
		data.SetAchivement("T_Build_a_tower");
		Assert.True(data.IsAchievementReceived_PerSlot);

		AchievementHandler screen = BuildAchievementsScreen();
		Transform grid = screen.GridParent.transform;
		int count = Enum.GetValues(typeof(iOSGameCenterManager.Nitropia_AchivementList)).Length;
		Assert.Equal(count + 1, grid.childCount);
		Achievements row = grid.GetChild(0).GetComponent<Achievements>();
		Assert.Equal("FROM THE GROUND UP", row.achievementHeadding.text);
		Assert.Equal("BUILD A TOWER", row.achievementDefinition.text);
		Assert.Equal("2", row.nitrusAmount.text);
		Assert.Equal("T", row.iconImage.spriteName);
		Assert.True(row.claimButton.isEnabled);
		Assert.False(grid.GetChild(1).GetComponent<Achievements>().claimButton.isEnabled);
		Assert.Equal(nitrus.ToString(), screen.NitrusValue.text);
		// Seen: the campaign map's new-achievement indicator goes off.
		Assert.False(data.IsAchievementReceived_PerSlot);

		// The claim button's message, then the gem animation's end event.
		row.gameObject.SendMessage("Claiming_Confirm");
		screen.NitrusValueAnim.gameObject.SendMessage("StopRotation");
		Engine.Step();

		Assert.Equal(nitrus + 2, data.NitrousPerSlot);
		Assert.Equal((nitrus + 2).ToString(), screen.NitrusValue.text);
		Assert.False(row.gameObject.activeSelf);
		Achievements claimed = grid.GetChild(count).GetComponent<Achievements>();
		Assert.True(claimed.gameObject.activeSelf);
		Assert.False(claimed.claimButton.gameObject.activeSelf);

		// Read back from the save files: claimed, nitrus kept, nothing left to claim again.
		data.Load(false);
		data.LoadPlayerDataNitrus();
		Assert.Equal(nitrus + 2, data.NitrousPerSlot);
		Assert.Empty(data.ShowAchivedList_NotClaimed());
		Assert.Equal("T_Build_a_tower", Assert.Single(data.ShowAchivedList_Claimed()).achievementID);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void GalleryShowsChosenCreepAndTowerFromItsTables()
	{
		Engine.Reset();
		GalleryController gallery = new GameObject("GalleryController").AddComponent<GalleryController>();
		foreach (System.Reflection.FieldInfo f in typeof(GalleryController).GetFields())
		{
			if (f.FieldType == typeof(GameObject))
				f.SetValue(gallery, new GameObject(f.Name));
			else if (typeof(Component).IsAssignableFrom(f.FieldType))
				f.SetValue(gallery, new GameObject(f.Name).AddComponent(f.FieldType));
		}
		Engine.Step();
		Assert.True(gallery.SlotGroup.activeSelf);

		// The enemies tab, then a creep's thumbnail button (NGUI sends the button itself).
		gallery.SendMessage("ShowEnemies");
		gallery.SendMessage("ShowAttributeDetails", new GameObject("Creep_05"), SendMessageOptions.RequireReceiver);
		Assert.True(gallery.EnemyGroup.activeSelf);
		Assert.True(gallery.AttributedGroup.activeSelf);
		Assert.False(gallery.SlotGroup.activeSelf);
		Assert.Equal("Creep_05", gallery.AttibThumb.spriteName);
		Assert.Equal("Creep5", gallery.AttribName.text);
		Assert.Equal("Creep1Desc", gallery.AttribDesc.text);
		Assert.Equal("Creep1Stats", gallery.AttribStats.text);

		// The towers tab opens on its first tower; picking another shows that one.
		gallery.SendMessage("ShowDefence_Towers");
		Assert.False(gallery.EnemyGroup.activeSelf);
		Assert.True(gallery.TowersSubGroup.activeSelf);
		Assert.Equal("Tower1", gallery.AttribName.text);
		gallery.SendMessage("ShowAttributeDetails", new GameObject("Tower_03"), SendMessageOptions.RequireReceiver);
		Assert.Equal("Tower_03", gallery.AttibThumb.spriteName);
		Assert.Equal("Tower3", gallery.AttribName.text);
		Assert.Equal("Tower1Stats", gallery.AttribStats.text);
		Assert.Empty(Engine.Exceptions);
	}
}

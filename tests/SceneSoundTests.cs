using System.IO;
using UnityEngine;
using Xunit;

public class SceneSoundTests
{
	// The kept managers as the first scene holds them, woken together, with slot 1 chosen.
	static DataManager BootManagers(string dir)
	{
		DataManager dataManager = TestScene.Boot(dir);
		Engine.Run(2);
		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT1;
		return dataManager;
	}

	static string NewSaveFolder()
	{
		return Path.Combine(Path.GetTempPath(), "scenesound-" + System.Guid.NewGuid().ToString("N"));
	}

	// A cut-scene point on the campaign map, named by its scene number, loads that cut
	// scene; the story there scrolls through to its end with the cut-scene music on, and its back
	// button returns to the campaign map.
	[Fact]
	public void CutScene_OpensFromMap_PlaysThrough_BackLoadsCampaign()
	{
		Engine.Reset();
		BootManagers(NewSaveFolder());
		ApplicationManager.IS_DLC1_SELECTED = false;

		GameObject lockImg = new GameObject("Lock");
		lockImg.AddComponent<Animator>();
		GameObject point = new GameObject("03");
		CutSceneHandler handler = point.AddComponent<CutSceneHandler>();
		handler.LockImg = lockImg;
		handler.storyLabel = new GameObject("StoryLabel").AddComponent<UILabel>();
		handler.storyBG = new GameObject("StoryBG");
		Engine.Step();
		point.SendMessage("OnClick");
		Engine.Step();
		Assert.Equal("CutScene03", Application.loadedLevelName);

		GameObject musicPrefab = Engine.NewPrefab("IntroMusic");
		musicPrefab.tag = "tag_IntroMusic";
		musicPrefab.AddComponent<AudioSource>();
		AudioIntro introMusic = musicPrefab.AddComponent<AudioIntro>();
		introMusic.CutSceneMusic = Resources.Load<AudioClip>("Sound/CutScene");
		GameObject sounds = new GameObject("AudioManagerCutScenes");
		sounds.AddComponent<AudioSource>();
		sounds.AddComponent<AudioManagerCutScenes>().IntroMusicHandler = introMusic;
		GameObject story = new GameObject("Story");
		ScrollLabel scroll = story.AddComponent<ScrollLabel>();
		scroll.T1 = new GameObject("T1").transform;
		scroll.BackBtn = new GameObject("Back_Btn");
		scroll.scaleMenu = new GameObject("ScaleMenu").transform;
		scroll.proxyTop = new GameObject("ProxyTop").transform;
		scroll.proxyBottom = new GameObject("ProxyBottom").transform;
		scroll.maxY = 100f;
		scroll.maxScroll = 100f;
		scroll.speed = 100f;
		Engine.Run(90);
		Assert.Equal(100f, story.transform.localPosition.y, 3);
		AudioSource music = GameObject.FindGameObjectWithTag("tag_IntroMusic").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Same(introMusic.CutSceneMusic, music.clip);

		// The back button calls GoBack by name.
		story.SendMessage("GoBack");
		Engine.Step();
		Assert.Equal(new[] { "CutScene03", "CampaignUI" }, Engine.LevelsRequested.ToArray());
		Assert.Empty(Engine.Exceptions);
	}

	// In battle the pause menu's checkboxes call SetMusicToggle / SetSoundToggle by name.
	// Music off stops the level music and is saved; a sound does not play while sound is off; a
	// battle begun with sound off plays sounds once the menu turns it on.
	[Fact]
	public void BattleSettings_MusicOffStopsAndIsSaved_SoundFollowsToggle()
	{
		Engine.Reset();
		string dir = NewSaveFolder();
		DataManager data = BootManagers(dir);
		data.SoundToggle = false;
		data.MusicToggle = true;

		GameObject bgmPrefab = Engine.NewPrefab("LevelBGM");
		bgmPrefab.AddComponent<AudioSource>();
		GameObject audio = new GameObject("AudioManager");
		audio.AddComponent<AudioSource>();
		AudioManager manager = audio.AddComponent<AudioManager>();
		manager.LevelBGMPrefab = bgmPrefab.AddComponent<AudioLevelBGM>();
		manager.BackgroundMusic = Resources.Load<AudioClip>("Sound/LevelMusic");
		manager.TowerClicked_ = "TowerClicked";
		// The HUD's battle start needs the level's game manager and widgets, not built here; its
		// pause menu handlers are reached by name.
		GameObject hudObject = new GameObject("HUD");
		HUDUIController hud = hudObject.AddComponent<HUDUIController>();
		hud.enabled = false;
		hud.MusicToggle = new GameObject("MusicToggle").AddComponent<UICheckbox>();
		hud.SoundToggle = new GameObject("SoundToggle").AddComponent<UICheckbox>();
		hud.lblMusicToggle = new GameObject("lblMusic").AddComponent<UILabel>();
		hud.lblSoundToggle = new GameObject("lblSound").AddComponent<UILabel>();
		Engine.Step();
		AudioLevelBGM levelMusic = (AudioLevelBGM)Object.FindObjectOfType(typeof(AudioLevelBGM));
		Assert.True(levelMusic.GetComponent<AudioSource>().isPlaying);

		hud.MusicToggle.isChecked = false;
		hudObject.SendMessage("SetMusicToggle");
		Engine.Step();
		Assert.True(levelMusic == null);
		Assert.Null(Object.FindObjectOfType(typeof(AudioLevelBGM)));

		manager.AU_TowerClicked();
		Assert.Empty(Engine.SoundsPlayed);
		hud.SoundToggle.isChecked = true;
		hudObject.SendMessage("SetSoundToggle");
		manager.AU_TowerClicked();
		Assert.Single(Engine.SoundsPlayed);
		Assert.Empty(Engine.Exceptions);

		Engine.Reset();
		DataManager reloaded = BootManagers(dir);
		Assert.False(reloaded.MusicToggle);
		Assert.True(reloaded.SoundToggle);
	}
}

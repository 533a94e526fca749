using System;
using System.IO;
using UnityEngine;

// The start: does the Unity player's part for the game's first scene (Intro) and no more.
// It makes the objects that scene holds, with the inspector fields their start reads, then runs
// the engine stand-in's frame loop and prints each level the game asks for.
public static class Program
{
	public static int Main(string[] args)
	{
		string dataDir = args.Length > 0 ? args[0] : "./data";
		int frames = args.Length > 1 ? int.Parse(args[1]) : 300;

		Directory.CreateDirectory(dataDir);
		Engine.PersistentDataPath = Path.GetFullPath(dataDir);
		Engine.LevelRequested += level => Console.WriteLine("Level requested: " + level);

		// Unity wakes a scene's objects after their inspector fields are set: build them inactive.
		GameObject gameCenter = new GameObject("iOSGameCenterManager");
		gameCenter.SetActive(false);
		iOSGameCenterManager gameCenterMgmr = gameCenter.AddComponent<iOSGameCenterManager>();

		GameObject data = new GameObject("DataManager");
		data.SetActive(false);
		DataManager dataManager = data.AddComponent<DataManager>();
		dataManager.gameCenterMgmr = gameCenterMgmr;

		GameObject app = new GameObject("ApplicationManager");
		app.tag = "ApplicationManager";
		app.SetActive(false);
		app.AddComponent<ApplicationManager>().dataManager = dataManager;

		GameObject audio = new GameObject("AudioManager");
		audio.SetActive(false);
		audio.AddComponent<AudioSource>();
		audio.AddComponent<AudioManager>();

		GameObject intro = new GameObject("Intro");
		intro.SetActive(false);
		intro.AddComponent<AudioSource>();
		intro.AddComponent<AudioManagerIntro>();
		intro.AddComponent<Intro>();

		gameCenter.SetActive(true);
		data.SetActive(true);
		app.SetActive(true);
		audio.SetActive(true);
		intro.SetActive(true);

		int frame = 0;
		while (frame < frames && !Engine.QuitRequested)
		{
			Engine.Step();
			frame++;
		}
		Console.WriteLine("Frames run: " + frame + (Engine.QuitRequested ? " (quit)" : ""));
		return 0;
	}
}

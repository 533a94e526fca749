using System.IO;
using UnityEngine;
using Xunit;

public class EngineTests
{
	// The first scene's managers, built as the scene holds them: inspector fields set, then woken.
	static DataManager BootScene(string dir)
	{
		DataManager dataManager = TestScene.Boot(dir);
		new GameObject("Intro").AddComponent<Intro>();
		Engine.Run(3);
		return dataManager;
	}

	[Fact]
	public void BootBringsUpManagersAndSaveIsReadBack()
	{
		Engine.Reset();
		string dir = Path.Combine(Path.GetTempPath(), "engine-tests-" + System.Guid.NewGuid().ToString("N"));

		DataManager dataManager = BootScene(dir);
		ApplicationManager app = GameObject.FindWithTag("ApplicationManager").GetComponent<ApplicationManager>();
		Assert.Same(app, ApplicationManager.current);
		Assert.Same(dataManager, app.dataManager);
		Assert.Same(dataManager, DataManager.current);
		Assert.NotNull(dataManager.CurrentSlotData);

		// Leaving the intro unloads its scene; the managers were kept with DontDestroyOnLoad.
		((Intro)Object.FindObjectOfType(typeof(Intro))).Enter();
		Engine.Step();
		Assert.Equal("MainMenuUI", Application.loadedLevelName);
		Assert.Null(Object.FindObjectOfType(typeof(Intro)));
		Assert.True(dataManager);

		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT2;
		dataManager.SetTeams(ApplicationManager.HERO_TYPE.CO, 0, 5);
		dataManager.Save();

		// Back to the intro: its scene's managers wake again as duplicates and go, leaving the
		// kept ones and the chosen slot.
		BootScene(dir);
		Assert.Same(app, ApplicationManager.current);
		Assert.Equal(ApplicationManager.GAME_SLOTS.SLOT2, ApplicationManager.CurrentSlot);

		// A fresh start: the old managers are gone, the new ones read the save file.
		Engine.Reset();
		DataManager reloaded = BootScene(dir);
		Assert.NotSame(dataManager, reloaded);
		Assert.Same(reloaded, DataManager.current);
		ApplicationManager.CurrentSlot = ApplicationManager.GAME_SLOTS.SLOT2;
		Assert.Equal(5, reloaded.GetTeamData(ApplicationManager.HERO_TYPE.CO, 0));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PooledCloneReferencesItsOwnParts()
	{
		Engine.Reset();
		GameObject prefab = Engine.NewPrefab("Unit");
		GameObject part = new GameObject("Part");
		part.transform.parent = prefab.transform;
		FactoryUnitPartHolder holder = prefab.AddComponent<FactoryUnitPartHolder>();
		holder.bodyParts = new GameObject[] { part };

		GameObject unit = ObjectPoolManager.CreatePooled(prefab, new Vector3(2f, 3f, 0f), Quaternion.identity);
		FactoryUnitPartHolder cloneHolder = unit.GetComponent<FactoryUnitPartHolder>();
		Assert.Same(unit.transform.Find("Part").gameObject, cloneHolder.bodyParts[0]);
		Assert.Equal(new Vector3(2f, 3f, 0f), cloneHolder.bodyParts[0].transform.position);

		cloneHolder.AttachFlashing();
		Assert.Null(part.GetComponent<AddedBodyPartFlash>());
		Assert.NotNull(cloneHolder.bodyParts[0].GetComponent<AddedBodyPartFlash>());
	}
}

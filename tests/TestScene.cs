using Pathfinding;
using UnityEngine;

// Scene parts the tests build alike: the kept managers, child objects and widgets, the battle map
// and the parts a creep prefab carries.
static class TestScene
{
	// The first scene's kept managers as the scene holds them: inspector fields set, then woken
	// together. Their save files live in dir.
	public static DataManager Boot(string dir)
	{
		Engine.PersistentDataPath = dir;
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
		gameCenter.SetActive(true);
		data.SetActive(true);
		app.SetActive(true);
		return dataManager;
	}

	// The full game bought through the main menu's one-time offer: the store answers paid only
	// because this test sets the product it was asked for paid.
	public static void BuyFullGame()
	{
		GameObject menuObject = new GameObject("MainMenu");
		menuObject.SetActive(false);
		MainMenuUIController menu = menuObject.AddComponent<MainMenuUIController>();
		menu.OneTimeOfferScreen = new GameObject("OneTimeOfferScreen");
		menu.promotionStore = new GameObject("StoreGUIPromotion").AddComponent<StoreGUIPromotion>();
		menu.promotionStore.MessageBox = new GameObject("MessageBox");
		menu.promotionStore.lblMessage = new GameObject("lblMessage").AddComponent<UILabel>();
		menu.ConfirmPromotion();
		string fullGame = AppStore.Asked[AppStore.Asked.Count - 1];
		AppStore.SetPaid(fullGame, true);
		try
		{
			menu.ConfirmPromotion();
		}
		finally
		{
			AppStore.SetPaid(fullGame, false);
		}
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	public static T Widget<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	// The main menu as the scene holds it, switched off: per slot a "new", a "saved" (with the
	// slot's nitrus label and play-button sprite) and a "delete" option, the confirm bar among the
	// slots, the parts it scales and places, and the chapter list.
	public static MainMenuUIController MainMenu()
	{
		GameObject root = new GameObject("MainMenu");
		root.SetActive(false);
		MainMenuUIController menu = root.AddComponent<MainMenuUIController>();
		menu.SlotsGrp = Child(root, "Slots");
		menu.SlotNitrusCount = new UILabel[3];
		menu.StartCampaignBacks = new UISprite[3];
		GameObject[][] options = new GameObject[3][];
		for (int s = 0; s < 3; s++)
		{
			GameObject slot = Child(menu.SlotsGrp, "Slot" + s);
			options[s] = new GameObject[] { Child(slot, "New"), Child(slot, "Saved"), Child(slot, "Delete") };
			menu.SlotNitrusCount[s] = Widget<UILabel>(options[s][1], "lblNitrus");
			menu.StartCampaignBacks[s] = Widget<UISprite>(options[s][1], "Back");
		}
		menu.Slot1_options = options[0];
		menu.Slot2_options = options[1];
		menu.Slot3_options = options[2];
		menu.lblDate = Widget<UILabel>(root, "lblDate");
		menu.ConfirmLabel = Widget<UILabel>(root, "ConfirmLabel");
		menu.ConfirmButton = Child(menu.SlotsGrp, "Confirm");
		menu.ConfirmButtonDisabled = Child(menu.SlotsGrp, "ConfirmDisabled");
		menu.scaleMenu = Child(root, "Scale").transform;
		menu.postitionLogo = Child(root, "Logo").transform;
		menu.chaptersGrp = Child(root, "Chapters");
		return menu;
	}

	// A battle map of 10 x 10 one-unit cells centred on the origin, all walkable.
	public static GridGraph Map()
	{
		GameObject astar = new GameObject("A*");
		astar.SetActive(false);
		GridGraph grid = astar.AddComponent<AstarPath>().astarData.gridGraph;
		grid.width = 10;
		grid.depth = 10;
		grid.nodeSize = 1;
		grid.center = Vector3.zero;
		astar.SetActive(true);
		return grid;
	}

	// The level's creep data, with no creeps of the level's own.
	public static void CreepData()
	{
		GameObject data = new GameObject("CreepDataHolder");
		data.SetActive(false);
		data.AddComponent<CreepDataHolder>().creepsIDsForLevel = new int[0];
		data.SetActive(true);
	}

	// A creep prefab of the given kind, with the creep data's stats of prefabID and the parts its
	// scripts look for: item holder, body (animator, sprite), centre and health bar.
	public static T CreepPrefab<T>(string name, int prefabID) where T : CreepAI2DMoving
	{
		GameObject prefab = Engine.NewPrefab(name);
		prefab.AddComponent<BoxCollider2D>();
		prefab.AddComponent<Seeker>();
		T creep = prefab.AddComponent<T>();
		creep.creepPrefabID = prefabID;
		GameObject holder = Child(prefab, "ItemHolder");
		creep.itemHolder = holder.transform;
		GameObject body = Child(holder, "Body");
		creep.anim = body.AddComponent<Animator>();
		creep.creepSprite = body.AddComponent<SpriteRenderer>();
		creep.center = Child(holder, "Center").transform;
		HealthBarOn(prefab);
		return creep;
	}

	// A unit's health bar, on a child of its own, with the sprite it scales.
	public static void HealthBarOn(GameObject prefab)
	{
		HealthBar bar = Child(prefab, "HealthBar").AddComponent<HealthBar>();
		bar.healthSprite = Child(bar.gameObject, "Bar");
		bar.healthSprite.AddComponent<SpriteRenderer>();
	}

	// The creep's sight, on a child of its own; its circle is returned to be sized.
	public static CircleCollider2D Sight(CreepAI2DBase creep)
	{
		GameObject sight = Child(creep.gameObject, "Sight");
		CircleCollider2D circle = sight.AddComponent<CircleCollider2D>();
		sight.AddComponent<CreepSight>().parentCreep = creep;
		return circle;
	}

	// As CreepMaker releases a creep: a pooled copy of the prefab, told its target and exit.
	public static T Spawn<T>(T prefab, Vector3 at, Vector3 target) where T : CreepAI2DBase
	{
		T creep = ((GameObject)ObjectPoolManager.CreatePooled(prefab.gameObject, at, Quaternion.identity)).GetComponent<T>();
		creep.DoInitWithPosition(target, target, "0-1", "0");
		return creep;
	}
}

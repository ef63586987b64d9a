// The two scenes, built in code as the engine would load them: objects inactive, fields set, then activated.
using System.Collections.Generic;
using ObleRex.Shooter.Managers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Both scenes build this many tank models, numbered 0 to 16; the locked menu cards point at 15
	/// and 16.
	/// </summary>
	const int modelCount = 17;
	/// <summary>
	/// Parentless objects made since the last Activate, waiting inactive until the scene is
	/// switched on.
	/// </summary>
	static List<GameObject> roots = new List<GameObject>();

	public static void Game(bool joystick)
	{
		MainCamera();
		GameObject core = Make("Core", null);
		Game game = core.AddComponent<Game>();
		// A 30 by 20 field centred at the origin spawns within x -15 to 15 and y -10 to 10, the
		// inner edges of the borders below.
		core.AddComponent<Field>().size = new Vector2(30, 20);
		core.AddComponent<ManagerAchivment>();

		// Canvas children are UI objects placed in screen pixels, where 480, 270 is the middle of
		// the 960 by 540 screen the camera reports.
		Transform canvas = Make("Canvas", null, 0, 0, true).transform;
		canvas.gameObject.AddComponent<Chat>().text = Label("Chat", canvas, 480, 520);
		GameMenu gameMenu = canvas.gameObject.AddComponent<GameMenu>();
		gameMenu.panelEnd = Make("PanelEnd", canvas, 480, 270, true);
		Label("GameOver", gameMenu.panelEnd.transform, 480, 300).text = "Game over";
		Click("Continue", gameMenu.panelEnd.transform, gameMenu.Continue_OnClick);
		gameMenu.panelEnd.SetActive(false);
		EventTrigger panelTouch = Make("PanelTouch", canvas, 480, 270, true).AddComponent<EventTrigger>();
		// Host reaches these three entries by index (touch 0, release 1, drag 2); none gets a
		// listener here.
		for (int i = 0; i < 3; i++)
		{
			panelTouch.triggers.Add(new EventTrigger.Entry());
		}
		Joystick stick = Make("Joystick", canvas, 120, 120, true).AddComponent<Joystick>();

		// Prefabs is the one root Activate leaves inactive, so the templates under it stay
		// switched off.
		Transform prefabs = Make("Prefabs", null).transform;
		PoolGameObjects poolExplosion = Make("PoolExplosion", null).AddComponent<PoolGameObjects>();
		poolExplosion.goPrefab = Make("Explosion", prefabs);
		PoolGameObjects poolTrack = Make("PoolTrack", null).AddComponent<PoolGameObjects>();
		poolTrack.goPrefab = Make("Track", prefabs);
		SliderHealthPlayer panel = Make("InformationPanel", prefabs, 0, 0, true).AddComponent<SliderHealthPlayer>();
		panel.delta = new Vector3(0, 30);
		Label("Name", panel.transform, 0, 0);
		Transform chines = Make("Chines", null).transform;

		// Builds one tank: a collider and a Player wired to the shared pools, canvas, panel
		// template and segment root, with lastChine at the tank itself and an inactive segment
		// template 0.8 below, Chine's default gap.
		Player Tank(string name, Transform parent, string tag)
		{
			GameObject go = Make(name, parent);
			go.tag = tag;
			go.AddComponent<Collider2D>();
			Player player = go.AddComponent<Player>();
			player.poolExplosion = poolExplosion;
			player.poolTrack = poolTrack;
			player.paretnUIForSlider = canvas;
			player.gPrefab_InformationPanel = panel.gameObject;
			player.parentChines = chines;
			player.lastChine = go.transform;
			player.prefab_Chine = Make("Chine", go.transform, 0, -0.8f).AddComponent<Chine>();
			player.prefab_Chine.gameObject.SetActive(false);
			return player;
		}

		game.prefabBot = Tank("Bot", prefabs, "Bot");
		game.prefabBot.gameObject.AddComponent<Tactic_FindTarget>();
		game.prefabResource = Make("Resource", prefabs);
		game.prefabResource.AddComponent<Collider2D>().size = new Vector2(0.6f, 0.6f);
		ResourceBase resource = game.prefabResource.AddComponent<ResourceBase>();
		resource.poolExplosion = poolExplosion;
		resource.poolTrack = poolTrack;
		resource.experiencePoints = 1;

		game.managerMainPlayer = Make("ManagerMainPlayer", null).AddComponent<ManagerMainPlayer>();
		game.managerMainPlayer.eventTrigger = panelTouch;
		// Every model shares the one joystick and is left inactive; the joystick flag picks
		// two-stick input, and Game.SpawnPlayer later switches on the model it chooses.
		for (int i = 0; i < modelCount; i++)
		{
			Player model = Tank("Model " + i, game.managerMainPlayer.transform, "Player");
			WormUserInputController input = model.gameObject.AddComponent<WormUserInputController>();
			input.joystick = stick;
			input.isTwoJoystick = joystick;
			input.lookAtDelta = -90;
			input.speedAngle = 180;
			model.gameObject.AddComponent<Motor>().speed = new Vector3(0, 2);
			model.gameObject.AddComponent<MetersCount>();
			model.gameObject.SetActive(false);
		}
		game.player = game.managerMainPlayer.GetModel(0).GetComponent<Player>();

		// Each border is a bar 2 thick just outside the field: the left one at x -16 spans -17 to
		// -15, the top one at y 11 spans 10 to 12.
		Border("BorderTop", 0, 11, 34, 2);
		Border("BorderBottom", 0, -11, 34, 2);
		Border("BorderLeft", -16, 0, 2, 24);
		Border("BorderRight", 16, 0, 2, 24);
		Activate();
	}

	public static void Menu()
	{
		MainCamera();
		Transform canvas = Make("Canvas", null, 0, 0, true).transform;
		MainMenu mainMenu = canvas.gameObject.AddComponent<MainMenu>();
		ManagerMainPlayer manager = Make("ManagerMainPlayer", canvas, 480, 380, true).AddComponent<ManagerMainPlayer>();
		for (int i = 0; i < modelCount; i++)
		{
			GameObject model = Make("Model " + i, manager.transform, 480, 380, true);
			model.AddComponent<Image>().sprite = new Sprite { name = "Tank " + i };
			model.SetActive(false);
		}

		mainMenu.panelShop = Make("PanelShop", canvas, 480, 270, true);
		Shop shop = mainMenu.panelShop.AddComponent<Shop>();
		mainMenu.panelShop.AddComponent<MenuShop>();
		foreach (string id in new[] { "Tank1", "Tank2", "Level up", "ADS" })
		{
			// "ADS" costs 100 and every other item 0.99; the button name drops spaces, so "Level
			// up" gives "BuyLevelup".
			shop.items.Add(new ShopItem { id = id, cost = id == "ADS" ? 100 : 0.99f });
			// The foreach variable is fresh in each pass, so each lambda buys its own item.
			Click("Buy" + id.Replace(" ", ""), mainMenu.panelShop.transform, () => shop.Buy(id));
		}
		mainMenu.panelShop.SetActive(false);

		SharingUI sharing = Make("Sharing", canvas, 480, 270, true).AddComponent<SharingUI>();
		sharing.panel = Make("PanelSharing", sharing.transform, 480, 270, true);
		sharing.textMessage = Label("SharingText", sharing.panel.transform, 480, 270);
		sharing.image = sharing.panel.AddComponent<Image>();
		sharing.panel.SetActive(false);

		Transform cards = Make("Tanks", canvas, 480, 150, true).transform;
		RectTransform select = (RectTransform)Make("Select", canvas, 0, 0, true).transform;
		select.gameObject.SetActive(false);
		// Each card gets its own click, a level label 30 pixels lower and level-up and share
		// buttons; a locked card also gets its name as inAppID, matching the shop ids "Tank1" and
		// "Tank2", and a button that opens the shop.
		UITank Card(string name, float x, bool isLocked, int indexBuyTank)
		{
			UITank card = Make(name, cards, x, 150, true).AddComponent<UITank>();
			card.gameObject.AddComponent<Button>().onClick.AddListener(card.OnClick_Panel);
			card.textLevl = Label(name + "Level", card.transform, x, 120);
			card.rectransformSelect = select;
			card.mainMenu = mainMenu;
			card.managerMainPlayer = manager;
			card.isLockItem = isLocked;
			card.indexBuyTank = indexBuyTank;
			card.btnLvlUp = Click(name + "LevelUp", card.transform, card.OnClick_LevelUp);
			Click(name + "Share", card.transform, card.OnClick_Sharing);
			if (isLocked)
			{
				card.inAppID = name;
				card.btnShop = Click(name + "Shop", card.transform, mainMenu.ShopButton_OnClick).gameObject;
				card.openItem = Make(name + "Open", card.transform, x, 150, true);
			}
			return card;
		}
		// Cards sit at x 240, 480 and 720; only the first is unlocked, main and selected.
		UITank mainCard = Card("TankMain", 240, false, 0);
		mainCard.isMainPlayer = true;
		mainCard.isSelected = true;
		Card("Tank1", 480, true, 15);
		Card("Tank2", 720, true, 16);

		Make("Spinner", canvas, 900, 40, true).AddComponent<UIRotateSprite>().speed = new Vector3(0, 0, -180);
		Activate();
	}

	static void MainCamera()
	{
		// An orthographic size of 12 shows y from -12 to 12, just reaching the borders' outer
		// edges; on the 960 by 540 screen that is 22.5 pixels per unit.
		GameObject go = Make("Main Camera", null, 0, 0);
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, -10);
		go.AddComponent<Camera>().orthographicSize = 12;
		go.AddComponent<AdsManager>();
	}

	static void Border(string name, float x, float y, float width, float height)
	{
		GameObject go = Make(name, null, x, y);
		Collider2D collider = go.AddComponent<Collider2D>();
		collider.isTrigger = true;
		collider.size = new Vector2(width, height);
		go.AddComponent<Bording>();
	}

	static void Activate()
	{
		// Every waiting root except Prefabs is switched on, and the list is emptied so the next
		// scene starts fresh.
		foreach (GameObject root in roots)
		{
			root.SetActive(root.name != "Prefabs");
		}
		roots.Clear();
	}

	/// <summary>
	/// A root object is made inactive until the scene is activated. UI objects have a RectTransform
	/// and are placed in screen pixels.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x = 0, float y = 0, bool ui = false)
	{
		GameObject go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		// Only roots are deactivated; a child stays active itself and is hidden only through its
		// root until Activate.
		if (parent == null)
		{
			go.SetActive(false);
			roots.Add(go);
		}
		go.transform.SetParent(parent);
		// The position is set after parenting and in world terms, so x and y hold whatever the
		// parent is; for UI they are screen pixels.
		go.transform.position = new Vector3(x, y);
		return go;
	}

	static Text Label(string name, Transform parent, float x, float y)
	{
		return Make(name, parent, x, y, true).AddComponent<Text>();
	}

	static Button Click(string name, Transform parent, UnityAction onClick)
	{
		// A button is placed on its parent's position, so a panel's buttons all share one point.
		Button button = Make(name, parent, parent.position.x, parent.position.y, true).AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}
}

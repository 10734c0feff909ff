// The "menu" and "game" scenes, built as their scene files would hold them: the objects, their
// components and the values that the Inspector sets. Sprites are names only.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static void Build (string scene)
	{
		// Any scene name other than "menu" builds the game scene.
		if (scene == "menu")
			Menu ();
		else
			Game ();
	}

	/// <summary>
	/// The parent is set before localPosition, so position is relative to the parent: a Target at
	/// (0, 0, 10) under a stand at (20, 0, 40) sits at (20, 0, 50) in the world. An inactive parent
	/// hides its children too.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, Vector3 position = default, bool active = true)
	{
		var g = new GameObject (name);
		g.transform.SetParent (parent?.transform);
		g.transform.localPosition = position;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// An inactive object at the scene root, for screens, gates, tutorials and the door button that
	/// start hidden.
	/// </summary>
	static GameObject Off (string name) => Make (name, null, default, false);

	static Sprite[] Sprites (params string[] names) => names.Select (n => new Sprite { name = n }).ToArray ();

	static void Menu ()
	{
		var menu = Make ("MenuManager").AddComponent<MenuManager> ();
		menu.MainMenu = Make ("MainMenu").AddComponent<RectTransform> ();
		menu.LevelMenu = Make ("LevelMenu").AddComponent<RectTransform> ();
		menu.blocked = new Sprite { name = "blocked" };
		menu.star = Sprites ("star0", "star1", "star2", "star3", "lock");
		menu.lvlButton = new GameObject[8];
		// Buttons Level1 to Level8 under LevelMenu, each with its own Image, a child Image for its
		// stars and a child Text with its number; LevelMax below matches this count.
		for (int i = 0; i < 8; i++) {
			var button = menu.lvlButton[i] = Make ("Level" + (i + 1), menu.LevelMenu.gameObject);
			button.AddComponent<Image> ().sprite = new Sprite { name = "button" };
			Make ("Image", button).AddComponent<Image> ();
			Make ("Text", button).AddComponent<Text> ().text = (i + 1).ToString ();
		}
		menu.textLoading = Make ("Loading");
		menu.textLoading.AddComponent<Text> ().enabled = false;
		menu.playerInfo.LevelMax = 8;
	}

	static void Game ()
	{
		var manager = Make ("GameManager");
		var gm = manager.AddComponent<GameManager> ();
		gm.screenGame = Make ("screenGame");
		gm.screenPause = Off ("screenPause");
		gm.screenWin = Off ("screenWin");
		// The win screen's child Image shows the stars earned.
		Make ("Image", gm.screenWin).AddComponent<Image> ();
		gm.screenLose = Off ("screenLose");
		gm.star = Sprites ("star0", "star1", "star2", "star3");
		gm.gameURL = "https://example.com/airport";

		var airport = manager.AddComponent<AirportManager> ();
		airport.GM = gm;
		// The same three gate objects are given to AirportManager and to every car's Strelka.
		var gates = new[] { airport.Gate1 = Off ("Gate1"), airport.Gate2 = Off ("Gate2"), airport.Gate3 = Off ("Gate3") };
		airport.Tut1 = Off ("Tut1");
		airport.Tut2 = Off ("Tut2");
		airport.Tut3 = Off ("Tut3");
		airport.CarsBTN1 = new GameObject[3];
		var stands = new GameObject[13];
		// Thirteen inactive stands 20 apart along x at z 40, so Stand5 is at (80, 0, 40); each
		// holds a car with its parking target 10 further along z.
		for (int i = 0; i < 13; i++) {
			var n = (i + 1).ToString ();
			stands[i] = Make ("Stand" + n, null, new Vector3 (20 * i, 0, 40), false);
			var car = Make ("Car" + n, stands[i]);
			car.AddComponent<Rigidbody> ();
			car.AddComponent<RCCCarControllerV2> ();
			var strelka = car.AddComponent<Strelka> ();
			strelka.Target = Make ("Target" + n, stands[i], new Vector3 (0, 0, 10));
			strelka.Target.AddComponent<Collider> ();
			strelka.StrelkaG = Make ("Arrow" + n, car);
			strelka.RCam = Make ("RCam" + n, car);
			strelka.HeadCam = Make ("HeadCam" + n, car, default, false);
			strelka.Gates = gates;
			strelka.Canvas = Make ("Canvas" + n);
			strelka.ThisBTN = Make ("CarBTN" + n);
			if (i < 3)
				airport.CarsBTN1[i] = strelka.ThisBTN;
		}
		// Ranges exclude their end: stands 1 to 3, 4 to 8 and 9 to 13 form the three groups.
		airport.Aircraftpoints1 = stands[0..3];
		airport.Aircraftpoints2 = stands[3..8];
		airport.Aircraftpoints3 = stands[8..13];

		var aircraft = Make ("Aircraft", null, new Vector3 (0, 0, 100));
		aircraft.AddComponent<Collider> ();
		aircraft.AddComponent<CrashSkript> ().GM = gm;

		var bus = Make ("AirportBus");
		bus.tag = "Player";
		bus.AddComponent<Rigidbody> ();
		bus.AddComponent<Collider> ();
		var busMan = bus.AddComponent<AirportBusMan> ();
		busMan.GM = gm;
		busMan.Stop = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Four stops tagged Stop at x = -60, -20, 20 and 60, all at z -30.
			busMan.Stop[i] = Make ("Stop" + (i + 1), null, new Vector3 (40 * i - 60, 0, -30));
			busMan.Stop[i].tag = "Stop";
			busMan.Stop[i].AddComponent<Collider> ();
		}
		busMan.DoorBTN = Off ("DoorBTN");
		// Prefab takes the object and its children out of the engine's list, so they get no Awake
		// or Update and no name lookup finds them until Instantiate copies them.
		var doll = Engine.Prefab (Make ("Ragdoll"));
		var people = Make ("People");
		for (int i = 0; i < 4; i++) {
			// Passengers stand in a 2 by 2 grid inside People: i = 3 gives (1, 0, 1).
			var passenger = Make ("Passenger" + (i + 1), people, new Vector3 (i % 2, 0, i / 2));
			passenger.AddComponent<Animator> ();
			passenger.AddComponent<Rigidbody> ();
			passenger.AddComponent<Collider> ();
			passenger.AddComponent<peoples> ().doll = doll;
		}
		busMan.people = Engine.Prefab (people);
		busMan.peoplesStay = Engine.Prefab (Make ("PeopleStay"));
		busMan.peoplesStay.AddComponent<Animation> ();
		busMan.peoplesStay.AddComponent<PeopleStay> ();
		busMan.StrelkaG = Make ("BusArrow", bus);
		Make ("ppoint", bus, new Vector3 (2, 0, 0));
		busMan.pppoint = Make ("pppoint", bus, new Vector3 (-2, 0, 0));
		busMan.TimerText = Make ("TimerText").AddComponent<Text> ();
	}
}

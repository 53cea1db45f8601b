/*
 * Builds every scene in code. Register fills Engine.scenes with one builder per index, and Frame
 * calls that builder after it has cleared the previous scene's objects. Index 0 is the main menu,
 * indexes 1 to 7 all share the Level layout, and index 8 holds only the ad test object and its
 * text. Make, Panel, Clips, Zone and Round create objects and attach components. Each new
 * GameObject adds itself to Engine.objects. The builders then wire the components' public fields
 * to one another, as a scene file would.
 */
using UnityEngine;
using UnityEngine.UI;
using TorlaRa;

/// <summary>
/// Builds each scene's objects in code and wires their fields, as Unity's scene files would.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Engine.scenes [0] = MainMenu;
		// Levels 1 to 7 get the same layout; any index above 8 has no builder.
		for (int i = 1; i <= 7; i++)
			Engine.scenes [i] = Level;
		Engine.scenes [8] = () => Make ("AdTest").AddComponent<PelderixAdExampleScript> ().showText = Make ("PlaceText").AddComponent<Text> ();
	}

	/// <summary>
	/// The position is set before the parent, and the parent setter keeps the world position, so x,
	/// y and z are world coordinates. For example, Arrow made at (0,203,0) under Dog at (0,200,0)
	/// ends with the local offset (0,3,0). No components exist yet, so SetActive(false) calls no
	/// OnDisable.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, float z = 0, Transform parent = null, bool active = true)
	{
		var o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, z);
		o.transform.parent = parent;
		o.SetActive (active);
		return o;
	}

	static GameObject Panel (string name, Transform parent = null)
	{
		// The EasyTween stub's open flag starts false to match this inactive start, so the first
		// OpenCloseObjectAnimation shows the panel.
		var panel = Make (name, parent: parent, active: false);
		panel.AddComponent<EasyTween> ();
		return panel;
	}

	static Animation Clips (GameObject o, params string[] names)
	{
		var animation = o.AddComponent<Animation> ();
		// Every clip is 2 seconds long; Animation.Play(name) throws for a name not added here.
		foreach (var name in names)
			animation.AddClip (new AnimationClip { length = 2 }, name);
		return animation;
	}

	/// <summary>
	/// The tag is set on the GameObject. Overlap uses half the summed extents: against the dog's
	/// CharacterController extent (1,2,1), a size 2 zone touches when the centres are less than 1.5
	/// apart in x and z and less than 2 apart in y.
	/// </summary>
	static BoxCollider Zone (string name, float x, float y, float z, string tag, float size = 2)
	{
		var box = Make (name, x, y, z).AddComponent<BoxCollider> ();
		box.tag = tag;
		box.isTrigger = true;
		box.size = new Vector3 (size, size, size);
		return box;
	}

	/// <summary>
	/// For the Car at z 0 the points are (100,200,40), (140,200,40) and (140,200,0).
	/// </summary>
	static GameObject[] Round (string name, float z) => new[] {
		Zone (name + "W1", 100, 200, z + 40, "Waypoint").gameObject,
		Zone (name + "W2", 140, 200, z + 40, "Waypoint").gameObject,
		Zone (name + "W3", 140, 200, z, "Waypoint").gameObject
	};

	static void MainMenu ()
	{
		var menu = Make ("MainMenu").AddComponent<MainMenuController> ();
		menu.gameObject.AddComponent<AudioSource> ();
		// The reference back to the menu is what lets SelectLevel reach
		// MainMenuController.LoadLevel.
		menu.gameObject.AddComponent<Swipe1> ().mainMenu = menu;
		var panel = Make ("MMPanel");
		var opener = panel.AddComponent<ActivateOnEnable> ();
		opener.delaySec = 0.5f;
		opener.EasyTweenStart = panel.AddComponent<EasyTween> ();
		menu.MMPanel = new[] { panel };
		menu.LSPanel = new[] { Panel ("LSPanel") };
		menu.loading = Make ("Loading", active: false);
		menu.levelsButt = new GameObject[0];
		var store = Make ("InAppPurchases").AddComponent<AndroidInAppPurchases> ();
		store.SKUs = new[] { "remove_ads" };
		store.googlePublicKey = "";
		var plane = Make ("C17").AddComponent<C17Controller> ();
		plane.DemoStart = true;
		plane.LocalAnimator = plane.gameObject.AddComponent<Animator> ();
		plane.RampDoors = Clips (plane.gameObject, "RampDoorsOpen");
	}

	static void Level ()
	{
		Make ("CONTROL-FREAK").AddComponent<TouchController> ();
		Make ("ButtonClickSound").AddComponent<AudioSource> ();
		Make ("UnityAds").AddComponent<UnityAds> ();
		var manager = Make ("GameManager").AddComponent<GameManager> ();
		// At timeScale 1, deltaTime is 1/60, so 120 seconds is 7200 frames of Update before
		// LevelFailed starts; the UI shows the result 3 seconds later.
		manager.allowTimer = true;
		manager.levelTime = 120;

		var ui = Make ("UI").AddComponent<UIController> ();
		// The UI object's transform stands in for the canvas: a child counts as active only while
		// every parent is active.
		var canvas = ui.transform;
		manager.uiController = ui;
		ui.gameManager = manager;
		ui.UI_LevelObjective = Make ("LevelObjective", parent: canvas);
		ui.UI_PauseButton = Make ("PauseButton", parent: canvas);
		ui.UI_InGame = Make ("InGame", parent: canvas);
		ui.UI_PausePanel = Panel ("PausePanel", canvas);
		ui.UI_LevelCompletePanel = Panel ("LevelCompletePanel", canvas);
		ui.UI_LevelFailedPanel = Panel ("LevelFailedPanel", canvas);
		// This hidden button is shared by DefuseScript and GetToBomb below.
		var defuseButton = Make ("DefuseButton", parent: canvas, active: false);
		ui.defuseSplash = Make ("DefuseSplash", parent: canvas, active: false);
		var defuse = ui.defuseSplash.AddComponent<DefuseScript> ();
		defuse._image = ui.defuseSplash.AddComponent<Image> ();
		// The fill starts at 0, not at the Image default of 1.
		defuse._image.fillAmount = 0;
		defuse.defuseButton = defuseButton;
		defuse.uiController = ui;

		// The dog, the zones and the vehicles all sit at y 200, so they overlap in y.
		var dog = Make ("Dog", 0, 200, 0).AddComponent<DogScript> ();
		dog.gameObject.AddComponent<AudioSource> ();
		dog.gameObject.AddComponent<CharacterController> ();
		Clips (dog.gameObject, "Jump High2", "start & End Eating", "Attack Jump2");
		ui.Dog = dog.gameObject;
		dog.gameManager = manager;
		dog.UI_inGame = ui.UI_InGame;
		var inGame = ui.UI_InGame.transform;
		dog.sniffButton = Make ("SniffButton", parent: inGame);
		dog.attackButton = Make ("AttackButton", parent: inGame, active: false);
		dog.distanceSlider = Make ("DistanceSlider", parent: inGame).AddComponent<Slider> ();
		dog.poppup = Make ("Poppup", parent: canvas, active: false);
		dog.poppupText = Make ("PoppupText", parent: dog.poppup.transform).AddComponent<Text> ();

		// With size 6 against the dog's extent, the thief's trigger touches the dog when the
		// centres are less than 3.5 apart in x and z.
		var thief = Zone ("Thief", 30, 200, 0, "TargetItem", 6);
		thief.gameObject.AddComponent<Rigidbody> ();
		thief.gameObject.AddComponent<AudioSource> ();
		Clips (thief.gameObject, "run", "fall");
		Make ("Bag", 30, 200, 0, thief.transform);
		var run = thief.gameObject.AddComponent<EnemyRun> ();
		// While disabled, the component gets Awake but no OnEnable, Start or Update until
		// something enables it.
		run.enabled = false;
		run.waypoints = new[] {
			Zone ("W1", 30, 200, 40, "Waypoint").transform,
			Zone ("W2", 60, 200, 40, "LastWaypoint").transform,
			Zone ("W3", 60, 200, 80, "EscapePoint").transform
		};
		run.cam = Make ("CaughtCam", active: false);
		run.dog = dog.transform;
		dog.Enemy = thief.transform;
		ui.Enemy = thief.gameObject;
		// No field refers to these two zones; scripts meet them only through trigger messages and
		// their tags.
		Zone ("ThiefZone", 30, 200, -30, "ThiefZone", 4);
		Zone ("EnemySight", -30, 200, 0, "EnemySight", 4);

		dog.arrow = Make ("Arrow", 0, 203, 0, dog.transform, false);
		dog.arrow.AddComponent<LookAt> ();
		dog.bomb = Zone ("Bomb", 0, 200, -60, "Bomb").transform;
		dog.bombCam = Make ("BombCam", active: false);
		// Because the policeman is a child of the dog, its world position is the dog's position
		// plus (0,0,-5), so it moves with the dog.
		var police = Make ("Policeman", 0, 200, -5, dog.transform, false).AddComponent<GetToBomb> ();
		police.gameObject.AddComponent<Animator> ();
		Clips (police.gameObject, "plant");
		police.UI_inGame = ui.UI_InGame;
		police.UI_defuseButton = defuseButton;
		police.bomb = dog.bomb;
		police.distance = 2;
		dog.policeman = police.gameObject;

		var partner = Make ("Partner", -40, 200, 20).AddComponent<FollowDog> ();
		partner.gameObject.AddComponent<Animator> ();
		partner.dog = dog.transform;
		var follow = Make ("MainCamera", 0, 210, -10).AddComponent<SU_CameraFollow> ();
		// While disabled, the camera is not moved to its target.
		follow.enabled = false;
		follow.target = dog.transform;
		follow.gameObject.AddComponent<SetCamScript> ();

		var car = Make ("Car", 100, 200, 0).AddComponent<RunCircles> ();
		// This default box is size 1 and is not a trigger, so it gets collision messages with
		// other solid colliders and trigger messages with the waypoint zones.
		car.gameObject.AddComponent<BoxCollider> ();
		car.speedFactor = 10;
		car.waypoint = Round ("Car", 0);
		var bus = Make ("Bus", 100, 200, -100).AddComponent<RunCircles2> ();
		bus.gameObject.AddComponent<BoxCollider> ();
		// The body's velocity stays zero unless a script sets it, and Frame moves a body only by
		// its velocity.
		bus.gameObject.AddComponent<Rigidbody> ();
		bus.speedFactor = 10;
		bus.waypoint = Round ("Bus", -100);
	}
}

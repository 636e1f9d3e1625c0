// The game's scenes, built in code as the scene files would hold them: named and tagged objects with
// the scripts and the inspector values the scripts find and use. No art.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The order matters: in Vehicle, index i gives the left side for even i and the front for i
	/// below 2.
	/// </summary>
	static readonly string[] wheelNames = { "FrontLeft", "FrontRight", "BackLeft", "BackRight" };

	// In build order.
	public static void Register()
	{
		// Engine keeps scenes in this order, so LoadLevel(int) and Application.loadedLevel use the
		// indices 0 to 4 as registered here.
		Engine.AddScene("SplashScreen", Splash);
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("Level1_Main", BusLevel);
		// The lambdas run at each load, so every load builds a fresh truck level.
		Engine.AddScene("Level2_Main", () => TruckLevel(false));
		Engine.AddScene("Level3_Main", () => TruckLevel(true));
	}

	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
	{
		// Objects made while a scene builds join the engine's list at once, but Awake waits until
		// the builder returns.
		GameObject o = new GameObject(name) { tag = tag };
		if (parent != null)
			o.transform.parent = parent.transform;
		return o;
	}

	static GameObject At(GameObject o, float x, float y, float z)
	{
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	// A box of the given size whose bottom lies bottom above the object's origin.
	static GameObject Box(GameObject o, float sx, float sy, float sz, float bottom = 0, bool trigger = false)
	{
		BoxCollider box = o.AddComponent<BoxCollider>();
		box.size = new Vector3(sx, sy, sz);
		// The centre sits half the height above bottom. Ground, Box(1000, 1, 1000, -1), gets
		// centre y -1 + 0.5 = -0.5, so its top is at y 0. The car box, height 2 with bottom 0.6,
		// spans y 0.6 to 2.6.
		box.center = new Vector3(0, bottom + sy / 2, 0);
		box.isTrigger = trigger;
		return o;
	}

	static Text Label(string name, GameObject parent = null)
	{
		return Obj(name, parent).AddComponent<Text>();
	}

	static void Splash()
	{
		Fading fading = Obj("_GameManager").AddComponent<Fading>();
		fading.fadeImage = Obj("FadeOverlay").AddComponent<Image>();
		// The overlay starts fully clear (alpha 0); BeginFade(1) then darkens it.
		fading.fadeImage.color = new Color(0, 0, 0, 0);
		// mainMenuLevel names the scene registered as "MainMenu".
		Obj("SplashScreen").AddComponent<SplashScreen>().mainMenuLevel = "MainMenu";
	}

	static void MainMenu()
	{
		GameObject menu = Obj("Menu");
		menu.AddComponent<SetTimeScaleTo1>();
		menu.AddComponent<MainMenuState>();
		menu.AddComponent<MainUtility>();
		menu.AddComponent<ShareButtons>();
		menu.AddComponent<PlayerPrefsReset>();
		menu.AddComponent<AddFreeXP>();
		menu.AddComponent<TitleBarController>();
		menu.AddComponent<ControlsMainMenu>();
		menu.AddComponent<MusicPlay>();
		// The volume and vibration scripts are kept in locals so the settings slider and toggles
		// below can be wired to them.
		MusicVolumeSlider volume = menu.AddComponent<MusicVolumeSlider>();
		VibrationOnOff vibration = menu.AddComponent<VibrationOnOff>();
		menu.AddComponent<QuitHomeScreen>().quitScreen = Obj("QuitScreen");
		LoadingScreen loading = menu.AddComponent<LoadingScreen>();
		loading.levelsPanel = Obj("LevelsPanel");
		loading.loadingScreen = Obj("LoadingScreen");
		// LoadRestartLevel and LoadingScreen get the same LoadingScreen object.
		menu.AddComponent<LoadRestartLevel>().LoadingScreen = loading.loadingScreen;
		GiftButton gift = menu.AddComponent<GiftButton>();

		// AddComponent returns the Renderer, and .gameObject leads back to Background, so ScrollUV
		// lands on the same object.
		Obj("Background").AddComponent<Renderer>().gameObject.AddComponent<ScrollUV>();
		Obj("ScreenGrid").AddComponent<Triangles>();
		Obj("Music").AddComponent<AudioSource>();
		Obj("TopBar");
		Label("TitleText");
		Label("TotalXPGUIText");

		GameObject settings = Obj("SettingsPanel");
		for (int i = 0; i < 3; i++)
			Obj("Controls" + i, settings).AddComponent<Image>();
		Slider slider = Obj("VolumeControlSlider", settings).AddComponent<Slider>();
		// The slider starts at 1, and its changes go to the MusicVolumeSlider's VolumeControl.
		slider.value = 1;
		slider.onValueChanged.AddListener(volume.VolumeControl);
		vibration.vibrationToggleOn = Obj("VibrationOn", settings).AddComponent<Toggle>();
		vibration.vibrationToggleOff = Obj("VibrationOff", settings).AddComponent<Toggle>();

		// The chained assignment gives GiftButton its panel and keeps it as the parent for the
		// buttons and labels below.
		GameObject gifts = gift.giftPanel = Obj("GiftPanel");
		gift.likeButton = Obj("LikeButton", gifts);
		gift.likeButtonPressed = Obj("LikeButtonPressed", gifts);
		gift.followButton = Obj("FollowButton", gifts);
		gift.followButtonPressed = Obj("FollowButtonPressed", gifts);
		gift.subscribeButton = Obj("SubscribeButton", gifts);
		gift.subscribeButtonPressed = Obj("SubscribeButtonPressed", gifts);
		gift.googleButton = Obj("GoogleButton", gifts);
		gift.googleButtonPressed = Obj("GoogleButtonPressed", gifts);
		gift.textSmallFB = Label("TextSmallFB", gifts);
		gift.textSmallTW = Label("TextSmallTW", gifts);
		gift.textSmallYT = Label("TextSmallYT", gifts);
		gift.textSmallGP = Label("TextSmallGP", gifts);
	}

	// What every level holds: game, _GameManager, the cameras, GUI and screens, music and the ground.
	static GameObject Level(string levelName)
	{
		// The object is tagged "game", a tag the stub's FindGameObjectWithTag matches.
		GameObject gameObject = Obj("game", null, "game");
		game level = gameObject.AddComponent<game>();
		level.timeLeft = 300;
		level.timerDelay = 3;
		gameObject.AddComponent<Experience>();

		GameObject manager = Obj("_GameManager");
		manager.AddComponent<SetTimeScaleTo1>();
		manager.AddComponent<GoogleMobileAdsDemoScript>();
		manager.AddComponent<PauseMenu>();
		manager.AddComponent<Controls>();
		manager.AddComponent<LevelNameAndNumber>().levelName = levelName;
		CameraSwitcher cameras = manager.AddComponent<CameraSwitcher>();
		cameras.MainCamera = Obj("MainCamera").AddComponent<Camera>();
		cameras.BusStationCamera = Obj("BusStationCamera").AddComponent<Camera>();
		// Only MainCamera starts enabled; CameraSwitcher's methods turn the other two on.
		cameras.BusStationCamera.enabled = false;
		// The finish camera waits at (0, 10, -20), behind and above the start.
		GameObject finish = At(Obj("LevelFinishCamera"), 0, 10, -20);
		cameras.LevelFinishCamera = finish.AddComponent<Camera>();
		cameras.LevelFinishCamera.enabled = false;
		finish.AddComponent<CameraRotationLevelFinished>();

		GameObject gui = Obj("GUI");
		level.timerText = Label("TimerText", gui);
		level.timerText.gameObject.AddComponent<AudioSource>();
		Label("LevelNumberText", gui);
		for (int i = 0; i < 3; i++)
			Obj("Controls" + i, gui).AddComponent<Image>();
		Obj("MobileGUI");
		Obj("Pause");
		level.failedScreen = Obj("FailedScreen");
		Label("TextTooManyMistakes", level.failedScreen);
		level.winScreen = Obj("WinScreen");
		GameObject loading = Obj("LoadingScreen");
		// The loading screen starts inactive, so GameObject.Find skips it until SetActive(true).
		loading.SetActive(false);
		manager.AddComponent<LoadRestartLevel>().LoadingScreen = loading;
		Obj("Music").AddComponent<AudioSource>();
		// With the box worked out in Box, the ground's top is at y 0, where cars and stops stand.
		Box(Obj("Ground"), 1000, 1, 1000, -1);
		return gameObject;
	}

	// A car tagged car at the origin, facing +z: its box, sounds, four sensors and four wheels.
	static GameObject Vehicle(string name)
	{
		// The car is tagged "car", and its box is 2 wide and 6 long, spanning z -3 to 3 around the
		// origin.
		GameObject car = Box(Obj(name, null, "car"), 2, 2, 6, 0.6f);
		car.AddComponent<Rigidbody>();
		CarControllerV2 controller = car.AddComponent<CarControllerV2>();
		controller.engineAudio = Obj("EngineAudio", car).AddComponent<AudioSource>();
		controller.skidAudio = Obj("SkidAudio", car).AddComponent<AudioSource>();
		controller.crashAudio = Obj("CrashAudio", car).AddComponent<AudioSource>();
		controller.reverseAlarm = Obj("ReverseAlarm", car).AddComponent<AudioSource>();
		car.AddComponent<Car>();
		for (int i = 0; i < 4; i++)
		{
			// i=0 gives (-0.9, 2.5), FrontLeft; i=1 gives (0.9, 2.5), FrontRight; i=2 gives (-0.9,
			// -2.5), BackLeft; i=3 gives (0.9, -2.5), BackRight. These match wheelNames.
			float x = i % 2 == 0 ? -0.9f : 0.9f, z = i < 2 ? 2.5f : -2.5f;
			At(Obj("CarSensor" + i, car, "carsensor"), x, 1, z);
			// The wheel colliders sit at z ±2 (2.5 * 0.8) and y 0.5, just inside the sensors.
			WheelCollider wheel = At(Obj(wheelNames[i] + "Collider", car), x, 0.5f, z * 0.8f).AddComponent<WheelCollider>();
			// Each Wheel is paired with the collider of the same index.
			Obj(wheelNames[i], car).AddComponent<Wheel>().wCollider = wheel;
		}
		return car;
	}

	// Level1_Main: the bus route, three stops, an obstacle, a cliff edge and a slow-down zone.
	static void BusLevel()
	{
		// Level returns the object tagged game, and the route script is added beside the level's
		// own scripts.
		GameObject gameObject = Level("Level 1");
		ObjectiveManager route = gameObject.AddComponent<ObjectiveManager>();
		Label("BusStopsText");
		route.busStations = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The stops are triggers 4 by 8 at z 50, 100 and 150, all on the route line x 0.
			GameObject stop = route.busStations[i] = Box(At(Obj("BusStop" + (i + 1)), 0, 0, 50 * (i + 1)), 4, 2, 8, 0, true);
			stop.AddComponent<AudioSource>().clip = new AudioClip { name = "BusDoorOpen" };
			GameObject people = At(Obj("People", stop), 3, 0, 50 * (i + 1));
			if (i == 0)
			{
				// Only the first stop's script gets its people and door sound set here.
				Objective1 first = stop.AddComponent<Objective1>();
				first.peopleBusStation = people;
				first.soundBusDoorOpen = stop.audio.clip;
			}
			else if (i == 1)
				stop.AddComponent<Objective>().gameObject.AddComponent<Objective2>();
			else
				stop.AddComponent<ObjectiveFinale>().gameObject.AddComponent<Objective3>().gameObject.AddComponent<ObjectiveFinal>();
		}
		Vehicle("Bus");
		// The Barrier at x 20 is solid, not a trigger, and is tagged obstacles.
		Box(At(Obj("Barrier", null, "obstacles"), 20, 0, 0), 2, 2, 2);
		Box(At(Obj("CliffEdge"), -20, 0, 0), 2, 2, 2, 0, true).AddComponent<HillClimbGameOver>();
		// SlowDownScreen is a separate top-level object, handed to the zone's SlowDownMessage.
		Box(At(Obj("SlowDownZone"), 40, 0, 0), 2, 2, 2, 0, true).AddComponent<SlowDownMessage>().slowDownScreen = Obj("SlowDownScreen");
	}

	// Level2_Main and Level3_Main: the truck, its trailer and cargo, a cone, and the spots to park in:
	// CarParkingSpot and parkingspot, or in Level3_Main two Garages and a garage wall.
	static void TruckLevel(bool garage)
	{
		// The object Level returns isn't needed here; the truck's scripts go on the truck itself.
		Level(garage ? "Level 3" : "Level 2");
		GameObject truck = Vehicle("Truck");
		Car0 drive = truck.AddComponent<Car0>();
		drive.maxAngle = 30;
		drive.maxTorque = 600;
		drive.brakeTorque = 1000;
		drive.turnSpeed = 40;
		// LoadNow clears the object list before the builder runs, so these names can only match
		// the colliders Vehicle just made.
		drive.frontLeft = Engine.FindAny("FrontLeftCollider").GetComponent<WheelCollider>();
		drive.frontRight = Engine.FindAny("FrontRightCollider").GetComponent<WheelCollider>();
		drive.backLeft = Engine.FindAny("BackLeftCollider").GetComponent<WheelCollider>();
		drive.backRight = Engine.FindAny("BackRightCollider").GetComponent<WheelCollider>();
		GameObject mobileGUI = Engine.FindAny("MobileGUI");
		drive.joySteer = Obj("JoySteer", mobileGUI).AddComponent<Joystick>();
		drive.joyGas = Obj("JoyGas", mobileGUI).AddComponent<Joystick>();
		drive.joyBrake = Obj("JoyBrake", mobileGUI).AddComponent<Joystick>();
		drive.joyConnect = Obj("JoyConnect", mobileGUI).AddComponent<Joystick>();
		// The hook sits at z -3.2, just behind the car box's back end at -3.
		At(Obj("Hook", truck, "hook"), 0, 1, -3.2f);

		// The trailer box is 8 long around z -10, spanning z -14 to -6.
		GameObject trailer = Box(At(Obj("Trailer", null, "trailer"), 0, 0, -10), 2, 2, 8, 0.6f);
		trailer.AddComponent<Rigidbody>();
		trailer.AddComponent<Trailer>();
		for (int i = 0; i < 5; i++)
			At(Obj("Sensor" + i, trailer, "sensor"), i == 4 ? 0 : i % 2 == 0 ? -0.9f : 0.9f, 1, i == 4 ? -10 : i < 2 ? -13.5f : -6.5f);
		// The crate is a child of the trailer at y 3, above the trailer box's top at 2.6.
		GameObject crate = At(Obj("Crate", trailer, "crate"), 0, 3, -10);
		crate.AddComponent<Rigidbody>();
		crate.AddComponent<Cargo>();
		// The guide sits between the hook (z -3.2) and the trailer's front (z -6) and has no
		// parent.
		GameObject guide = At(Obj("Guide", null, "guide"), 0, 1, -5.5f);
		guide.AddComponent<Rigidbody>();
		guide.AddComponent<Guide>().connectSpeed = 2;
		Box(At(Obj("Cone", null, "cone"), 10, 0, 0), 1, 1, 1);

		// CarSpot spans z 36 to 44 and TrailerSpot spans z 23 to 33, both triggers on the route
		// line.
		GameObject carSpot = Box(At(Obj("CarSpot"), 0, 0, 40), 4, 2, 8, 0, true);
		GameObject trailerSpot = Box(At(Obj("TrailerSpot"), 0, 0, 28), 4, 2, 10, 0, true);
		if (garage)
		{
			carSpot.AddComponent<Garage>().parkCar = true;
			trailerSpot.AddComponent<Garage>().parkTrailer = true;
			// The wall at x -5 runs from z 24 to 44, beside both spots.
			Box(At(Obj("GarageWall", null, "garadge"), -5, 0, 34), 1, 3, 20);
		}
		else
		{
			// Level 2 uses the parking scripts in place of Garage on the same two spots.
			carSpot.AddComponent<CarParkingSpot>();
			trailerSpot.AddComponent<parkingspot>();
		}
	}
}

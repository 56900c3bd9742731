/*
 * Builds the gameplay scene as one PoliceGame tree with Model, View and Controller children. It
 * then fills ten levels of data and scenery, four player cars, five inactive police cars with
 * stations, the interface and sounds, and finally a traffic car and a chaser. The ten-entry
 * per-level arrays line up by index with the ten Levels entries and the ten level buttons; the
 * four player cars line up with the four car prices. The chaser reads CarSelection.selected_car
 * when the scene is built, so car selection has to have set it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public static partial class Scenes {

	public static void gameplay()
	{
		// Passing false keeps OnEnable from starting this source, so the camera sound stays silent
		// until a script plays it.
		GameObject mainCamera = MainCamera ("camera_sound", false);
		mainCamera.AddComponent<EVP.VehicleCameraController> ();

		PoliceGame game = Add<PoliceGame> ("PoliceGame");
		// Each part is stored on its parent component and also made a child object, so the game
		// can reach it as game.model or game.view.
		GameModel model = game.model = Add<GameModel> ("Model", game.transform);
		GameView view = game.view = Add<GameView> ("View", game.transform);
		view.mainCamera = mainCamera;

		// Per-level data: rewards 500 + 100 × level, 90 to 180 s, busted in 20 to 10 s
		GeneralModel general = model.general = Add<GeneralModel> ("General", model.transform);
		general.health = 100f;
		// Ten entries, one per level index, matching the ten objects in levels.level.
		general.level_cash = new int[10];
		general.level_time = new float[10];
		general.busted_time = new float[10];
		general.objective = new string[10];
		general.hint = new string[10];
		for (int i = 0; i < 10; i++) {
			general.level_cash [i] = 500 + 100 * i;
			general.level_time [i] = 90 + 10 * i;
			// The multiplication is integer, the division is float: level index 0 gives 20 s,
			// index 3 gives 20 − 30/9 ≈ 16.67 s, index 9 gives 10 s.
			general.busted_time [i] = 20 - i * 10 / 9f;
			// Integer division makes the count 2 for indices 0–2, 3 for 3–5, 4 for 6–8 and 5 for
			// 9, the same count used for PolicePositions below.
			general.objective [i] = "Level " + (i + 1) + ": escape " + (2 + i / 3) + " police cars and reach the end point";
			// Even indices, which are levels 1, 3, 5, 7 and 9, get the garage hint.
			general.hint [i] = i % 2 == 0 ? "Hide in the garage to stop the police" : "Keep away from the police cars";
		}

		// The player's cars: child 0 is what the police chase
		GangsterCars cars = view.gangster_car = Add<GangsterCars> ("GangsterCars", view.transform);
		GangsterModel gangster = model.gangster = Add<GangsterModel> ("Gangster", model.transform);
		SoundModel sounds = model.sounds = Add<SoundModel> ("Sounds", model.transform);
		// These six arrays run in parallel: index i in each belongs to car i.
		cars.car = new GameObject[4];
		cars.allCameras = new CameraAngles[4];
		cars.BackLights = new GameObject[4];
		cars.ReverseLights = new GameObject[4];
		gangster.vc = new EVP.VehicleController[4];
		sounds.CarsAudioSources = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			GameObject car = cars.car [i] = Add ("Car" + (i + 1), cars.transform);
			// The "gangster" tag and the Collider are what the player's enter and exit commands
			// look for.
			car.tag = "gangster";
			car.AddComponent<Collider> ();
			gangster.vc [i] = car.AddComponent<EVP.VehicleController> ();
			// Top speeds rise by 2 per car: 20, 22, 24, 26.
			gangster.vc [i].maxSpeedForward = 20f + 2 * i;
			gangster.vc [i].maxSpeedReverse = 8f;
			gangster.vc [i].maxDriveForce = 2000f;
			// Placed 2 units ahead along the car's local z.
			Add ("ChaseTarget" + (i + 1), car.transform).transform.localPosition = new Vector3 (0, 0, 2);
			cars.allCameras [i] = Add<CameraAngles> ("Cameras" + (i + 1), car.transform);
			cars.allCameras [i].cam = new Transform[] {
				Add ("ChaseCam" + (i + 1), cars.allCameras [i].transform).transform,
				Add ("HoodCam" + (i + 1), cars.allCameras [i].transform).transform,
				Add ("TopCam" + (i + 1), cars.allCameras [i].transform).transform
			};
			cars.BackLights [i] = Lights ("BackLights" + (i + 1), car.transform);
			cars.ReverseLights [i] = Lights ("ReverseLights" + (i + 1), car.transform);
			sounds.CarsAudioSources [i] = Add ("CarAudio" + (i + 1), car.transform);
			Add<AudioSource> ("Engine" + (i + 1), sounds.CarsAudioSources [i].transform).clip = Clip ("engine");
			Add<AudioSource> ("Tyres" + (i + 1), sounds.CarsAudioSources [i].transform).clip = Clip ("tyres");
		}

		// Police cars wait inactive until the player passes their station
		PoliceCars police = view.police_car = Add<PoliceCars> ("PoliceCars", view.transform);
		PoliceStations stations = view.police_station = Add<PoliceStations> ("PoliceStations", view.transform);
		PoliceModel policeModel = model.police = Add<PoliceModel> ("Police", model.transform);
		police.car = new GameObject[5];
		policeModel.PoliceCar = new Transform[5];
		stations.station = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Created inactive, so none of the police cars acts until something activates it.
			GameObject car = police.car [i] = Add ("police_car" + (i + 1), police.transform, false);
			car.AddComponent<NavMeshAgent> ();
			car.AddComponent<Rigidbody> ();
			car.AddComponent<PoliceCarChase> ();
			policeModel.PoliceCar [i] = car.transform;
			stations.station [i] = Add<Station> ("Station" + (i + 1), stations.transform).gameObject;
			// Stations sit at x = 0, 150, 300, 450 and 600, all at z = 300.
			stations.station [i].transform.position = new Vector3 (150 * i, 0, 300);
		}

		// Levels with their start, destination, police positions, garage shutter and end point
		Levels levels = view.levels = Add<Levels> ("Levels", view.transform);
		levels.level = new GameObject[10];
		levels.position = new Positions[10];
		for (int i = 0; i < 10; i++) {
			Transform level = (levels.level [i] = Add ("Level" + (i + 1), levels.transform)).transform;
			// Levels are spaced 1000 units apart along x, so Level10 sits at x = 9000.
			level.localPosition = new Vector3 (1000 * i, 0, 0);
			Positions position = levels.position [i] = new Positions ();
			position.StartingPoint = Add ("StartPoint", level);
			position.StartingPoint.transform.localPosition = new Vector3 (10, 0, 20);
			// This quaternion is a 90° turn about the vertical axis.
			position.StartingPoint.transform.rotation = new Quaternion (0, 0.7071068f, 0, 0.7071068f);
			position.DestinationPoint = Add ("Destination", level);
			position.DestinationPoint.transform.localPosition = new Vector3 (400, 0, 600);
			// The counts run from 2 to 5 police positions, never more than the five police cars.
			position.PolicePositions = new GameObject[2 + i / 3];
			for (int p = 0; p < position.PolicePositions.Length; p++) {
				position.PolicePositions [p] = Add ("PolicePosition" + (p + 1), level);
				position.PolicePositions [p].transform.localPosition = new Vector3 (100 * (p + 1), 0, 50);
			}

			DoorScaling shutter = Add<DoorScaling> ("Shutter", level);
			shutter.transform.localScale = new Vector3 (1, 1, 150);
			// The trigger and the end point share this one shutter.
			Add<DoorTrigger> ("DoorTrigger", level).door = shutter;
			EndPoint end = Add<EndPoint> ("EndPoint", level);
			end.door = shutter;
			end.levelEndBarriers = Add<LevelEndEffect> ("Barriers", end.transform).gameObject;
			// The barriers start 6 units below the end point.
			end.levelEndBarriers.transform.localPosition = new Vector3 (0, -6, 0);
			// The end camera starts inactive.
			end.levelEndCamera = Add<Camera> ("EndCamera", end.transform, false).gameObject;
		}

		// The interface is built before the controllers, so every field it fills is set before any
		// controller object exists.
		UserInterface (view, general, sounds, mainCamera);

		// The controllers start in this order: the car is placed before the level moves it
		GameController controller = game.controller = Add<GameController> ("Controller", game.transform);
		controller.general = Add<GeneralControllers> ("GeneralControllers", controller.transform);
		controller.sound = Add<SoundController> ("SoundController", controller.transform);
		controller.ui = Add<UIController> ("UIController", controller.transform);
		controller.gangster = Add<GangsterController> ("GangsterController", controller.transform);
		controller.level = Add<LevelController> ("LevelController", controller.transform);
		controller.police = Add<PoliceController> ("PoliceController", controller.transform);
		controller.camera = Add<CameraController> ("CameraController", controller.transform);
		controller.time = Add<TimeController> ("TimeController", controller.transform);

		GameObject traffic = Add ("traffic_car");
		traffic.AddComponent<NavMeshAgent> ();
		traffic.AddComponent<SWS.navMove> ();
		traffic.AddComponent<stop_vehicle> ();

		// The chaser's inspector target is the car that the player chose
		ChasingNav chaser = Add ("chaser").AddComponent<ChasingNav> ();
		chaser.gameObject.AddComponent<NavMeshAgent> ();
		// selected_car must lie between 0 and 3 to index the four cars.
		chaser.target = cars.car [CarSelection.selected_car].transform;
	}

	static GameObject Lights(string name, Transform car)
	{
		GameObject lights = Add (name, car);
		// Both lights start switched off.
		Add<Light> (name + "Left", lights.transform).enabled = false;
		Add<Light> (name + "Right", lights.transform).enabled = false;
		return lights;
	}

	// Panels 0 HUD, 1 pause, 2 level complete, 3 busted, 4 time up, 5 last level
	static void UserInterface(GameView view, GeneralModel general, SoundModel sounds, GameObject mainCamera)
	{
		UI ui = view.user_interface = Add<UI> ("UI", view.transform);
		// GamePlayUI sits on the same object as UI.
		ui.gameplay = ui.gameObject.AddComponent<GamePlayUI> ();
		// Panel order sets the indices used below: 0 is the HUD, 1 the pause panel, 2 to 4 the
		// result panels.
		ui.panels = Panels (ui.transform, "HUD", "PausePanel", "LevelCompletePanel", "BustedPanel", "TimeUpPanel", "LastLevelPanel");
		Transform hud = ui.panels [0].transform;

		ui.gameplay.cash_text = Text ("Cash", hud);
		general.timer_text = Text ("Timer", hud);
		ui.gameplay.bustedSlider = Add<Slider> ("BustedSlider", hud);
		// Starts on the full-health sprite; the eleven sprites health0 to health10 index from 0 to
		// 10.
		HealthFill fill = Image ("HealthFill", ui.gameplay.bustedSlider.transform, "health10").gameObject.AddComponent<HealthFill> ();
		fill.CurrentHealth = new Sprite[11];
		for (int i = 0; i < fill.CurrentHealth.Length; i++) {
			fill.CurrentHealth [i] = Sprite ("health" + i);
		}
		view.mini_map = Add<bl_MiniMap> ("MiniMap", hud);

		// Control sets 0 wheel, 1 buttons, 2 tilt, chosen on the pause panel
		ui.steeringControls = new GameObject[] { Add<SteeringWheel> ("SteeringWheel", hud).gameObject, Add ("SteerButtons", hud), Add ("TiltControls", hud) };
		Image ("LeftButton", ui.steeringControls [1].transform, "left");
		Image ("RightButton", ui.steeringControls [1].transform, "right");
		// The steering choices sit on the pause panel, and their pressed sprites are filled into
		// ui.pressedSprites.
		ui.steers = SteeringButtons (ui.panels [1].transform, new string[] { "Steering", "Buttons", "Tilt" }, out ui.pressedSprites);
		ui.ForwardButton = Button ("ForwardButton", hud, "forward_disabled", "forward_disabled");
		ui.ReverseButton = Button ("ReverseButton", hud, "reverse_disabled", "reverse_disabled");
		ui.ForwardPressed = Sprite ("ForwardPressed");
		ui.ReversePressed = Sprite ("ReversePressed");

		ui.levelCompleteCash = Text ("LevelCompleteCash", ui.panels [2].transform);
		ui.levelFailedCash = Text ("BustedCash", ui.panels [3].transform);
		ui.timesUpCash = Text ("TimeUpCash", ui.panels [4].transform);
		ui.ObjectiveScreen = Add<ObjectiveController> ("ObjectiveScreen", ui.transform).gameObject;
		ui.ObjectiveText = Text ("Objective", ui.ObjectiveScreen.transform);
		ui.hint = Text ("Hint", ui.ObjectiveScreen.transform);
		// The rate dialog starts hidden.
		ui.RateUsDialogue = Image ("RateUsDialogue", ui.transform, "rate_us", false).gameObject;

		// This is the looping music source that MainCamera put on the camera.
		sounds.CameraSource = mainCamera.GetComponent<AudioSource> ();
		// These sources do not play on awake; they stay silent until a script plays them.
		sounds.PoliceSource = ClickSource (Add ("PoliceSource", sounds.transform));
		sounds.PanelsSource = ClickSource (Add ("PanelsSource", sounds.transform));
		sounds.LevelsSource = ClickSource (Add ("LevelsSource", sounds.transform));
		sounds.ShutterSource = ClickSource (Add ("ShutterSource", sounds.transform));
		sounds.ButtonSource = ClickSource (Add ("ButtonSource", sounds.transform));
		sounds.ObjectiveScreen = Clip ("ObjectiveScreen");
		sounds.PauseMenu = Clip ("PauseMenu");
		sounds.LevelComplete = Clip ("LevelComplete");
		sounds.LevelFailed = Clip ("LevelFailed");
		sounds.ShutterOpenClose = Clip ("ShutterOpenClose");
		sounds.PoliceSiren = Clip ("PoliceSiren");
		sounds.btnClick = Clip ("btnClick");
	}

}

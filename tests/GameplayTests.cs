using EVP;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class GameplayTests : GameTest {

	static PoliceGame Game { get { return Find<PoliceGame> (); } }

	static VehicleController Car()
	{
		return GameObject.FindWithTag ("gangster").GetComponent<VehicleController> ();
	}

	static NavMeshAgent Agent(string name)
	{
		return GameObject.Find (name).GetComponent<NavMeshAgent> ();
	}

	[Fact]
	public void LevelSetupLaysOutTheChosenLevelCarAndPolice()
	{
		PlayerPrefs.SetInt ("PlayerScore", 700);
		PlayerPrefs.SetInt ("Steer", 2);
		GeneralModel general = StartLevel (3, 1);
		GameView view = Game.view;
		Positions position = view.levels.position [3];
		GameObject car = view.gangster_car.car [1];

		for (int i = 0; i < 10; i++) {
			Assert.Equal (i == 3, view.levels.level [i].activeSelf);
		}
		for (int i = 0; i < 4; i++) {
			Assert.Equal (i == 1, view.gangster_car.car [i].activeSelf);
		}
		Assert.Equal (position.StartingPoint.transform.position, car.transform.position);
		Assert.Equal (position.StartingPoint.transform.rotation, car.transform.rotation);
		for (int i = 0; i < 5; i++) {
			if (i < position.PolicePositions.Length) {
				Assert.Equal (position.PolicePositions [i].transform.position, view.police_car.car [i].transform.position);
			}
			Assert.Equal (i < position.PolicePositions.Length, view.police_station.station [i].activeSelf);
		}
		Assert.Equal (3, position.PolicePositions.Length);
		Assert.Same (car.transform.GetChild (0), Game.model.police.agentTarget);
		Assert.Same (car, view.mini_map.m_Target);
		Assert.Equal (general.objective [3], view.user_interface.ObjectiveText.text);
		Assert.Equal (general.hint [3], view.user_interface.hint.text);
		Assert.Equal ("700", view.user_interface.gameplay.cash_text.text);
		Assert.True (Active ("ObjectiveScreen"));
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Game.model.sounds.PanelsSource.isPlaying);
		Assert.True (Active ("TiltControls"));
		Assert.False (Active ("SteeringWheel") || Active ("SteerButtons"));
	}

	[Theory]
	[InlineData (2, 10f, 20f, 22f, 24f)]
	[InlineData (5, 12f, 6f, 22f, 24f)]
	[InlineData (7, 12f, 6f, 8f, 24f)]
	[InlineData (8, 12f, 6f, 8f, 10f)]
	public void PoliceSpeedAndCarCapsFollowTheLevelBand(int level, float police, float car1, float car2, float car3)
	{
		StartLevel (level, 3);
		GameView view = Game.view;

		foreach (GameObject car in view.police_car.car) {
			Assert.Equal (police, car.GetComponent<NavMeshAgent> ().speed);
		}
		Assert.Equal (car1, view.gangster_car.car [0].GetComponent<VehicleController> ().maxSpeedForward);
		Assert.Equal (car2, view.gangster_car.car [1].GetComponent<VehicleController> ().maxSpeedForward);
		Assert.Equal (car3, view.gangster_car.car [2].GetComponent<VehicleController> ().maxSpeedForward);
	}

	[Fact]
	public void SoundAndMusicOffMuteTheGameSources()
	{
		PlayerPrefs.SetInt ("SoundSystem", 1);
		PlayerPrefs.SetInt ("MusicSystem", 1);
		StartLevel (0, 0);
		SoundModel sounds = Game.model.sounds;

		Assert.True (sounds.LevelsSource.mute && sounds.PoliceSource.mute && sounds.ShutterSource.mute && sounds.ButtonSource.mute);
		Assert.True (Source ("Engine1").mute && Source ("Tyres1").mute);
		Assert.True (sounds.CameraSource.mute && sounds.PanelsSource.mute);
	}

	[Fact]
	public void OkOnTheObjectiveStartsPlay()
	{
		StartLevel (0, 0);

		Ok ();
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Active ("ObjectiveScreen"));
		Assert.True (Active ("HUD"));
		Assert.False (Game.model.sounds.PanelsSource.isPlaying);
		Assert.True (Game.model.sounds.CameraSource.isPlaying);
	}

	[Fact]
	public void TimerCountsDownAndTimeUpFiresOnce()
	{
		PlayerPrefs.SetInt ("PlayerScore", 300);
		GeneralModel general = StartLevel (2, 0);
		Ok ();
		Engine.Play (1f);
		Assert.Equal ("1:48", general.timer_text.text);

		general.level_time [2] = 1.1f;
		Engine.Play (0.2f);
		Assert.True (Active ("TimeUpPanel"));
		Assert.Equal ("300", Game.view.user_interface.timesUpCash.text);
		Assert.Same (Game.model.sounds.LevelFailed, Game.model.sounds.LevelsSource.clip);
		Assert.True (Game.model.sounds.LevelsSource.isPlaying);
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Active ("RateUsDialogue"));

		Time.timeScale = 1f;
		Game.view.user_interface.activatingPanels (0);
		Engine.Play (0.2f);
		Assert.False (Active ("TimeUpPanel"));
	}

	[Fact]
	public void StationsSendThePoliceAndTheirContactDrainsTheBustedMeter()
	{
		PlayerPrefs.SetInt ("PlayerScore", 400);
		GeneralModel general = StartLevel (0, 0);
		Ok ();
		Enter ("Station2");
		Engine.Step ();
		Assert.True (Active ("police_car2"));
		Assert.False (Active ("police_car1"));
		Engine.Play (0.6f);
		Assert.Equal (Game.model.police.agentTarget.position, Agent ("police_car2").destination);

		Enter ("police_car2");
		Assert.True (Agent ("police_car2").isStopped);
		Assert.True (Game.model.sounds.PoliceSource.isPlaying);
		Engine.Play (1f);
		Assert.InRange (general.health, 94.5f, 95.5f);
		Assert.Equal (general.health, general.rangeSlider.value);
		Assert.Equal ("health9", Sprite ("HealthFill"));

		Exit ("police_car2");
		Assert.False (Agent ("police_car2").isStopped);
		Assert.False (Game.model.sounds.PoliceSource.isPlaying);
		float drained = general.health;
		Engine.Play (0.5f);
		Assert.True (general.health > drained);

		Enter ("police_car2");
		Engine.Play (25f);
		Assert.True (Active ("BustedPanel"));
		Assert.Equal ("400", Game.view.user_interface.levelFailedCash.text);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void BustedMeterDrainsOnlyWhileThePoliceTouch()
	{
		GeneralModel general = StartLevel (0, 0);
		Ok ();

		Find<GangsterController> ().bustedBarStart ();
		Assert.Equal (100f, general.health);
	}

	[Fact]
	public void GarageShutterOpensAndHoldsThePolice()
	{
		StartLevel (0, 0);
		Ok ();
		Enter ("Station1");
		Enter ("DoorTrigger");
		Engine.Play (1f);
		Assert.Equal (100f, GameObject.Find ("Shutter").transform.localScale.z);
		Assert.True (Agent ("police_car1").isStopped);
		Assert.True (GameObject.Find ("police_car1").GetComponent<Rigidbody> ().isKinematic);
		Assert.True (Game.model.sounds.ShutterSource.isPlaying);

		Exit ("DoorTrigger");
		Engine.Play (0.2f);
		Assert.Equal (110f, GameObject.Find ("Shutter").transform.localScale.z);
		Assert.False (Agent ("police_car1").isStopped);
		Assert.False (GameObject.Find ("police_car1").GetComponent<Rigidbody> ().isKinematic);
		Assert.False (Game.model.sounds.ShutterSource.isPlaying);
	}

	[Fact]
	public void EndPointCompletesTheLevelSevenSecondsLater()
	{
		PlayerPrefs.SetInt ("Level", 2);
		PlayerPrefs.SetInt ("PlayerScore", 100);
		StartLevel (2, 0);
		Ok ();
		Enter ("DoorTrigger");
		Engine.Play (0.5f);
		Enter ("EndPoint");
		Assert.Equal (1f, Car ().brakeInput);
		Assert.True (Game.view.police_car.car [0].GetComponent<NavMeshAgent> ().isStopped);
		Assert.True (Active ("EndCamera"));
		Engine.Play (1f);
		Assert.Equal (-3.5f, GameObject.Find ("Barriers").transform.localPosition.y, 3);
		Assert.True (GameObject.Find ("Shutter").transform.localScale.z > 125f);
		Assert.False (Active ("LevelCompletePanel"));

		Engine.Play (6.1f);
		Assert.True (GameObject.Find ("Barriers").transform.localPosition.y >= -2f);
		Assert.True (Game.model.sounds.LevelsSource.isPlaying);
		Assert.Same (Game.model.sounds.LevelComplete, Game.model.sounds.LevelsSource.clip);
		Assert.Equal (800, PlayerPrefs.GetInt ("PlayerScore"));
		Assert.Equal ("800", Game.view.user_interface.levelCompleteCash.text);
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		Assert.True (Active ("LevelCompletePanel") && Active ("RateUsDialogue"));
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void CompletionUnlocksOnlyFromTheFurthestLevelAndNotPastTheLast()
	{
		PlayerPrefs.SetInt ("Level", 5);
		StartLevel (2, 0);
		Find<GeneralControllers> ().LevelComplete ();
		Assert.Equal (5, PlayerPrefs.GetInt ("Level"));

		PlayerPrefs.SetInt ("Level", 9);
		StartLevel (9, 0);
		Find<GeneralControllers> ().LevelComplete ();
		Assert.Equal (9, PlayerPrefs.GetInt ("Level"));
		Assert.True (Active ("LastLevelPanel"));
		Assert.False (Active ("LevelCompletePanel") || Active ("RateUsDialogue"));
	}

	[Fact]
	public void DrivingButtonsSetTheCarsInputsAndLights()
	{
		PlayerPrefs.SetInt ("Steer", 1);
		StartLevel (0, 0);
		Ok ();
		GangsterController driver = Find<GangsterController> ();
		VehicleController car = Car ();
		UI ui = Game.view.user_interface;

		driver.inputControls ();
		Assert.Equal (1f, car.throttleInput);
		Assert.False (GameObject.Find ("ReverseLights1Left").GetComponent<Light> ().enabled);
		driver.setControls ();
		Assert.Same (ui.ReversePressed, ui.ReverseButton.image.sprite);
		Assert.Same (ui.ForwardButton.spriteState.disabledSprite, ui.ForwardButton.image.sprite);
		driver.inputControls ();
		Assert.Equal (-1f, car.throttleInput);
		Assert.True (GameObject.Find ("ReverseLights1Right").GetComponent<Light> ().enabled);
		driver.onLeave ();
		Assert.Equal (0f, car.throttleInput);
		driver.setControls ();
		Assert.Same (ui.ForwardPressed, ui.ForwardButton.image.sprite);

		driver.Brake (1);
		Assert.True (GameObject.Find ("BackLights1Left").GetComponent<Light> ().enabled);
		driver.Brake (0);
		Assert.False (GameObject.Find ("BackLights1Right").GetComponent<Light> ().enabled);
		driver.HandBrake (1);
		Assert.Equal (1f, car.handbrakeInput);
		Assert.Equal (1f, car.brakeInput);
		Assert.True (GameObject.Find ("BackLights1Left").GetComponent<Light> ().enabled);
		driver.btnSteerInput (-1);
		Engine.Step ();
		Assert.Equal (-1f, car.steerInput);

		car.transform.rotation = new Quaternion (0.5f, 0.5f, 0.5f, 0.5f);
		driver.ResetThisVehicle ();
		Assert.Equal (0f, car.transform.rotation.x);
		Assert.Equal (0f, car.transform.rotation.z);
		Assert.Equal (0.70711f, car.transform.rotation.y, 5);
	}

	[Fact]
	public void WheelOrTiltSteerEachFrame()
	{
		StartLevel (0, 0);
		Ok ();

		GameObject.Find ("SteeringWheel").GetComponent<SteeringWheel> ().wheelAngle = 100f;
		Engine.Step ();
		Assert.Equal (0.5f, Car ().steerInput);

		Find<GeneralControllers> ().SteerControlsSet (2);
		Input.acceleration = new Vector3 (-0.3f, 0, 0);
		Engine.Step ();
		Assert.Equal (-0.3f, Car ().steerInput);
	}

	[Fact]
	public void CameraFollowsTheCarsCamsInTurn()
	{
		StartLevel (0, 2);
		VehicleCameraController follow = Camera.main.GetComponent<VehicleCameraController> ();
		Transform[] cams = Game.view.gangster_car.allCameras [2].cam;
		Engine.Play (1f);
		Assert.False (follow.enabled);
		Ok ();
		Engine.Play (0.5f);
		Assert.True (follow.enabled);
		Assert.Same (cams [0], follow.target);
		Assert.True (follow.smoothFollowSettings.followVelocity);

		for (int i = 1; i <= cams.Length; i++) {
			Find<CameraController> ().ChangeCameraAngles ();
			Assert.Same (cams [i % cams.Length], follow.target);
			Assert.Equal (i == cams.Length, follow.smoothFollowSettings.followVelocity);
		}
	}

	[Fact]
	public void PauseFreezesThePlayAndResumeGoesOn()
	{
		PlayerPrefs.SetInt ("Steer", 1);
		StartLevel (0, 0);
		Ok ();
		GeneralControllers general = Find<GeneralControllers> ();
		SoundModel sounds = Game.model.sounds;

		general.btnEvents ("Pause");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Active ("PausePanel"));
		Assert.False (Active ("HUD"));
		Assert.Equal ("Buttons_pressed", Sprite ("ButtonsButton"));
		Assert.True (sounds.PanelsSource.isPlaying);
		Assert.False (sounds.CameraSource.isPlaying || Source ("Engine1").isPlaying);

		general.btnEvents ("Tilt");
		Assert.Equal (2, PlayerPrefs.GetInt ("Steer"));
		Assert.Equal ("Tilt_pressed", Sprite ("TiltButton"));
		Assert.Equal ("Buttons_disabled", Sprite ("ButtonsButton"));
		general.btnEvents ("Steering");
		Assert.Equal (0, PlayerPrefs.GetInt ("Steer"));
		general.btnEvents ("Buttons");
		Assert.Equal (1, PlayerPrefs.GetInt ("Steer"));

		general.btnEvents ("Resume");
		Assert.Equal (1f, Time.timeScale);
		Assert.True (Active ("HUD") && Active ("SteerButtons"));
		Assert.False (Active ("PausePanel") || Active ("TiltControls"));
		Assert.False (sounds.PanelsSource.isPlaying);
		Assert.True (sounds.CameraSource.isPlaying && Source ("Engine1").isPlaying);
	}

	[Fact]
	public void RateUsAndStoreButtonsOnThePanels()
	{
		StartLevel (2, 0);
		GeneralControllers general = Find<GeneralControllers> ();

		general.LikeItDialogue ();
		general.btnEvents ("Dismiss");
		Assert.False (Active ("RateUsDialogue"));
		general.btnEvents ("RateUs");
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
		general.LikeItDialogue ();
		Assert.False (Active ("RateUsDialogue"));

		PlayerPrefs.SetInt ("RateUs", 0);
		general.LikeItDialogue ();
		general.btnEvents ("LikeIt");
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
		Assert.False (Active ("RateUsDialogue"));

		general.btnEvents ("Game1");
		general.btnEvents ("Game2");
		general.btnEvents ("Game3");
		Assert.Equal (5, System.Text.RegularExpressions.Regex.Matches (output.ToString (), "OpenURL https://").Count);
	}

	[Fact]
	public void RestartNextAndHomeLoadTheirScenes()
	{
		GeneralModel first = StartLevel (0, 0);
		Ok ();
		GeneralControllers general = Find<GeneralControllers> ();

		general.btnEvents ("Restart");
		Engine.Step ();
		Assert.NotSame (first, Find<GeneralModel> ());
		Assert.Equal (0, Find<GeneralModel> ().selectedLevel);

		Find<GeneralControllers> ().btnEvents ("Next");
		Engine.Step ();
		Assert.Equal (1, Find<GeneralModel> ().selectedLevel);
		Assert.True (Active ("Level2"));

		Find<GeneralControllers> ().btnEvents ("Home");
		Engine.Step ();
		Assert.Equal ("main_menu", Engine.sceneName);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void TrafficCarWaitsWhileThePlayerIsInItsWay()
	{
		StartLevel (0, 0);
		Ok ();

		Enter ("traffic_car");
		Engine.Step ();
		Assert.True (Agent ("traffic_car").isStopped);
		Exit ("traffic_car");
		Assert.False (Agent ("traffic_car").isStopped);
	}

	[Fact]
	public void ChaserFollowsThePlayersCar()
	{
		StartLevel (0, 3);
		Ok ();
		Transform car = GameObject.FindWithTag ("gangster").transform;

		Assert.Equal (car.position, Agent ("chaser").destination);
		car.position = new Vector3 (40, 0, 80);
		Engine.Step ();
		Assert.Equal (car.position, Agent ("chaser").destination);
	}

}

/*
 * Plays the first bus level through the Play helpers. Each case loads the scene, moves the bus or
 * sets fields directly, advances engine time, and checks UI objects, saved values and printed
 * lines. The checks sit just before and just after the delays the level scripts use, so the
 * timings are tight by design.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void InLevelControlsApplyTheSavedSchemeToTheCar()
	{
		// Scheme 2 saved before the load appears on the car as mobile control with accelerometer
		// steering and a highlighted second icon. Messages to the game manager then switch the
		// car, the icons and the saved value.
		Load("Level1_Main", () => PlayerPrefs.SetInt("CarControlsOption", 2));
		CarControllerV2 car = C<CarControllerV2>("Bus");
		Assert.True(car.mobileController && car.useAccelerometerForSteer && !car.steeringWheelControl);
		Assert.Equal(Yellow, C<Image>("Controls2").color);
		O("_GameManager").SendMessage("UseControl1");
		Assert.True(car.steeringWheelControl && !car.useAccelerometerForSteer);
		Assert.Equal(Dim, C<Image>("Controls2").color);
		O("_GameManager").SendMessage("UseControl0");
		Assert.False(car.steeringWheelControl || car.useAccelerometerForSteer);
		Assert.Equal(0, PlayerPrefs.GetInt("CarControlsOption"));
	}

	[Fact]
	public void TheLevelLabelShowsTheLevelName()
	{
		Load("Level1_Main");
		Assert.Equal("Level 1", C<Text>("LevelNumberText").text);
	}

	[Fact]
	public void TheTimerCountsDownChangesColourAndRunsOut()
	{
		Load("Level1_Main");
		game level = C<game>("game");
		Text timer = C<Text>("TimerText");
		// 125.7 seconds shows as "02:05": the whole 125 seconds are two minutes and five seconds,
		// and the text stays white.
		level.timeLeft = 125.7f;
		Engine.Frame();
		Assert.Equal("02:05", timer.text);
		Assert.Equal(Color.white, timer.color);
		// From 30.5, one second leaves 29.5, shown as "00:29" in yellow. From 10.5, the text turns
		// red and the timer's audio plays.
		level.timeLeft = 30.5f;
		Wait(1);
		Assert.Equal("00:29", timer.text);
		Assert.Equal(Color.yellow, timer.color);
		level.timeLeft = 10.5f;
		Wait(1);
		Assert.Equal(Color.red, timer.color);
		Assert.True(timer.audio.isPlaying);
		Assert.False(O("FailedScreen").activeSelf);
		// 9.6 more seconds take the remaining 9.5 past zero, so the fail screen replaces the GUI.
		// About a second later one interstitial appears and time stops, and further waiting
		// neither repeats it nor reloads the scene.
		Wait(9.6f);
		Assert.True(O("FailedScreen").activeSelf);
		Assert.False(O("GUI").activeSelf);
		Assert.Equal(0, Count("Interstitial shown"));
		Wait(1.1f);
		Assert.Equal(1, Count("Interstitial shown"));
		Assert.Equal(0f, Time.timeScale);
		Wait(5);
		Assert.Equal(1, Count("Interstitial shown"));
		Assert.Equal(1, Count("Scene Level1_Main"));
	}

	[Fact]
	public void TheCliffEdgeCrashesTheCarAndTheRKeyRestarts()
	{
		Load("Level1_Main");
		// At x = -20 the bus is past the cliff edge, and a tenth of a second is enough for it to
		// crash.
		Put("Bus", -20, 0);
		Wait(0.1f);
		Assert.True(C<game>("game").crashed);
		Assert.True(O("FailedScreen").activeSelf);
		Assert.Equal("Drive more carefully next time. Please try again!", C<Text>("TextTooManyMistakes").text);
		Wait(1);
		Assert.Equal(1, Count("Interstitial shown"));
		Assert.Equal(0f, Time.timeScale);
		// R reloads the level, so the scene line is printed a second time.
		Engine.Press(KeyCode.R);
		Assert.Equal(2, Count("Scene Level1_Main"));
	}

	/// <summary>
	/// Drives the bus into the barrier at x = 18.5 at the given x speed, then puts it back at the
	/// origin and waits. That ends the box overlap, so the next call begins a new one; Physics.Step
	/// reports only overlaps that begin.
	/// </summary>
	static void HitBarrier(float speed)
	{
		Put("Bus", 18.5f, 0, speed);
		Wait(0.05f);
		Put("Bus", 0, 0);
		Wait(0.05f);
	}

	[Fact]
	public void HardHitsCostXPAndMinus500FailsTheLevel()
	{
		Load("Level1_Main");
		Experience xp = C<Experience>("game");
		// At 5 m/s (18 km/h) each hit costs 100 XP: four hits give -400, and a fifth gives -500,
		// which fails the level.
		for (int i = 0; i < 4; i++)
			HitBarrier(5);
		Assert.Equal(-400, xp.currentLevelXP);
		Assert.False(O("FailedScreen").activeSelf);
		HitBarrier(5);
		Assert.Equal(-500, xp.currentLevelXP);
		Assert.True(O("FailedScreen").activeSelf);
		// The fail screen's sequence runs once and ends.
		Wait(2);
		Assert.Equal(0f, Time.timeScale);
		// Two seconds later no coroutine is left running and time is still stopped.
		Assert.Empty(Engine.routines);
	}

	[Fact]
	public void AHitAtNineKmhCostsNothing()
	{
		Load("Level1_Main");
		// 2.5 m/s times 3.6 is 9 km/h.
		HitBarrier(2.5f);
		Assert.Equal(0, C<Experience>("game").currentLevelXP);
	}

	[Fact]
	public void TheBusBoardsAtEachStopAndTheLastStopWinsTheLevel()
	{
		Load("Level1_Main", () => PlayerPrefs.SetInt("xpTotal", 1000));
		CameraSwitcher cameras = C<CameraSwitcher>("_GameManager");
		CarControllerV2 bus = C<CarControllerV2>("Bus");
		Assert.True(O("BusStop1").activeSelf);
		Assert.False(O("BusStop2").activeSelf || O("BusStop3").activeSelf);
		// Stop 1 sits at z = 50. Stopped there, the bus hands the view to the station camera,
		// loses control and the GUI, and the stop plays its door clip.
		Put("Bus", 0, 50);
		Wait(0.1f);
		Assert.True(cameras.BusStationCamera.enabled && !cameras.MainCamera.enabled);
		Assert.False(bus.canControl || O("GUI").activeSelf);
		Assert.True(C<AudioSource>("BusStop1").isPlaying);
		Assert.Same(C<AudioSource>("BusStop1").clip, C<Objective1>("BusStop1").soundBusDoorOpen);
		// The people show at 1.8 s and are gone by 2 s. About 3 s later the stop count drops from
		// 3 to 2, 200 XP is credited, the next stop activates and driving resumes.
		Wait(1.8f);
		Assert.True(O("People").activeSelf);
		Wait(0.2f);
		Assert.False(O("People").activeSelf);
		Assert.Equal("3", C<Text>("BusStopsText").text);
		Wait(3);
		Assert.Equal("2", C<Text>("BusStopsText").text);
		Assert.Equal(200, C<Experience>("game").currentLevelXP);
		Assert.True(O("BusStop2").activeSelf && !O("BusStop1").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("NextBusStation"));
		Assert.True(bus.canControl && O("GUI").activeSelf && cameras.MainCamera.enabled);
		// The next stops lie at z = 100 and z = 150, and 5.2 s covers each boarding sequence.
		Put("Bus", 0, 100);
		Wait(5.2f);
		Assert.Equal("1", C<Text>("BusStopsText").text);
		Put("Bus", 0, 150);
		Wait(5.2f);
		// At the last stop the finish camera takes over, the engine and reverse alarm are muted,
		// music plays, and the saved XP total rises from 1000 to 1600.
		Assert.True(cameras.LevelFinishCamera.enabled && !cameras.MainCamera.enabled && !cameras.BusStationCamera.enabled);
		Assert.Equal(0f, bus.engineAudio.volume);
		Assert.Equal(0f, bus.reverseAlarm.volume);
		Assert.True(C<AudioSource>("Music").isPlaying);
		Assert.Equal(1600, PlayerPrefs.GetInt("xpTotal"));
		Assert.True(O("WinScreen").activeSelf);
	}

	[Fact]
	public void StopsWithoutPeopleStillCountAndTheLastOneWins()
	{
		Load("Level1_Main");
		// Renames every object called People until the lookup finds none, so no stop has people to
		// show.
		for (GameObject people = O("People"); people != null; people = O("People"))
			people.name = "Crowd";
		for (int i = 1; i <= 3; i++)
		{
			Put("Bus", 0, 50 * i);
			Wait(5.2f);
		}
		Assert.Equal("0", C<Text>("BusStopsText").text);
		Assert.True(O("WinScreen").activeSelf);
	}

	[Fact]
	public void TheBusDoesNotBoardWhileMovingAtFiveKmh()
	{
		Load("Level1_Main");
		// 1.39 m/s is about 5 km/h; moving at that speed at the stop does not start boarding.
		Put("Bus", 0, 50, 0, 1.39f);
		Wait(0.1f);
		Assert.True(O("GUI").activeSelf);
		Assert.True(C<CarControllerV2>("Bus").canControl);
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		Load("Level1_Main");
		Engine.Press(KeyCode.Escape);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(O("Pause").activeSelf);
		Assert.False(O("GUI").activeSelf || O("MobileGUI").activeSelf);
		Engine.Press(KeyCode.Escape);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(O("Pause").activeSelf);
		Assert.True(O("GUI").activeSelf && O("MobileGUI").activeSelf);
		// A third Escape pauses again, so the direct UnpauseGame call has a pause to undo.
		Engine.Press(KeyCode.Escape);
		C<PauseMenu>("_GameManager").UnpauseGame();
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheSlowDownZoneShowsItsScreenThenGoes()
	{
		Load("Level1_Main");
		Assert.False(O("SlowDownScreen").activeSelf);
		// The slow-down zone is at x = 40. Its screen shows for less than 1.7 s, and the zone
		// object is then destroyed.
		Put("Bus", 40, 0);
		Wait(0.1f);
		Assert.True(O("SlowDownScreen").activeSelf);
		Wait(1.6f);
		Assert.False(O("SlowDownScreen").activeSelf);
		Assert.Null(O("SlowDownZone"));
	}

	[Fact]
	public void WheelsSitOnTheGroundSteerAndSpin()
	{
		Load("Level1_Main");
		Transform wheel = O("FrontLeft").transform;
		// The wheel centre starts 0.5 above the ground, the collider's default radius.
		Assert.Equal(0.5f, wheel.position.y, 3);
		// A 90 degree steer angle turns the wheel's x axis onto -z. Moving forward at 2 m/s then
		// changes its up vector from one frame to the next as it spins.
		C<WheelCollider>("FrontLeftCollider").steerAngle = 90;
		Put("Bus", 0, 0, 0, 2);
		Engine.Frame();
		Vector3 up = wheel.rotation * Vector3.up;
		Assert.Equal(-1, (wheel.rotation * new Vector3(1, 0, 0)).z, 3);
		Engine.Frame();
		Assert.NotEqual(up, wheel.rotation * Vector3.up);
		// With the bus raised to y = 5 and no speed, the wheel follows to y = 5.2.
		Put("Bus", 0, 0, 0, 0, 5);
		Engine.Frame();
		Assert.Equal(5.2f, wheel.position.y, 3);
	}
}

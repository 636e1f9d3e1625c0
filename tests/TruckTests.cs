/*
 * Plays the trailer levels with the truck. Joysticks are set through Joy and the truck and trailer
 * are moved with Put. The checks read wheel torques and angles, coupling state, win and fail
 * screens, saved unlocks and the finish camera.
 */
using UnityEngine;
using Xunit;

public class TruckTests : Play
{
	[Fact]
	public void TheTruckDrivesBrakesReversesSteersAndCrashes()
	{
		Load("Level2_Main");
		Car0 truck = C<Car0>("Truck");
		// One tap on the gas drives all four wheels.
		Joy("JoyGas", 0, 1);
		Engine.Frame();
		Assert.True(truck.backLeft.motorTorque > 0 && truck.backRight.motorTorque > 0);
		Assert.True(truck.frontLeft.motorTorque > 0 && truck.frontRight.motorTorque > 0);
		Joy("JoyGas", 0, 0);
		Put("Truck", 0, 0, 0, 2);
		Engine.Frame();
		// Braking while moving forward at 2 m/s sets a brake torque of 1000 and no motor torque.
		// Braking at rest reverses instead, giving negative motor torque and no brake.
		Joy("JoyBrake", 0, 1);
		Engine.Frame();
		Assert.Equal(1000f, truck.frontLeft.brakeTorque);
		Assert.Equal(0f, truck.frontLeft.motorTorque);
		Joy("JoyBrake", 0, 0);
		Put("Truck", 0, 0);
		Engine.Frame();
		Joy("JoyBrake", 0, 1);
		Engine.Frame();
		Assert.Equal(0f, truck.frontLeft.brakeTorque);
		Assert.True(truck.backRight.motorTorque < 0);
		Joy("JoyBrake", 0, 0);
		// Full right steer reaches about 20 degrees at 0.5 s and stops at 30 by 1.5 s.
		Joy("JoySteer", 1, 1);
		Wait(0.5f);
		Assert.Equal(20f, truck.frontLeft.steerAngle, 0);
		Wait(1);
		Assert.Equal(30f, truck.frontRight.steerAngle);
		// The cone at x = 10 crashes the truck, after which the gas gives no torque.
		Put("Truck", 10, 0);
		Engine.Frame();
		Assert.True(C<game>("game").crashed);
		Joy("JoyGas", 0, 1);
		Engine.Frame();
		Assert.Equal(0f, truck.backLeft.motorTorque);
	}

	[Fact]
	public void ALostObjectRestartsTheLevelAfterTheDelay()
	{
		Load("Level2_Main");
		// After LostObject the controls are dead, and the level reloads between 2.9 and 3.1 s
		// later.
		C<Car0>("Truck").LostObject();
		Joy("JoyGas", 0, 1);
		Wait(2.9f);
		Assert.Equal(0f, C<Car0>("Truck").backLeft.motorTorque);
		Assert.Equal(1, Count("Scene Level2_Main"));
		Wait(0.2f);
		Assert.Equal(2, Count("Scene Level2_Main"));
	}

	[Fact]
	public void TheConnectJoystickCouplesAndUncouplesTheTrailer()
	{
		Load("Level2_Main");
		Transform guide = O("Guide").transform, hook = O("Hook").transform;
		// From z = -2.2 the guide moves to about z = -5.45 by 0.25 s and couples by 0.6 s. Once
		// coupled, it follows the hook when the truck moves.
		Put("Truck", 0, -2.2f);
		Joy("JoyConnect", 0, 1);
		Wait(0.25f);
		Assert.InRange(guide.position.z, -5.47f, -5.44f);
		Wait(0.35f);
		Assert.True(C<game>("game").connected);
		Put("Truck", 3, 5);
		Engine.Frame();
		Assert.Equal(hook.position, guide.position);
		// Releasing the joystick and tapping it again uncouples the trailer and detaches the guide
		// from its parent.
		Joy("JoyConnect", 0, 0);
		Engine.Frame();
		Joy("JoyConnect", 0, 1);
		Engine.Frame();
		Engine.Frame();
		Assert.False(C<game>("game").connected);
		Assert.Null(guide.parent);
	}

	[Fact]
	public void TheGuideOutOfReachDoesNotCouple()
	{
		Load("Level2_Main");
		// At z = -1.8 the guide is out of reach, so no coupling happens.
		Put("Truck", 0, -1.8f);
		Joy("JoyConnect", 0, 1);
		Wait(0.1f);
		Assert.False(C<game>("game").connected);
	}

	[Fact]
	public void TheTrailerHittingAConeCrashesTheCar()
	{
		Load("Level2_Main");
		Put("Trailer", 10, 0);
		Engine.Frame();
		Assert.True(C<Car>("Truck").crashed);
		Assert.True(O("FailedScreen").activeSelf);
	}

	[Theory]
	[InlineData("Level2_Main")]
	[InlineData("Level3_Main")]
	public void ATrailerLevelIsWonOnlyWithTruckAndTrailerParked(string level)
	{
		Load(level);
		// Parking the truck at z = 40 is not enough; the trailer must also sit at z = 28.
		Put("Truck", 0, 40);
		Wait(0.1f);
		Assert.True(C<game>("game").carParked);
		Assert.False(O("WinScreen").activeSelf);
		Put("Trailer", 0, 28);
		Wait(0.1f);
		Assert.True(O("WinScreen").activeSelf);
	}

	[Theory]
	[InlineData(40, 0.2f)]
	[InlineData(46, 0)]
	public void TheTruckIsNotParkedWhenTooFastOrOutOfTheSpot(float z, float speed)
	{
		Load("Level2_Main");
		// Moving at 0.2 m/s at z = 40, or stopping at z = 46, leaves the truck unparked.
		Put("Truck", 0, z, 0, speed);
		Engine.Frame();
		Assert.False(C<game>("game").carParked);
	}

	[Fact]
	public void WinningTheHighestUnlockedLevelUnlocksTheNext()
	{
		// Winning level 2 with 3 unlocked in world 2 raises the unlock to 4, disables the
		// controller and shows one interstitial within 1.1 s. With LevelID 1 the unlock stays at
		// 3.
		Load("Level2_Main", () => { PlayerPrefs.SetInt("LevelID", 2); PlayerPrefs.SetInt("World2_LevelNum", 3); });
		Put("Truck", 0, 40);
		Put("Trailer", 0, 28);
		Wait(1.1f);
		CarControllerV2 controller = C<CarControllerV2>("Truck");
		Assert.False(controller.enabled || controller.canControl);
		Assert.True(C<Car>("Truck").clear);
		Assert.True(O("WinScreen").activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("World2_LevelNum"));
		Assert.Equal(1, Count("Interstitial shown"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothing()
	{
		Load("Level2_Main", () => { PlayerPrefs.SetInt("LevelID", 1); PlayerPrefs.SetInt("World2_LevelNum", 3); });
		Put("Truck", 0, 40);
		Put("Trailer", 0, 28);
		Wait(0.1f);
		Assert.True(O("WinScreen").activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("World2_LevelNum"));
	}

	[Fact]
	public void TheFinishCameraCirclesTheCrashedCar()
	{
		Load("Level2_Main");
		Transform camera = O("LevelFinishCamera").transform;
		// The finish camera holds still until the crash. It then moves while keeping its starting
		// distance from the car at (10, 0, 0), and faces it.
		Vector3 start = camera.position;
		Wait(0.2f);
		Assert.Equal(start, camera.position);
		Put("Truck", 10, 0);
		Wait(0.5f);
		Vector3 toCar = new Vector3(10, 0, 0) - camera.position;
		Assert.NotEqual(start, camera.position);
		Assert.Equal(Vector3.Distance(start, new Vector3(10, 0, 0)), toCar.magnitude, 3);
		Assert.Equal(0, Vector3.Distance(toCar.normalized, camera.rotation * new Vector3(0, 0, 1)), 3);
	}
}

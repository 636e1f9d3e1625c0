// Stand-in for the bought vehicle controller, not the real one: it holds the switches and sound
// sources the car scripts set, and works out the car's speed; it drives nothing.
using UnityEngine;

[System.Serializable]
public class CarControllerV2 : MonoBehaviour
{
	public bool canControl = true;
	public bool mobileController;
	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;
	public bool andHandBrake;
	public AudioSource engineAudio;
	public AudioSource skidAudio;
	public AudioSource crashAudio;
	public AudioSource reverseAlarm;

	// The car's speed in km/h, from its rigidbody's velocity in m/s.
	public float Speed
	{
		get { return rigidbody.velocity.magnitude * 3.6f; }
	}
}

/*
 * Keeps a vibration setting in the "DeviceVibration" preference as 0 or 1 and restores it on
 * Awake; VibrationOn and VibrationOff store the new state at once.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class VibrationOnOff : MonoBehaviour {

	public int vibrationState;

	public Toggle vibrationToggleOn;
	public Toggle vibrationToggleOff;


	bool deviceVibration;

	// Use this for initialization
	public virtual void Awake() {
		vibrationState = PlayerPrefs.GetInt ("DeviceVibration");

		// A missing key reads as 0, so vibration defaults to off; any nonzero stored value counts
		// as on and is rewritten as 1.
		if(vibrationState == 0)
		{
			VibrationOff ();
		}
		else
		{
			VibrationOn ();
		}

	}

	public virtual void VibrationOff() {
		deviceVibration = false;
		vibrationState = 0;
		PlayerPrefs.SetInt("DeviceVibration", vibrationState);
	}

	public virtual void VibrationOn() {
		deviceVibration = true;
		vibrationState = 1;
		PlayerPrefs.SetInt("DeviceVibration", vibrationState);
	}

}

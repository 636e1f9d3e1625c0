/*
 * Applies one of three saved control schemes to the car controller and highlights the matching
 * button image. Awake reads the CarControlsOption preference and finds the three images. Start
 * then finds the car by its tag and applies the saved scheme. After that, each UseControl method
 * can be called again to switch schemes. Each scheme sets the controller flags, makes its own
 * image opaque yellow, dims the other two to translucent white and saves its number.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Controls : MonoBehaviour
{
public int controlsNumber;
public Image controls0;
public Image controls1;
public Image controls2;
public CarControllerV2 carControllerV2Script;

public void Awake ()
{
	controlsNumber = PlayerPrefs.GetInt("CarControlsOption");
	
	controls0		= GameObject.Find("Controls0").GetComponent<Image>();
	controls1		= GameObject.Find("Controls1").GetComponent<Image>();
	controls2		= GameObject.Find("Controls2").GetComponent<Image>();
}

public void Start ()
{
carControllerV2Script = GameObject.FindGameObjectWithTag("car").GetComponent<CarControllerV2>();

// Out-of-range values are clamped to the nearest scheme. A missing key reads as 0, so -1 or 0
// picks scheme 0 and 5 picks scheme 2.
if (controlsNumber <= 0)
{
	UseControl0();
}
	else if (controlsNumber == 1)
{
	UseControl1();
}
else if (controlsNumber >= 2)
{
	UseControl2();
}

}

// *** CONTROLS 0 ***
public void UseControl0()
{
	// The schemes differ only in the accelerometer and wheel flags; mobileController is true in
	// all three. These methods dereference the car found in Start, so they need Start to have run
	// first.
	carControllerV2Script.mobileController = true;
	carControllerV2Script.useAccelerometerForSteer = false;
	carControllerV2Script.steeringWheelControl = false;
	controls0.color = new Color32(255, 255, 0, 255);
	controls1.color = new Color32(255, 255, 255, 170);
	controls2.color = new Color32(255, 255, 255, 170);
	controlsNumber = 0;
	PlayerPrefs.SetInt("CarControlsOption", controlsNumber);
}

// *** CONTROLS 1 ***
public void UseControl1()
{
	carControllerV2Script.mobileController = true;
	carControllerV2Script.useAccelerometerForSteer = false;
	carControllerV2Script.steeringWheelControl = true;
	controls0.color = new Color32(255, 255, 255, 170);
	controls1.color = new Color32(255, 255, 0, 255);
	controls2.color = new Color32(255, 255, 255, 170);
	controlsNumber = 1;
	PlayerPrefs.SetInt("CarControlsOption", controlsNumber);
}

// *** CONTROLS 2 ***
public void UseControl2()
{
	carControllerV2Script.mobileController = true;
	carControllerV2Script.useAccelerometerForSteer = true;
	carControllerV2Script.steeringWheelControl = false;
	controls0.color = new Color32(255, 255, 255, 170);
	controls1.color = new Color32(255, 255, 255, 170);
	controls2.color = new Color32(255, 255, 0, 255);
	controlsNumber = 2;
	PlayerPrefs.SetInt("CarControlsOption", controlsNumber);
}

}

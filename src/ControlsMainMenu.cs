/*
 * Menu-side version of the control-scheme picker: it only highlights and saves the choice, with no
 * car involved. Awake loads the saved option and finds the three images and the settings panel.
 * Start highlights the saved scheme and then hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ControlsMainMenu : MonoBehaviour
{
public int controlsNumber;
public Image controls0;
public Image controls1;
public Image controls2;
public GameObject settingsPanel;

public void Awake ()
{
	controlsNumber = PlayerPrefs.GetInt("CarControlsOption");
	
	controls0		= GameObject.Find("Controls0").GetComponent<Image>();
	controls1		= GameObject.Find("Controls1").GetComponent<Image>();
	controls2		= GameObject.Find("Controls2").GetComponent<Image>();
	
	settingsPanel		= GameObject.Find("SettingsPanel");
}

public void Start ()
{
	// As in play, values below 0 map to scheme 0 and values above 2 map to scheme 2.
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

	// GameObject.Find returns only active objects, so the panel and its images must start active
	// for Awake to find them. The panel is hidden only after those lookups.
	settingsPanel.SetActive(false);
}

// *** CONTROLS 0 ***
public void UseControl0()
{
	controls0.color = new Color32(255, 255, 0, 255);
	controls1.color = new Color32(255, 255, 255, 170);
	controls2.color = new Color32(255, 255, 255, 170);
	controlsNumber = 0;
	PlayerPrefs.SetInt("CarControlsOption", controlsNumber);
}

// *** CONTROLS 1 ***
public void UseControl1()
{
	controls0.color = new Color32(255, 255, 255, 170);
	controls1.color = new Color32(255, 255, 0, 255);
	controls2.color = new Color32(255, 255, 255, 170);
	controlsNumber = 1;
	PlayerPrefs.SetInt("CarControlsOption", controlsNumber);
}

// *** CONTROLS 2 ***
public void UseControl2()
{
	controls0.color = new Color32(255, 255, 255, 170);
	controls1.color = new Color32(255, 255, 255, 170);
	controls2.color = new Color32(255, 255, 0, 255);
	controlsNumber = 2;
	PlayerPrefs.SetInt("CarControlsOption", controlsNumber);
}

}

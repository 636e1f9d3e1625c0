/*
 * Toggles a pause state when Escape is released. Pausing shows the pause screen, hides both HUD
 * objects and sets Time.timeScale to 0; unpausing reverses each step.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenu : MonoBehaviour
{
	private bool otherScreen;
	private bool isPaused;
	public GameObject pauseScreen;
	public GameObject gui;
	public GameObject mobileGUI;


public void Awake () 
{
pauseScreen			= GameObject.Find("Pause");
gui 				= GameObject.Find("GUI");
mobileGUI 			= GameObject.Find("MobileGUI");
}


public void Start ()
{
	// All three objects must be active when Find runs in Awake, so the pause screen is hidden only
	// here, afterwards.
	pauseScreen.SetActive(false);
	isPaused = false;
	otherScreen = false;
}

public void Update ()
{
	// Input is not scaled by time, so Escape is still read while timeScale is 0 and can unpause.
	if (Input.GetKeyUp(KeyCode.Escape) && !isPaused && !otherScreen)
	{
		PauseGame();
	}
	else if (Input.GetKeyUp(KeyCode.Escape) && isPaused)
	{
		UnpauseGame();
	}
}

public void PauseGame()
{
	isPaused = true;
	pauseScreen.SetActive(true);
	gui.SetActive(false);
	mobileGUI.SetActive(false);
	Time.timeScale = 0;
}

public void UnpauseGame()
{
	Time.timeScale = 1;
	isPaused = false; 
	pauseScreen.SetActive(false);
	gui.SetActive(true);
	mobileGUI.SetActive(true);
}

}

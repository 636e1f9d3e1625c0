/*
 * Toggles a quit confirmation panel with the Escape key and exposes QuitGame to close the
 * application.
 */
using UnityEngine;

[System.Serializable]
public class QuitHomeScreen : MonoBehaviour {
	
	public GameObject quitScreen;
	bool isQuitScreen;

	// Use this for initialization
	public virtual void Awake() {
		quitScreen.SetActive (false);
	}

	// Update is called once per frame
	public virtual void Update () {
		// Both branches test the same key release and the flag picks which one runs, so one press
		// opens the panel and the next closes it.
		if(Input.GetKeyUp(KeyCode.Escape) && !isQuitScreen)
		{
			ShowQuitScreen ();
		}
		else if(Input.GetKeyUp(KeyCode.Escape) && isQuitScreen)
		{
			HideQuitScreen ();
		}
	}

	public virtual void ShowQuitScreen() {
		isQuitScreen = true;
		quitScreen.SetActive (true);
	}

	public virtual void HideQuitScreen() {
		isQuitScreen = false;
		quitScreen.SetActive (false);
	}

	public virtual void QuitGame() {
		Application.Quit();
	}
}

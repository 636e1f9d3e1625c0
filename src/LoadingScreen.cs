/*
 * Awake shows the levels panel and hides the loading screen; ShowLoadingScreen swaps the two.
 */
using UnityEngine;

[System.Serializable]
public class LoadingScreen : MonoBehaviour {
	
	public GameObject levelsPanel;
	public GameObject loadingScreen;

	bool isLoadingScreenOn = true;
	
	// Use this for initialization
	public virtual void Awake() {
		levelsPanel.SetActive(true);
		loadingScreen.SetActive(false);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// The flag starts true and ShowLoadingScreen clears it, so after the first call Update
		// reapplies the swap every frame.
		if(!isLoadingScreenOn)
			ShowLoadingScreen ();
	}
    
    public virtual void ShowLoadingScreen () {
		levelsPanel.SetActive(false);
		loadingScreen.SetActive(true);
		isLoadingScreenOn = false;
	}
}

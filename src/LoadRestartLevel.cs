/*
 * Shows a loading screen, then loads a scene by name or reloads the current scene by its index.
 */
using UnityEngine;

[System.Serializable]
public class LoadRestartLevel : MonoBehaviour
{
public GameObject LoadingScreen;

public void LoadLevel(string level)
{
this.LoadingScreen.SetActive(true);
	Application.LoadLevel(level);
}

public void RestartLevel()
{
this.LoadingScreen.SetActive(true);
	Application.LoadLevel(Application.loadedLevel);
}
}

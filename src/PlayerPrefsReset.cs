/*
 * Releasing R erases every saved preference and reloads the current scene, so its components start
 * again from the cleared values.
 */
using UnityEngine;

[System.Serializable]
public class PlayerPrefsReset : MonoBehaviour
{

public void Update ()
{
	if (Input.GetKeyUp(KeyCode.R))
	{
		DeletePlayerPrefs();
		Debug.Log("********************** PlayerPrefs DELETED");
	}
}

public void DeletePlayerPrefs()
{
PlayerPrefs.DeleteAll();
Application.LoadLevel(Application.loadedLevel);
}

}

using UnityEngine;

/// <summary>
/// Switches the level's cameras: the driving camera, the bus-station camera and the level-finish
/// camera.
/// </summary>
[System.Serializable]
public class CameraSwitcher : MonoBehaviour
{
public Camera MainCamera;
public Camera BusStationCamera;
public Camera LevelFinishCamera;

public void BusStationCameraOn ()
{
	MainCamera.enabled = false;
	BusStationCamera.enabled = true;
}

public void BusStationCameraOff ()
{
	BusStationCamera.enabled = false;
	MainCamera.enabled = true;
}

public void LevelFinishCameraOn ()
{
	// Only the level-finish camera stays on.
	MainCamera.enabled = false;
	BusStationCamera.enabled = false;
	LevelFinishCamera.enabled = true;
}

}

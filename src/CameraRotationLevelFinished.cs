using System;

using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class CameraRotationLevelFinished : MonoBehaviour
{
	public GameObject target;
	public float rotationSpeed = 0.2f;
	
	private Vector3 point;
	private game gameScript;
	
	// Bool to determine if we got a position
	public bool hasPosition;

	private CameraSwitcher cameraSwitcherScript;

	public virtual void Start()
	{
		target = GameObject.FindGameObjectWithTag("car");
		cameraSwitcherScript = GameObject.Find ("_GameManager").GetComponent<CameraSwitcher>();
		gameScript = GameObject.FindGameObjectWithTag ("game").GetComponent<game>();

		hasPosition = false;
	}

	public virtual void Update()
	{
		//Rotate the Camera around the Target
		if (cameraSwitcherScript.LevelFinishCamera.enabled || gameScript.crashed) {
			if(!hasPosition)
			{
				// Get a position and rotate the Camera around that position
				point = target.transform.position;
				transform.LookAt(point);
				hasPosition = true;
			} 

			transform.RotateAround(point, Vector3.up, 20 * Time.deltaTime * rotationSpeed);
		}
	}
}

/*
 * Completes a bus station stop. Once the car rests inside this object's collider, it runs a short
 * scene that takes away control, hides the GUI, plays the door sound and removes the waiting
 * people. It then marks the current station done in ObjectiveManager, which rewards the player and
 * activates the next station. The station index comes from the NextBusStation player preference
 * that ObjectiveManager keeps.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class Objective : MonoBehaviour
{
	#region Fields
	
	ObjectiveManager objManager;
	game gameScript;
	CarControllerV2 carControllerV2Script;
	public bool objectiveCompleted;
	/// <summary>
	/// Set once the stop scene starts, so the scene runs at most once for this object.
	/// </summary>
	public bool BusStationAnimationCompleted;

	//Our Camera Switcher used for Camera Manipulation
	CameraSwitcher cameraSwitcherScript;
	public GameObject peopleBusStation;
	public AudioClip soundBusDoorOpen;
	public bool isSoundBusFinished;
	public GameObject gui;
	public GameObject mobileGUI;
	public int curBusStation;
	
	#endregion

	#region Methods
	
	public virtual void Awake()
	{
		BusStationAnimationCompleted = false;
	}
	
	// Use this for initialization
	public virtual void Start()
	{
		gui = GameObject.Find ("GUI");
		mobileGUI = GameObject.Find ("MobileGUI");

		objManager = GameObject.Find ("game").GetComponent<ObjectiveManager> ();
		gameScript = GameObject.FindGameObjectWithTag ("game").GetComponent<game> ();
		carControllerV2Script = GameObject.FindGameObjectWithTag ("car").GetComponent<CarControllerV2> ();
		cameraSwitcherScript = GameObject.Find ("_GameManager").GetComponent<CameraSwitcher>();

		peopleBusStation = GameObject.Find ("People");
		if(peopleBusStation != null)
			peopleBusStation.SetActive (true);

		soundBusDoorOpen = GetComponent<AudioSource> ().clip;

		curBusStation = PlayerPrefs.GetInt ("NextBusStation");
		
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		int sensorCount = 0;
		Bounds parkingSpot;
		GameObject carObject;
		float parkingMeasure;
		
		carObject = GameObject.FindGameObjectWithTag ("car");
		if(carObject)
		{
			parkingSpot = gameObject.collider.bounds;
			GameObject[] carSensors;
			carSensors = GameObject.FindGameObjectsWithTag ("carsensor");
			foreach(GameObject carSensor in carSensors)
			{
				if(parkingSpot.Contains (carSensor.transform.position))
				{
					sensorCount ++;
				}
			}
			if(sensorCount >= 4)
			{
				parkingMeasure = carObject.rigidbody.velocity.magnitude * 3.6f;
				// At 1.2 m/s the measure is 4.32 km/h, under the 5 limit. After the first run,
				// BusStationAnimationCompleted sends later frames to the else branch, so
				// objectiveCompleted is true only on the frame the scene starts.
				if(parkingMeasure < 5 && !BusStationAnimationCompleted)
				{
					objectiveCompleted = true;
					// Read again here because ObjectiveManager advances the stored index after
					// each station, so the value from Start may be out of date.
					curBusStation = PlayerPrefs.GetInt ("NextBusStation");
					StartCoroutine(BusStationAnimation());
					BusStationAnimationCompleted = true;
				}
				else
					objectiveCompleted = false;
			}
			else
				objectiveCompleted = false;
		}
	}

	//Changes the Camera and let's the bus station NPC's cross the Street when the Truck hits a Bus Station.
	public virtual IEnumerator BusStationAnimation()
	{
		cameraSwitcherScript.BusStationCameraOn ();
		carControllerV2Script.canControl = false;
		carControllerV2Script.andHandBrake = true;

		//Change the GUI
		gui.SetActive (false);
		mobileGUI.SetActive (false);

		if(!isSoundBusFinished)
		{
			audio.PlayOneShot (soundBusDoorOpen);
			isSoundBusFinished = true;
		}

		yield return new WaitForSeconds(2);
		if(peopleBusStation != null)
			peopleBusStation.SetActive (false);
		yield return new WaitForSeconds(3);

		// Setting this flag hands over to ObjectiveManager's Update, which gives the reward,
		// deactivates this station and clears the flag.
		objManager.isObjectiveCompleted [curBusStation] = true;
		//Final Change of Camera
		cameraSwitcherScript.BusStationCameraOff ();
		mobileGUI.SetActive (true);
		gui.SetActive (true);

		carControllerV2Script.canControl = true;
		carControllerV2Script.andHandBrake = false;
	}
	#endregion
}

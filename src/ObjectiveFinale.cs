/*
 * Handles the last bus station the same way as the regular stop script. When the car rests inside
 * this object's collider at under 5 km/h, a scene takes control away, hides the GUI, plays the
 * door sound and removes the waiting people, then marks the station done in ObjectiveManager.
 * Instead of handing control back, it switches to the level finish camera, silences the car's
 * sounds and starts the background music.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class ObjectiveFinale : MonoBehaviour
{
	#region Fields
	
	ObjectiveManager objManager;
	game gameScript;
	CarControllerV2 carControllerV2Script;
	public bool objectiveCompleted;
	public bool BusStationAnimationCompleted;
	
	//Our Camera Switcher used for Camera Manipulation
	CameraSwitcher cameraSwitcherScript;
	public GameObject peopleBusStation;
	public AudioClip soundBusDoorOpen;
	public bool isSoundBusFinished;
	public GameObject gui;
	public GameObject mobileGUI;
	
	public int curBusStation;
	
	public AudioSource musicBackground;
	
	#endregion
	
	#region Methods
	
	public virtual void Awake()
	{
		BusStationAnimationCompleted = false;
	}
	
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
		
		// Music is looked up by object name; when none exists, musicBackground keeps its inspector
		// value and may stay null, which the end of the scene checks for.
		if(GameObject.Find ("Music") != null)
			musicBackground = GameObject.Find ("Music").GetComponent<AudioSource>();
	}
	
	
	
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
				if(parkingMeasure < 5 && !BusStationAnimationCompleted)
				{
					objectiveCompleted = true;
					curBusStation = PlayerPrefs.GetInt ("NextBusStation");
					// BusStationAnimationCompleted is set right after this, so a car that keeps
					// standing in the bounds does not start the scene again.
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
	
	public virtual IEnumerator BusStationAnimation()
	{
		cameraSwitcherScript.BusStationCameraOn ();
		carControllerV2Script.canControl = false;
		carControllerV2Script.andHandBrake = true;
		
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
		
		objManager.isObjectiveCompleted [curBusStation] = true;
		
		// From here on, control, handbrake and GUI stay as the scene left them: car control off,
		// handbrake on and both GUI objects hidden.
		cameraSwitcherScript.LevelFinishCameraOn ();
		carControllerV2Script.engineAudio.audio.volume = 0f;
		carControllerV2Script.skidAudio.audio.volume = 0f;
		carControllerV2Script.crashAudio.audio.volume = 0f;
		carControllerV2Script.reverseAlarm.audio.volume = 0f;
		
		// Play is skipped if the music is already running, so it does not restart from the
		// beginning.
		if(musicBackground != null && !musicBackground.isPlaying)
			musicBackground.Play ();
	}
	
	#endregion
}

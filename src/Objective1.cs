/*
 * Detects when the bus stops inside this object's collider and plays a bus station sequence. Each
 * frame, Update counts the car sensors inside the bounds, checks the speed, and starts
 * BusStationAnimation once. That coroutine takes away player control and the GUI, plays the door
 * sound, and hides the waiting passengers. It then marks the current station complete in the
 * objective manager and gives control back. The station index comes from the "NextBusStation"
 * preference.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Objective1 : MonoBehaviour {

	ObjectiveManager objManager;
	game gameScript;
	CarControllerV2 carControllerV2Script;

	public bool objectiveCompleted;
	public bool BusStationAnimationCompleted;

	CameraSwitcher cameraSwitcherScript;
	public GameObject peopleBusStation;

	public AudioClip soundBusDoorOpen;

	public bool isSoundBusFinished;

	public GameObject gui;
	public GameObject mobileGUI;

	public int curBusStation;


	// Use this for initialization
	public virtual void Awake() {
		BusStationAnimationCompleted = false;
	}
	
	public virtual void Start () {
		gui = GameObject.Find("GUI");
		mobileGUI = GameObject.Find("MobileGUI");

		objManager = GameObject.Find("game").GetComponent<ObjectiveManager>();
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
		carControllerV2Script = GameObject.FindGameObjectWithTag("car").GetComponent<CarControllerV2>();
		cameraSwitcherScript = GameObject.Find("_GameManager").GetComponent<CameraSwitcher>();

		peopleBusStation.SetActive(true);

		curBusStation = PlayerPrefs.GetInt("NextBusStation");
	}
	
	// Update is called once per frame
	public virtual void Update () {
		int sensorCount = 0;
		Bounds parkingSpot;
		float velKmh;
		GameObject carObject = GameObject.FindGameObjectWithTag("car");
		if(carObject) {
			parkingSpot = gameObject.collider.bounds;
			GameObject[] sensors = GameObject.FindGameObjectsWithTag("carsensor");
			foreach(GameObject sensor in sensors) {
				if(parkingSpot.Contains(sensor.transform.position)) {
					sensorCount++;
				}
			}
			// At least four tagged sensor positions must lie inside the bounds before the speed is
			// checked.
			if(sensorCount >= 4) {
				// Velocity is in metres per second, and multiplying by 3.6 gives km/h, so 1.2 m/s
				// becomes 4.32 km/h, under the 5 km/h limit.
				velKmh = carObject.rigidbody.velocity.magnitude * 3.6f;
				if(velKmh < 5 && !BusStationAnimationCompleted) {
					objectiveCompleted = true;
					curBusStation = PlayerPrefs.GetInt("NextBusStation");
					Debug.Log("Obiective 1 >     curBusStation = " + curBusStation);
					StartCoroutine(BusStationAnimation());

					// Set right after starting the coroutine so later frames cannot start it again
					// while the flag stays true; from then on the else branch keeps
					// objectiveCompleted false.
					BusStationAnimationCompleted = true;

				}
				else {
					objectiveCompleted = false;
				}
			}
			else {
				objectiveCompleted = false;
			}
		}
	}


	public virtual IEnumerator BusStationAnimation() {

		//SHOW ANIMATION
		cameraSwitcherScript.BusStationCameraOn ();
		carControllerV2Script.canControl = false;

		gui.SetActive(false);
		mobileGUI.SetActive(false);
		
		// ANIMATION
		if(!isSoundBusFinished) {
			audio.PlayOneShot(soundBusDoorOpen);
			isSoundBusFinished = true;
		}
		
		yield return new WaitForSeconds(2);

		peopleBusStation.SetActive(false);

		yield return new WaitForSeconds(3);
		
		// curBusStation is used as an index here, so it must fall within the manager's array.
		objManager.isObjectiveCompleted[curBusStation] = true;
		cameraSwitcherScript.BusStationCameraOff ();
		mobileGUI.SetActive(true);
		gui.SetActive(true);
		
		carControllerV2Script.canControl = true;
		
	}
}

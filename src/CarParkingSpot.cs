/*
 * Each frame, sets the game script's carParked flag from whether at least four car sensors lie
 * inside this object's collider bounds and the car is nearly stopped.
 */
using System;
using UnityEngine;

[Serializable]
public class CarParkingSpot : MonoBehaviour
{
	#region Fields

	bool parked;
	
	//Reference to the Game Script
	game gameScript;
	ObjectiveManager objManager;
	#endregion

	#region Methods
	
	// Use this for initialization
	public virtual void Start()
	{
		gameScript = GameObject.FindGameObjectWithTag ("game").GetComponent<game> ();
		objManager = GameObject.Find ("game").GetComponent<ObjectiveManager> ();
		
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		int sensorCount = 0;
		Bounds parkingSpot;
		GameObject carObject;
		float parkingMeasure;
		
		carObject = GameObject.FindGameObjectWithTag ("car");
		// With no object tagged car, carParked keeps its last value.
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
				// Velocity in metres per second times 3.6 gives km/h, so 0.1 m/s becomes 0.36 and
				// passes the 0.5 limit.
				parkingMeasure = carObject.rigidbody.velocity.magnitude * 3.6f;
				if(parkingMeasure < 0.5f)
				{
					gameScript.carParked = true;
				}
				else
					gameScript.carParked = false;
			}
			else
				gameScript.carParked = false;
		}
	}
	#endregion
}

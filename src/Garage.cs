/*
 * Checks each frame whether the car, the trailer or both sit parked inside this object's collider,
 * and sets the game script's carParked or trailerParked flag. The two inspector booleans choose
 * which checks run, and each check needs enough sensors inside the bounds plus a speed under 0.5
 * km/h.
 */
using System;
using UnityEngine;

[Serializable]
public class Garage : MonoBehaviour
{
	#region Fields
	//Bools to determine where we should park the trailer and the movement car
	public bool parkCar;
	public bool parkTrailer;
	game gameScript;
	#endregion

	#region Methods
	
	// Use this for initialization
	public virtual void Start()
	{
		gameScript = GameObject.FindGameObjectWithTag ("game").GetComponent<game>();
		
		// When parkCar is set, the trailer check is switched off, so only the car branch runs;
		// with both false, Update changes nothing.
		if(parkCar == true)
			parkTrailer = false;
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		if(parkCar == true)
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

		if(parkTrailer == true)
		{
			int sensorCount = 0;
			Bounds parkingSpot;
			GameObject trailerObject;
			float parkingMeasure;
			
			// If no trailer is found, trailerParked keeps its last value.
			trailerObject = GameObject.FindGameObjectWithTag ("trailer");
			if(trailerObject)
			{
				parkingSpot = gameObject.collider.bounds;
				GameObject[] trailerSensors;
				trailerSensors = GameObject.FindGameObjectsWithTag ("sensor");

				foreach(GameObject trailerSensor in trailerSensors)
				{
					if(parkingSpot.Contains (trailerSensor.transform.position))
					{
						sensorCount ++;
					}
				}

				// The trailer needs five objects tagged sensor inside the bounds, one more than
				// the four car sensors asked for above.
				if(sensorCount >= 5)
				{
					parkingMeasure = trailerObject.rigidbody.velocity.magnitude * 3.6f;
					if(parkingMeasure < 0.5f)
					{
						gameScript.trailerParked = true;
					}
					else
						gameScript.trailerParked = false;
				}
				else
					gameScript.trailerParked = false;
			}
		}
	}
	#endregion
}

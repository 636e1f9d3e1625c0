using System;

using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ObjectiveManager : MonoBehaviour
{
	#region Fields
	
	//This will show the amount of busobjectives left before the player completed the level
	public int busStopsLeft;
	public Text busStopsLeftText;
	[Tooltip("Drag & Drop in Inspector All the Bus Stations from this Level")]
	public GameObject[] busStations;
	[Tooltip("Booleans for every Bus Station in this Level")]
	public bool[] isObjectiveCompleted;
	public int nextBusStation;
	Experience experienceScript;
	game gameScript;
	bool crashedMenuStarted;

	#endregion
	
	#region Methods
	
	public virtual void  Awake()
	{
		experienceScript = GameObject.Find ("game").GetComponent<Experience> ();
		gameScript = GameObject.FindGameObjectWithTag ("game").GetComponent<game> ();
		busStopsLeftText = GameObject.Find ("BusStopsText").GetComponent<Text> ();

		//Activate the First Bus Station that is in the Array and deactivate all the other ones
		for (int i = 0; i <= busStations.Length - 1; i++) 
		{
			//Activate the First Bus Station
			if(i == 0)
				busStations[i].SetActive (true);
			//Deactivates all the other Bus Stations
			else if(i <= busStations.Length)
				busStations[i].SetActive (false);
		}
	}
	
	public virtual void  Start()
	{
		busStopsLeft = busStations.Length;
		busStopsLeftText.text = string.Empty + busStopsLeft;

		//Create the isObjectiveCompleted array and make all the values false
		isObjectiveCompleted = new bool[busStations.Length];
		for (int i = 0; i <= isObjectiveCompleted.Length - 1; i++) 
		{
			isObjectiveCompleted[i] = false;
		}

		nextBusStation = 0;
		PlayerPrefs.SetInt ("NextBusStation", nextBusStation);
	}
	
	
	public virtual void  Update()
	{
		//When the Player has no more experience, it will do the CrashedMenu, once
		if (experienceScript.currentLevelXP <= -500 && !crashedMenuStarted)
		{
			crashedMenuStarted = true;
			StartCoroutine(gameScript.CrashedMenu());
		}
		
		for (int i = 0; i <= isObjectiveCompleted.Length - 1; i++) 
		{
			if(isObjectiveCompleted[i])
			{
				//Do the Reward for Passing that Bus Station Objective
				Reward();
				//Set that Bool to false, so in the next Update it won't be true
				isObjectiveCompleted[i] = false;
				//Deactivate the Bus Station
				busStations[i].SetActive (false);
				
				//Check if the Next Bus Station exists when we set it active
				if(i+1 < isObjectiveCompleted.Length)
				{
					busStations[i+1].SetActive (true);
					nextBusStation += 1;
					PlayerPrefs.SetInt ("NextBusStation", nextBusStation);
				}
				//If the last Bus Station is where we are, we keep it active
				else if(i+1 == isObjectiveCompleted.Length)
				{
					busStations[i].SetActive (true);
					experienceScript.LevelCompletedReward();
					gameScript.carParked = true;
				}
			}
		}
	}
	
	//Activate the Reward Script in the Experience Script
	public virtual void  Reward()
	{
		StartCoroutine(experienceScript.BusStationReward());
		busStopsLeft -= 1;
		busStopsLeftText.text = string.Empty + busStopsLeft;
	}
	#endregion
}

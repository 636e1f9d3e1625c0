using System;
using UnityEngine;

// A simple script that interacts with our game system
// Reports a collision hit when the speed is high and you hit an obstacle
[Serializable]
public class Car : MonoBehaviour
{
	#region Fields

	// Variables for crashing the car when we hit an obstacles
	[HideInInspector]
	public
	bool crashed;

	[HideInInspector]
	public
	bool outOfTime;

	[HideInInspector]
	public
	bool clear;

	//Reference to the Game Script
	[HideInInspector]
	public
	game gameScript;
	
	public CarControllerV2 carControllerScript;

	#endregion

	#region Methods

	public virtual void Awake()
	{
		
	}

	public virtual void Start()
	{
		// Hook up the gamescript
		gameScript = GameObject.FindGameObjectWithTag ("game").GetComponent<game> ();
		carControllerScript = GameObject.FindGameObjectWithTag ("car").GetComponent<CarControllerV2>();
	}

	// Checks if we hit an obstacle
	public virtual void OnCollisionEnter (Collision col)
	{
		switch (col.gameObject.tag) 
		{

		// Hit an obstacle. We report a collision hit if the speed is over 9
		case "obstacles":
			if(!(carControllerScript.Speed <= 9)){
				CollisionHit();
			}
			break;

 		default:
			break;
		}
	}

	// Updates the crashed state and notifies the gamescript
	public virtual void Crashed()
	{
		crashed = true;
		gameScript.Crashed ();
	}

	// Tells the gamescript that something got hit
	public virtual void CollisionHit()
	{
		gameScript.CollisionHit ();
	}

	// Sets the out of time bool to true
	public virtual void OutOfTime()
	{
		outOfTime = true;
	}

	public virtual void Clear()
	{
		clear = true;
	}
	#endregion
}

using System;
using UnityEngine;

[Serializable]
public class Guide : MonoBehaviour
{
	#region Fields
	public float connectSpeed;
	
	Vector3 cPos;
	Vector3 hookPos;
	float timer;
	bool connect = false;
	GameObject hookObj;

	//Reference to the game script
	game gameScript;
	#endregion

	#region Methods

	public virtual void Start()
	{
		//Set up the game script
		gameScript = GameObject.FindGameObjectWithTag ("game").GetComponent<game>();
	}

	public virtual void Update()
	{
		//Check if the trailer is still connected
		if (gameObject.rigidbody.isKinematic)
			gameScript.connected = true;

		else
			gameScript.connected = false;
	}

	public virtual void FixedUpdate()
	{
		ConnectTrailer();
	}

	// Turn the kinematic state on and start moving towards the hook
	public virtual void MakeConnection()
	{
		rigidbody.isKinematic = true;
		cPos = transform.position;
		hookObj = GameObject.FindGameObjectWithTag ("hook");
		hookPos = hookObj.transform.position;

		connect = true;
	}

	// Disconnects the guide by turning the kinematic boolean off
	// When the gravity is enabled, the guide will fall off
	public virtual void DisconnectTrailer()
	{
		//Set the parent object to null to disconnect the trailer
		//This allows us to separate the two
		gameObject.transform.parent = null;

		//Turn off the kinematic state of the trailer so it easily falls off
		rigidbody.isKinematic = false;
	}

	// Method that will connect our trailer to the truck
	public virtual void ConnectTrailer()
	{
		if(connect)
		{
			if(timer < 1)
			{
				timer += connectSpeed * Time.deltaTime;
				hookPos = hookObj.transform.position;
				transform.position = Vector3.Lerp(cPos, hookPos, timer);

			}
			else
			{
				//Snap to the hook and set our timer back to 0
				transform.position = hookPos;
				connect = false;
				timer = 0;

				//Set the parent object to our Truck, so we move with the truck
				gameObject.transform.parent = hookObj.transform;
			}
		
		}
	}
	#endregion
}

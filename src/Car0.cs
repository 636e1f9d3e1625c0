using System;
using UnityEngine;

// The old car script attached to our truck
[Serializable]
public class Car0 : MonoBehaviour
{
	#region Fields

	// Wheel colliders of the Truck
	public WheelCollider frontRight;
	public WheelCollider frontLeft;
	public WheelCollider backRight;
	public WheelCollider backLeft;

	// Max turning angle of the front wheels
	public float maxAngle;

	// Torque used to move the car
	public float maxTorque;

	// Braketorque when driving or braking
	public int brakeTorque;
	
	// Current angle of the front wheels and the turn speed of the steering wheel
	[HideInInspector]
	public
	float wheelAngle;
	public float turnSpeed;
	
	//Variables for crashing the car when it hits an obstacle
	[HideInInspector]
	public
	bool lostObj;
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

	//Input from the joystick
	public Joystick joySteer;
	public Joystick joyGas;
	public Joystick joyBrake;
	public Joystick joyConnect;
	public int carSpeed;
	
	//Connection attempt
	private bool connectPhase;
	
	#endregion

	#region Methods

	public virtual void Start()
	{
		// Offset the Engine a bit
		rigidbody.centerOfMass = new Vector3(0f,-0.05f,0f);

		//Hookup the GameBoss
		gameScript = GameObject.FindGameObjectWithTag ("game").GetComponent<game> ();
	}

	public virtual void FixedUpdate()
	{
		//Keep track of the Speed
		if (joyBrake.tapCount == 0) {
			carSpeed = (int)(rigidbody.velocity.magnitude * 5);
		}

		// Check if we need to brake
		if (joyBrake.tapCount > 0 || clear)
		{
			if(carSpeed > 0.01f || carSpeed < -0.01f)
			{
				backLeft.brakeTorque = brakeTorque;
				backRight.brakeTorque = brakeTorque;
				frontLeft.brakeTorque = brakeTorque;
				frontRight.brakeTorque = brakeTorque;

				// Disable the wheel torque
				backLeft.motorTorque = 0;
				backRight.motorTorque = 0;
				frontLeft.motorTorque = 0;
				frontRight.motorTorque = 0;
			}
			else
			{
				backRight.brakeTorque = 0;
				backLeft.brakeTorque = 0;
				frontRight.brakeTorque = 0;
				frontLeft.brakeTorque = 0;

				//Reverse
				backRight.motorTorque = -maxTorque * Time.deltaTime;
				backLeft.motorTorque = -maxTorque * Time.deltaTime;
				frontRight.motorTorque = -maxTorque * Time.deltaTime;
				frontLeft.motorTorque = -maxTorque * Time.deltaTime;
			}
		}
		else
		{
			backRight.brakeTorque = 0;
			backLeft.brakeTorque = 0;
			frontRight.brakeTorque = 0;
			frontLeft.brakeTorque = 0;
			
			if (joyGas.tapCount > 0 && !crashed && !lostObj && !outOfTime && !clear)
			{
				// Give each wheelcollider torque and time to make them actually work good
				backRight.motorTorque = maxTorque * Time.deltaTime;
				backLeft.motorTorque = maxTorque * Time.deltaTime;
				frontRight.motorTorque = maxTorque * Time.deltaTime;
				frontLeft.motorTorque = maxTorque * Time.deltaTime;
			}
			else 
			{
				backRight.motorTorque = 0;
				backLeft.motorTorque = 0;
				frontLeft.motorTorque = 0;
				frontRight.motorTorque = 0;
			}
		}

		// Check in which direction the wheels should steer
		if (joySteer.position.x != 0)
		{
			// set the joystick position to a floating point number so we can increment in small steps
			float steerFloat = joySteer.position.x;

			// turning left
			if (steerFloat < 0) {
				if (wheelAngle > -maxAngle) {
					wheelAngle -= (turnSpeed * Time.deltaTime);

				} else
					wheelAngle = -maxAngle;

			}

			// turning right
			if (steerFloat > 0)
			{
				if(wheelAngle < maxAngle )
				{
					wheelAngle += (turnSpeed * Time.deltaTime);
				}

				// cap it off at the max amount, so we can't turn any further
				else
					wheelAngle = maxAngle;
			}
			
			// Actually use the wheels to turn
			frontRight.steerAngle = wheelAngle;
			frontLeft.steerAngle = wheelAngle;
		}
	}

	public virtual void Update()
	{
		if (joyConnect.tapCount > 0) 
		{
			if(!connectPhase)
			{
				GameObject guideObj = GameObject.FindGameObjectWithTag ("guide");
				GameObject hookObj = GameObject.FindGameObjectWithTag ("hook");
				float range;

				range = Vector3.Distance(guideObj.transform.position, hookObj.transform.position);
				if(range < 0.3f)
				{
					if(guideObj.rigidbody.isKinematic == false)
						guideObj.GetComponent<Guide>().MakeConnection();

					else
						guideObj.GetComponent<Guide>().DisconnectTrailer();
				}
				
				connectPhase = true;
			}
		} 
		else 
			connectPhase = false;

	}

	// Method that checks for any collisions with obstacles
	public virtual void OnCollisionEnter (Collision col)
	{
		switch (col.gameObject.tag) 
		{
			// Hitting any of these objects crashes the car
			case "cone":
			Crashed();
			break;

			case "baricade":
			Crashed();
			break;

			case "crate":
			Crashed();
			break;

			case "fence":
			Crashed();
			break;

			case "pole":
			Crashed();
			break;

			case "wall":
			Crashed();
			break;

			case "block":
			Crashed();
			break;

			case "pipe":
			Crashed();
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

	// Updates the lost object state and notifies the gamescript
	public virtual void LostObject()
	{
		lostObj = true;
		gameScript.CargoLost ();
	}

	// Sets the out of time state to true
	public virtual void OutOfTime()
	{
		outOfTime = true;
	}

	// Changes the clear state to true. This will make the car brake
	public virtual void Clear()
	{
		clear = true;
	}
	#endregion
}

using System;
using UnityEngine;

[Serializable]
public class Trailer : MonoBehaviour
{
	#region Fields
	
	Car carScript;
	
	#endregion

	#region Methods

	public virtual void Awake()
	{
		carScript = GameObject.FindGameObjectWithTag ("car").GetComponent<Car>();
	}

	// Function to check if we collide with an obstacle
	public virtual void OnCollisionEnter (Collision col)
	{
		switch (col.gameObject.tag) 
		{
		    // if the trailer hits any of these objects, the car is crashed
		    case "cone":
			carScript.Crashed();
			break;

			case "baricade":
			carScript.Crashed();
			break;

			case "fence":
			carScript.Crashed();
			break;

			case "pole":
			carScript.Crashed();
			break;

			case "garadge":
			carScript.Crashed();
			break;

			case "block":
			carScript.Crashed();
			break;

			case "pipe":
			carScript.Crashed();
			break;

		default:

			break;
		}
	}
	#endregion
}

/*
 * Lowers this rigidbody's centre of mass to y = -0.35 on wake and caches the car's Car component;
 * collisions with any tag, trailer and crate included, change nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Cargo : MonoBehaviour
{
	#region Fields
	Car carScript;

	#endregion

	#region Methods
	
	// Use this for initialization
	public virtual void Awake()
	{
		gameObject.rigidbody.centerOfMass = new Vector3(0.0f, -0.35f, 0.0f);
		carScript = GameObject.FindGameObjectWithTag ("car").GetComponent<Car>();
	}

	public virtual void OnCollisionEnter (Collision col)
	{
		switch (col.gameObject.tag) 
		{
		case "trailer":
			break;
			
		case "crate":
			break;

		default:
			break;
		}
	}
	#endregion
}

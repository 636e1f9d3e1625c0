using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Wheel : MonoBehaviour
{
	#region Methods

	public WheelCollider wCollider;
	
	// Angle of the wheel
	private float wheelRotation;
	
	// Sets wheelrotation to 0, so the wheels are aligned straight
	public virtual void Awake()
	{
		wheelRotation = 0;
	}
	
	public virtual void Update()
	{
		RaycastHit hit = new RaycastHit();
		Vector3 wheelPosition = new Vector3 ();
		
		// check the wheel collider position and rotation
		//  this makes sure the wheel will actually revolve
		if (Physics.Raycast( wCollider.transform.position, -wCollider.transform.up, out hit, 
		                    wCollider.radius + wCollider.suspensionDistance ) ) {
			wheelPosition = hit.point + wCollider.transform.up * wCollider.radius;
		} else {
			wheelPosition = wCollider.transform.position - wCollider.transform.up * wCollider.suspensionDistance;
		}
		
		// Update the wheelobject corresponding with every wheelcollider
		transform.position = wheelPosition;
		transform.rotation = wCollider.transform.rotation * Quaternion.Euler(wheelRotation, wCollider.steerAngle, 0);
		
		// Update our values
		wheelRotation += wCollider.rpm * 6 * Time.deltaTime;
	}
	#endregion
}

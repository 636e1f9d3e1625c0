/*
 * Reports whether the trailer is parked in this spot by writing game.trailerParked every frame
 * while a trailer exists. It counts "sensor"-tagged positions inside this object's collider bounds
 * and requires at least five of them, plus a trailer speed under 0.5 km/h.
 */
using UnityEngine;

[System.Serializable]
public class parkingspot : MonoBehaviour {

	bool parked;
	
	game gameScript;

	// Use this for initialization
	public virtual void Start () {
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		int sensorCount = 0;
		Bounds parkingSpot;
		float velKmh;
		GameObject trailerObject = GameObject.FindGameObjectWithTag("trailer");
		if(trailerObject) {
			parkingSpot = gameObject.collider.bounds;
			GameObject[] sensors = GameObject.FindGameObjectsWithTag("sensor");
			foreach(GameObject sensor in sensors) {
				if(parkingSpot.Contains(sensor.transform.position)) {
					sensorCount++;
				}
			}
			if(sensorCount >= 5) {
				velKmh = trailerObject.rigidbody.velocity.magnitude * 3.6f;
				// 0.5 km/h is about 0.14 m/s, so the trailer must be nearly still, and any faster
				// frame clears the flag again.
				if(velKmh < 0.5f) {
					gameScript.trailerParked = true;
				}
				else {
					gameScript.trailerParked = false;
				}
			}
			else {
				gameScript.trailerParked = false;
			}
		}
	}
}

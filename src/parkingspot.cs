using UnityEngine;

/// <summary>
/// The trailer counts as parked when at least 5 sensor objects lie in this spot's bounds and it
/// moves under 0.5 km/h (about 0.14 m/s).
/// </summary>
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
		int contains = 0;
		Bounds dBox = new Bounds();
		float velKmh = 0.0f;
		GameObject GODriver = GameObject.FindGameObjectWithTag("trailer");
		if(GODriver) {
			dBox = gameObject.collider.bounds;
			GameObject[] sensors = GameObject.FindGameObjectsWithTag("sensor");
			{
				var TempList = sensors;
				int TempIndex = 0;
				var TempListLength = TempList.Length;
				for(; TempIndex < TempListLength; ++TempIndex) {
					var sensor = TempList[TempIndex];
					if(dBox.Contains(sensor.transform.position)) {
						contains++;
					}
				}
			}
			if(contains >= 5) {
				var rigid = GODriver.rigidbody;
				Vector3 vel = rigid.velocity;
				velKmh = vel.magnitude * 3.6f;
				if(velKmh < 0.5f) {
					// Written on every frame, so leaving the spot clears the flag. With no trailer
					// present, the flag is left as it is.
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

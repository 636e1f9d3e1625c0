using UnityEngine;

/// <summary>
/// Objective component with no behaviour; Main has an empty body.
/// </summary>
[System.Serializable]
public class Objective3 : MonoBehaviour {

	// Use this for initialization
	public virtual void Main () {
	
	}
}

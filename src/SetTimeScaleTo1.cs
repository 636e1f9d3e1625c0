/*
 * Resets Time.timeScale to 1 on load, because a paused scale of 0 persists across scene loads.
 */
using UnityEngine;

[System.Serializable]
public class SetTimeScaleTo1 : MonoBehaviour 
{

public void Awake () 
{
	Time.timeScale = 1;
}
}

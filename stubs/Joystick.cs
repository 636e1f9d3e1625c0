// Stand-in for the engine's mobile on-screen joystick: the host sets what the player's finger does.
using UnityEngine;

[System.Serializable]
public class Joystick : MonoBehaviour
{
	public Vector2 position;
	public int tapCount;
}

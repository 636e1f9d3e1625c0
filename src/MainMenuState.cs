/*
 * Declares an empty serializable component with no fields or behavior of its own.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuState : MonoBehaviour
{
}

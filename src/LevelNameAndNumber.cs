/*
 * Shows the inspector-set levelName in the LevelNumberText label when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LevelNameAndNumber : MonoBehaviour
{
public Text levelNameAndNumber;
public string levelName;

public void Start ()
{
levelNameAndNumber = GameObject.Find("LevelNumberText").GetComponent<Text>();

// Concatenating with string.Empty turns a null levelName into an empty label.
levelNameAndNumber.text = string.Empty + levelName;
}

}

/*
 * Finds the top bar and title label while they are still active, hides the bar at start, and lets
 * callers replace the title text.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TitleBarController : MonoBehaviour
{
public GameObject topBar;
public Text titleText;

public void Awake ()
{
topBar = GameObject.Find("TopBar");
titleText			= GameObject.Find("TitleText").GetComponent<Text>();
}

public void Start ()
{
	topBar.SetActive(false);
}

public void ChangeTitleText(string text)
{
titleText.text = text;
}

}

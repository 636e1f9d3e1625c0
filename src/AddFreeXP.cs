/*
 * Adds 20000 to the saved XP total whenever T is released. It refreshes the on-screen label and
 * writes the new total back under the xpTotal preference key.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AddFreeXP : MonoBehaviour
{
public int xpTotal;
public Text xpTotalText;

public void Awake ()
{
	xpTotal = PlayerPrefs.GetInt("xpTotal");
	xpTotalText			= GameObject.Find("TotalXPGUIText").GetComponent<Text>();
}

public void Update ()
{
	if (Input.GetKeyUp(KeyCode.T))
	{
		AddXP();
		Debug.Log("************* XP ADDED: + 20000");
	}
}

public void AddXP()
{
xpTotal = xpTotal + 20000;
xpTotalText.text = xpTotal + " XP";

PlayerPrefs.SetInt("xpTotal", xpTotal);
}

}

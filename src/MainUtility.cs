/*
 * Small parameterized helpers for UI event hooks: show, hide or toggle a target, open a URL, quit,
 * or open two fixed store pages.
 */
using UnityEngine;

[System.Serializable]
public class MainUtility : MonoBehaviour
{
	public void SetTrue(GameObject target)
	{
		target.SetActive(true);
	}
	
	
	public void SetFalse(GameObject target)
	{
		target.SetActive(false);
	}
	
	
	public void ToggleObject(GameObject target)
	{
		// activeSelf is the object's own flag, so this toggle works even while a parent is
		// inactive.
		target.SetActive(!target.activeSelf);
	}
	
	public void OpenURL( string val)
	{
		Application.OpenURL(val);
	}
	
	public void QuitGame()
	{
			Application.Quit();
	}
	public void MyAppsPlayStore()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
	}
	
	public void RateApp()
	{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.examplegame");
	}
}

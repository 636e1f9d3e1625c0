/*
 * Waits two seconds, then starts a fade through the Fading component on _GameManager. It waits out
 * the returned fade time plus one more second, then loads mainMenuLevel.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SplashScreen : MonoBehaviour
{
	public string mainMenuLevel;
	
	public IEnumerator Start()
	{
		yield return new WaitForSeconds(2);
		float fadeTime = GameObject.Find("_GameManager").GetComponent<Fading>().BeginFade(+1);
		
		yield return new WaitForSeconds(fadeTime);
		yield return new WaitForSeconds(1);
		LoadLevel(mainMenuLevel);
	}
	
	public void LoadLevel(string level)
	{
		Application.LoadLevel(level);
	}
}

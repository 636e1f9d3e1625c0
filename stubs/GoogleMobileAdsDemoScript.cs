// Stand-in for the ad service, not the real one: it shows no ad, it only says when an interstitial
// that was requested is shown.
using UnityEngine;

[System.Serializable]
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	bool loaded;

	public void RequestInterstitial()
	{
		loaded = true;
	}

	public void ShowInterstitial()
	{
		if (loaded)
			Debug.Log("Interstitial shown");
		loaded = false;
	}
}

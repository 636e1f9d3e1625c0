/*
 * Each method opens the share page of Facebook, Twitter or Google+ in the browser, passing a store
 * page address as the shared link.
 */
using UnityEngine;

[System.Serializable]
public class ShareButtons : MonoBehaviour {	

	public virtual void ShareFacebook() {
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/developer?id=SampleStudio.example");
	}

	public virtual void ShareTwitter() {
		Application.OpenURL("http://twitter.com/home?status=https://play.google.com/store/apps/developer?id=SampleStudio.example");
	}

	public virtual void ShareGoogle() {
		Application.OpenURL("https://plus.google.com/share?url=https://play.google.com/store/apps/developer?id=SampleStudio.example");
	}
}

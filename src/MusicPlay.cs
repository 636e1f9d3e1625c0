/*
 * Applies the saved volume to the audio listener on load. It then starts the Music object's audio
 * source unless it is already playing.
 */
using UnityEngine;

[System.Serializable]
public class MusicPlay : MonoBehaviour
{
public AudioSource musicBackground;

public void Awake ()
{
	// A missing curVolume key reads as 0 here.
	AudioListener.volume = PlayerPrefs.GetFloat("curVolume");
	if (GameObject.Find("Music") != null)
	{
		musicBackground = GameObject.Find("Music").GetComponent<AudioSource>();
	}
	if (musicBackground != null)
	{
		if (!musicBackground.isPlaying) 
		{
		musicBackground.Play();
		}
	}
}

}

/*
 * Keeps the global listener volume, the saved curVolume preference and the volume slider in step.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MusicVolumeSlider : MonoBehaviour
{
public Slider volumeControlSlider;

public void Awake ()
{
volumeControlSlider		= GameObject.Find("VolumeControlSlider").GetComponent<Slider>();
}

public void Start ()
{
	// The curVolumeModificat flag tells a never-set volume from a chosen 0. On first launch both
	// read 0 and the volume defaults to 0.7; once VolumeControl has run, a saved 0 stays at 0.
	if (PlayerPrefs.GetFloat("curVolume") == 0 && PlayerPrefs.GetInt("curVolumeModificat") == 0) 
	{
	PlayerPrefs.SetFloat("curVolume", 0.7f);
	AudioListener.volume = PlayerPrefs.GetFloat("curVolume");
	}
	else
	{
	AudioListener.volume = PlayerPrefs.GetFloat("curVolume");
	}
volumeControlSlider.value = AudioListener.volume;
}

public void VolumeControl (float volumeControl)
{
AudioListener.volume = volumeControl;
PlayerPrefs.SetFloat("curVolume", AudioListener.volume);
PlayerPrefs.SetInt("curVolumeModificat", 1);
}

}

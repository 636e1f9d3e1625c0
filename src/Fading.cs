using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the overlay image over fadeTime seconds: +1 towards opaque, -1 towards clear.
/// </summary>
[System.Serializable]
public class Fading : MonoBehaviour
{
public Image fadeImage;
public float fadeTime = 1.0f;

private int fadeDir = 0;

public void Update ()
{
	Color color = fadeImage.color;
	color.a = Mathf.Clamp01(color.a + fadeDir * Time.deltaTime / fadeTime);
	fadeImage.color = color;
}

// Returns the fade's length, so the caller can wait for it.
public float BeginFade (int direction)
{
	fadeDir = direction;
	return fadeTime;
}

}

/*
 * Scrolls the material's main texture offset with elapsed time. At 0.5 per axis, ten seconds gives
 * an offset of (5, 5).
 */
using UnityEngine;

[System.Serializable]
public class ScrollUV : MonoBehaviour
{
	public float scrollSpeed_X = 0.5f;
	public float scrollSpeed_Y = 0.5f;
	
	public void Update()
	{
		float offsetX = Time.time * scrollSpeed_X;
		float offsetY = Time.time * scrollSpeed_Y;
		
		this.renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
	}
}

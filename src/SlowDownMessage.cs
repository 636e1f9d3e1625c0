/*
 * Hides the slow down screen at start. When a collider tagged car enters this trigger, it shows
 * the screen for 1.6 seconds, then hides it and destroys this game object.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class SlowDownMessage : MonoBehaviour
{
	#region Fields
	
	public GameObject slowDownScreen;
	#endregion
	
	#region Methods
	public virtual void Start()
	{
		slowDownScreen.SetActive (false);
	}
	
	public virtual void OnTriggerEnter(Collider Col)
	{
		if (Col.tag == "car") 
		{
			StartCoroutine(CollisionHit());
		}
	}
	
	public virtual IEnumerator CollisionHit ()
	{
		slowDownScreen.SetActive (true);
		yield return new WaitForSeconds(1.6f);
		slowDownScreen.SetActive (false);
		Destroy(gameObject);
	}
	#endregion
}

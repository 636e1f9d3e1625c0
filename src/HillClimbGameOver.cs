/*
 * Ends the run when the car touches this trigger. A collider tagged car makes the game component
 * record a crash, and the mistakes text then shows a retry message.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HillClimbGameOver : MonoBehaviour
{
public game gameScript;
public Text tooManyMistakes;

public void Awake ()
{
	tooManyMistakes = GameObject.Find("TextTooManyMistakes").GetComponent<Text>();
}

public void Start ()
{
gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
}

public void OnTriggerEnter ( Collider col )
{
	if (col.gameObject.tag == "car")
	{
	gameScript.Crashed();
	tooManyMistakes.text = "Drive more carefully next time. Please try again!";
	}
}

}

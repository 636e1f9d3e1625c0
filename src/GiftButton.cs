/*
 * Grants a one-time 2000 XP reward for each of four buttons and keeps the claim status across
 * sessions. Awake loads the saved XP total. For each button it shows either the unclaimed button
 * with an offer text or its pressed twin with a claimed text. A click goes through a Wait method,
 * which schedules the matching claim method two seconds later. That method swaps the buttons,
 * stores 3 under the button's key, adds 2000 XP, updates the label and saves the total.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GiftButton : MonoBehaviour
{
public GameObject likeButton;
public GameObject likeButtonPressed;
public GameObject followButton;
public GameObject followButtonPressed;
public GameObject subscribeButton;
public GameObject subscribeButtonPressed;
public GameObject googleButton;
public GameObject googleButtonPressed;
public Text textSmallFB;
public Text textSmallTW;
public Text textSmallYT;
public Text textSmallGP;
public GameObject giftPanel;
public int xpTotal;
public Text xpTotalText;

public void Awake ()
{
	xpTotal = PlayerPrefs.GetInt("xpTotal");
	xpTotalText			= GameObject.Find("TotalXPGUIText").GetComponent<Text>();

	// LIKE FACEBOOK
	if (PlayerPrefs.GetInt("LikeButtonPressed") != 3)
	{
		likeButton.SetActive (true);
		likeButtonPressed.SetActive (false);
		textSmallFB.text = "Like us to earn <color=orange><b>2000 XP</b></color>";
	}
	else if (PlayerPrefs.GetInt("LikeButtonPressed") == 3)
	{
		likeButton.SetActive (false);
		likeButtonPressed.SetActive (true);
		textSmallFB.text = "You have already claimed your reward";
	}

	// FOLLOW TWITTER
	if (PlayerPrefs.GetInt("FollowButtonPressed") != 3)
	{
		followButton.SetActive (true);
		followButtonPressed.SetActive (false);
		textSmallTW.text = "Follow us to earn <color=orange><b>2000 XP</b></color>";
	}
	else if (PlayerPrefs.GetInt("FollowButtonPressed") == 3)
	{
		followButton.SetActive (false);
		followButtonPressed.SetActive (true);
		textSmallTW.text = "You have already claimed your reward";
	}

	// SUBSCRIBE YOUTUBE
	if (PlayerPrefs.GetInt("SubscribeButtonPressed") != 3)
	{
		subscribeButton.SetActive (true);
		subscribeButtonPressed.SetActive (false);
		textSmallYT.text = "Subscribe us to earn <color=orange><b>2000 XP</b></color>";
	}
	else if (PlayerPrefs.GetInt("SubscribeButtonPressed") == 3)
	{
		subscribeButton.SetActive (false);
		subscribeButtonPressed.SetActive (true);
		textSmallYT.text = "You have already claimed your reward";
	}

	// GOOGLE PLUS
	if (PlayerPrefs.GetInt("GoogleButtonPressed") != 3)
	{
		googleButton.SetActive (true);
		googleButtonPressed.SetActive (false);
		textSmallGP.text = "Subscribe us to earn <color=orange><b>2000 XP</b></color>";
	}
	else if (PlayerPrefs.GetInt("GoogleButtonPressed") == 3)
	{
		googleButton.SetActive (false);
		googleButtonPressed.SetActive (true);
		textSmallGP.text = "You have already claimed your reward";
	}
}

public void Start ()
{

}

public void LikeButtonClickedWait ()
{
// Invoke finds the target by its name string after 2 seconds of scaled time. Renaming the claim
// method breaks this without a compile error, and the call does not fire while Time.timeScale is
// 0.
Invoke("LikeButtonClicked", 2.0f);
}

public void FollowButtonClickedWait ()
{
Invoke("FollowButtonClicked", 2.0f);
}

public void SubscribeButtonClickedWait ()
{
Invoke("SubscribeButtonClicked", 2.0f);
}

public void GoogleButtonClickedWait ()
{
Invoke("GoogleButtonClicked", 2.0f);
}

// *** LIKE FACEBOOK ***
public void LikeButtonClicked ()
{
	// A second click within the delay finds the reward already claimed.
	if (PlayerPrefs.GetInt("LikeButtonPressed") == 3)
		return;
	likeButton.SetActive (false);
	likeButtonPressed.SetActive (true);
	PlayerPrefs.SetInt("LikeButtonPressed", 3);
	textSmallFB.text = "You have already claimed your reward";
	// Example: a saved total of 5000 becomes 7000, shows as "7000 XP" and is saved.
	xpTotal = xpTotal + 2000;
	xpTotalText.text = xpTotal + " XP";
	PlayerPrefs.SetInt("xpTotal", xpTotal);
}

// *** FOLLOW TWITTER ***
public void FollowButtonClicked ()
{
	// Each claim method repeats the same guard and steps, using its own preference key, buttons
	// and text.
	if (PlayerPrefs.GetInt("FollowButtonPressed") == 3)
		return;
	followButton.SetActive (false);
	followButtonPressed.SetActive (true);
	PlayerPrefs.SetInt("FollowButtonPressed", 3);
	textSmallTW.text = "You have already claimed your reward";
	xpTotal = xpTotal + 2000;
	xpTotalText.text = xpTotal + " XP";
	PlayerPrefs.SetInt("xpTotal", xpTotal);
}

// *** SUBSCRIBE YOUTUBE ***
public void SubscribeButtonClicked ()
{
	if (PlayerPrefs.GetInt("SubscribeButtonPressed") == 3)
		return;
	subscribeButton.SetActive (false);
	subscribeButtonPressed.SetActive (true);
	PlayerPrefs.SetInt("SubscribeButtonPressed", 3);
	textSmallYT.text = "You have already claimed your reward";
	xpTotal = xpTotal + 2000;
	xpTotalText.text = xpTotal + " XP";
	PlayerPrefs.SetInt("xpTotal", xpTotal);
}

// *** GOOGLE PLUS ***
public void GoogleButtonClicked ()
{
	if (PlayerPrefs.GetInt("GoogleButtonPressed") == 3)
		return;
	googleButton.SetActive (false);
	googleButtonPressed.SetActive (true);
	PlayerPrefs.SetInt("GoogleButtonPressed", 3);
	textSmallGP.text = "You have already claimed your reward";
	xpTotal = xpTotal + 2000;
	xpTotalText.text = xpTotal + " XP";
	PlayerPrefs.SetInt("xpTotal", xpTotal);
}

}

/*
 * Runs one level. It counts down a timer shown as mm:ss and detects the win and loss conditions.
 * It then shows the fail or win screen with one interstitial ad and records level unlocks. Events
 * arrive through Crashed, CargoLost, NextLevel, OutOfTime and the carParked and trailerParked
 * fields; these set flags that Update reads every frame. OutOfTime and CargoLost also arm a delay
 * after which the scene reloads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


[System.Serializable]
public class game : MonoBehaviour {
	
	bool restartLevel;
	bool nextLevel;

	bool setTimer;
	float timer = 0;
	public float timerDelay;

	bool runTimer = true;
	public float timeLeft;
	public Text timerText;
	int min;
	int sec;
	
	public GUISkin skin;

	bool outOfTime;

	public bool crashed;
	bool cargoLost;

	GameObject trailerObject;
	
	[HideInInspector]
	public bool carParked;

	[HideInInspector]
	public bool trailerParked;

	Car carScript;

	bool isTrailer;

	[HideInInspector]
	public bool connected;

	public GameObject failedScreen;
	public GameObject winScreen;
	bool otherScreen;

	public bool canRotateCamera;

	bool isTimerSoundPlaying;


	// Advert Script
	public GoogleMobileAdsDemoScript adMobScript;
	public bool adMobShowInterstitial;

	Experience experienceScript;
	CarControllerV2 carControllerV2Script;

	public GameObject gui;
	public GameObject mobileGUI;

	public bool stopRepeating;

	
	public AudioSource musicBackground;

	// Use this for initialization
	public virtual void Awake() {
		gui = GameObject.Find("GUI");
		mobileGUI = GameObject.Find("MobileGUI");
	}

	public virtual void Start () {
		// The fail menu sets timeScale to 0, and the value is global across scene loads, so it is
		// restored here for a reloaded or new level.
		Time.timeScale = 1;

		failedScreen.SetActive(false);
		winScreen.SetActive(false);

		carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
		trailerObject = GameObject.FindGameObjectWithTag("trailer");
		// A trailer level is one where an object tagged "trailer" exists at start; winning it then
		// needs both carParked and trailerParked.
		isTrailer = trailerObject != null;
		experienceScript = GameObject.Find("game").GetComponent<Experience>();
		carControllerV2Script = GameObject.FindGameObjectWithTag("car").GetComponent<CarControllerV2>();



		adMobScript = GameObject.Find("_GameManager").GetComponent<GoogleMobileAdsDemoScript>();
		adMobShowInterstitial = false;
		adMobScript.RequestInterstitial();


		if(GameObject.Find("Music") != null)
			musicBackground = GameObject.Find("Music").GetComponent<AudioSource> ();
		
		if(musicBackground != null)
		{
			if(musicBackground.isPlaying)
				musicBackground.Pause();
		}

		stopRepeating = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Minutes and seconds come from timeLeft before this frame's decrement; 75.4 seconds gives
		// min 1 and sec 15, shown as "01:15".
		min = (int)(timeLeft/60);
		sec = (int)(timeLeft%60);


		if(runTimer)
		{
			if(timeLeft > 0)
			{
				timeLeft -= Time.deltaTime;
			}
			else
			{
				// OutOfTime runs only once here because it clears runTimer.
				timeLeft = 0;
				OutOfTime();
			}
		}

		

		if(setTimer)
		{
			// timer accumulates up to timerDelay, after which only restartLevel causes a reload;
			// Crashed and NextLevel arm the timer without setting restartLevel.
			if(timer < timerDelay)
			{
				timer += Time.deltaTime;
			}
			else
			{
				timer = 0;

				if(restartLevel)
				{
					RestartLevel();
				}
				else if(nextLevel)
				{
					
				}
			}
		}

		if(crashed || outOfTime) {
			// A new coroutine starts every frame the flag holds; adMobShowInterstitial limits the
			// ad to one showing.
			StartCoroutine(CrashedMenu());
		}

		// NextLevel is called every frame while parked, so stopRepeating lets ClearMenu start only
		// once.
		if(nextLevel && !stopRepeating)
		{
			stopRepeating = true;
			StartCoroutine(ClearMenu());
		}

		if(isTrailer) 
		{
			if(carParked && trailerParked)
			{
				NextLevel();
			}
		}
		else
		{
			if(carParked)
			{
				NextLevel();
			}
		}

		if(Input.GetKeyDown(KeyCode.R))
		{
			RestartLevel();
		}

		if(runTimer)
		{
			// Between 10 and 30 seconds left the text turns yellow; at 10 or less it turns red
			// below.
			if(timeLeft <= 30 && timeLeft >= 10)
			{
				timerText.color = Color.yellow;
			}
		}

		

		if(runTimer)
		{
			// isTimerSoundPlaying stays true for one second per playTimerSound, so the warning
			// plays about once per second.
			if(!isTimerSoundPlaying && timeLeft <= 10)
			{
				timerText.color = Color.red;
				StartCoroutine(playTimerSound());
			}
		}
	
	}
	
	public virtual IEnumerator playTimerSound() {
		isTimerSoundPlaying = true;
		timerText.audio.Play ();
		yield return new WaitForSeconds(1.0f);
		isTimerSoundPlaying = false;
	}
	
	public virtual void OutOfTime() {
		outOfTime = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;

		carScript.OutOfTime ();
	}
	
	public virtual void CargoLost() {
		cargoLost = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;
	}
	
	public virtual void Crashed() {
		crashed = true;
		setTimer = true;
		runTimer = false;
	}
	
	public virtual void NextLevel() {
		nextLevel = true;
		setTimer = true;
		runTimer = false;

		carScript.Clear();
	}
	
	public virtual void RestartLevel() {
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual void OnGUI() {
		GUI.skin = skin;
		timerText.text = FormatTime();
	}

	/// <summary>
	/// Pads each part to two digits, so 5 minutes 7 seconds becomes "05:07".
	/// </summary>
	public virtual string FormatTime() {
		string formattedTime = null;
		if(min < 10) {
			formattedTime = "0" + min.ToString() + ":";
		}
		else {
			formattedTime = min.ToString() + ":";
		}
		if(sec < 10) {
			formattedTime = formattedTime + "0" + sec;
		}
		else {
			formattedTime = formattedTime + sec;
		}
		return formattedTime;
	}

	public virtual IEnumerator CrashedMenu() {
		otherScreen = true;
		failedScreen.SetActive(true);
		gui.SetActive(false);
		mobileGUI.SetActive(false);

		yield return new WaitForSeconds(1);

		if(!adMobShowInterstitial)
		{
			adMobScript.ShowInterstitial ();
			adMobShowInterstitial = true;
		}

		// Freezing time stops physics and scaled waits until timeScale is set back, which Start
		// does after a reload.
		Time.timeScale = 0;

	}

	public virtual void CollisionHit() {
		StartCoroutine(experienceScript.CrashPenalty());
	}

	public virtual IEnumerator ClearMenu() {
		carControllerV2Script.canControl = false;
		carControllerV2Script.enabled =false;
		canRotateCamera = true;
		otherScreen = true;
		winScreen.SetActive(true);

		if(Application.loadedLevelName == "Level1_Main")
		{
			// Unlocks the next level only when the finished level is the newest unlocked one:
			// LevelID 2 with World1_LevelNum 3 raises it to 4, while replaying LevelID 0 changes
			// nothing.
			if(PlayerPrefs.GetInt("LevelID") + 1 == PlayerPrefs.GetInt("World1_LevelNum"))
				PlayerPrefs.SetInt("World1_LevelNum", PlayerPrefs.GetInt("World1_LevelNum") + 1);
		}
		else if(Application.loadedLevelName == "Level2_Main")
		{
			if(PlayerPrefs.GetInt("LevelID") + 1 == PlayerPrefs.GetInt("World2_LevelNum"))
				PlayerPrefs.SetInt("World2_LevelNum", PlayerPrefs.GetInt("World2_LevelNum") + 1);
		}
		
		yield return new WaitForSeconds(1);

		if(!adMobShowInterstitial)
		{
			adMobScript.ShowInterstitial ();
			adMobShowInterstitial = true;
		}
	}
}

using System.Collections;
using UnityEngine;

/// <summary>
/// The XP of the level being played: bus stops raise it, hard hits lower it, and a finished level
/// adds it to the saved total.
/// </summary>
[System.Serializable]
public class Experience : MonoBehaviour
{
public int currentLevelXP;
public int busStationRewardXP = 200;
public int crashPenaltyXP = 100;

public IEnumerator BusStationReward ()
{
	currentLevelXP = currentLevelXP + busStationRewardXP;
	yield break;
}

public IEnumerator CrashPenalty ()
{
	currentLevelXP = currentLevelXP - crashPenaltyXP;
	yield break;
}

public void LevelCompletedReward ()
{
	// Saved under the key GiftButton and AddFreeXP show in the menu.
	PlayerPrefs.SetInt("xpTotal", PlayerPrefs.GetInt("xpTotal") + currentLevelXP);
}

}

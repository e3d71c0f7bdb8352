/*
 * Sends gameplay statistics to Unity Analytics as custom events. BralarelAnalytics has one static
 * method per event: it fills a name-to-value dictionary, logs it, and sends it through
 * PublishHook. BralarelAnalyticTracker holds static per-round state: seconds played while Tracking
 * is on, and counts of spicy and sweet items. Its endLevel sends the per-round event, then updates
 * the lifetime totals stored in PlayerPrefs and sends those. Per-round counts are reset only by a
 * tracker's Start.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

//send data to seperate hooks
//https://developer.cloud.unity3d.com/
public class BralarelAnalytics : MonoBehaviour
{
	public static void PerRoundAnalytics(float roundTime, string howHeDied, int sweetsEaten, int spicyEaten, int coinsThisRound)
	{
		var analyticName = "Per Round Stats";

		Dictionary<string,object> parameters = new Dictionary<string, object>();
		parameters.Add("Round Time", roundTime);
		parameters.Add("Death", howHeDied);
		parameters.Add("Sweet Modes", sweetsEaten);
		parameters.Add("Spicy Modes", spicyEaten);
		parameters.Add("Coins This Round", coinsThisRound);

		var construct = string.Empty;

		// ToString is called on every value, so a null howHeDied throws here and no event is sent.
		foreach( var kv in parameters)
		{
			construct += kv.Key + ": " + kv.Value.ToString() + "\n";
		}

		Debug.Log("Sending Analytics for Per Round \n" + construct);

		PublishHook(analyticName, parameters);
	}

	/// <summary>
	/// The signature takes goldenPoopCount before silverPoopCount, while the dictionary adds silver
	/// first; callers must pass arguments by position in signature order.
	/// </summary>
	public static void AllTimeAnalytices(int timesPlayed, float averageTime, float longestTime, float shortestTime, int monsterDeath, int batteryDeath, int monsterMeteorDeath, int goldenPoopCount, int silverPoopCount, int emeraldPoopCount)
	{

		var analyticName = "AllTime Stats";

		Dictionary<string,object> parameters = new Dictionary<string, object>();
		parameters.Add("Rounds Played", timesPlayed);
		parameters.Add("Average Time", averageTime);
		parameters.Add("Longest Round Time", longestTime);
		parameters.Add("Shortest Round Time", shortestTime);       
		parameters.Add("Death By Monster", monsterDeath);
		parameters.Add("Death By Battery", batteryDeath);
		parameters.Add("Death By MonsterMeteor", monsterMeteorDeath);
        parameters.Add("Silver Poop Count", silverPoopCount);
        parameters.Add("Golden Poop Count", goldenPoopCount);
        parameters.Add("Emerald Poop Count", emeraldPoopCount);
		var construct = string.Empty;

		foreach( var kv in parameters)
		{
			construct += kv.Key + ": " + kv.Value.ToString() + "\n";
		}

		Debug.Log("Sending Analytics for All-Time \n" + construct);

		PublishHook(analyticName, parameters);
	}

	public static void CharPurchaseAnalytics(int numberOfRounds, string charName, int numberOfBoughtSkins)
	{
		var analyticName = "Character Purchase";

		Dictionary<string,object> parameters = new Dictionary<string, object>();
		parameters.Add("Char Name", charName);
		parameters.Add("NumberOfPlays", numberOfRounds);
		parameters.Add("Number Of bought skins", numberOfBoughtSkins);

		Debug.Log("Sending Analytics:\n" + "Character Bought " + charName +"\nNumber Of Plays " + numberOfRounds + "\nNumber Of Bought Skins " + numberOfBoughtSkins);

		PublishHook(analyticName, parameters);
	}

	public static void NewPlayerRegionAnalytics()
	{
		var analyticName = "New Player w/ Region";

		Dictionary<string,object> parameters = new Dictionary<string, object>();
		// getCountryISO is called twice, once for the event and once for the log, so both read the
		// value at that moment.
		parameters.Add("Region", IAPManager.Instance.getCountryISO());

		Debug.Log("Sending analytics: \nRegion of" + IAPManager.Instance.getCountryISO());

		PublishHook(analyticName, parameters);

	}
	
	/// <summary>
	/// All four events go through this single call, so the dictionary keys above become the event's
	/// parameter names.
	/// </summary>
	static void PublishHook(string hookName, Dictionary<string, object> parameters)
	{
		Analytics.CustomEvent(hookName, parameters);
	}
}

//Generate stats about what players are doing
//How long they played
//what their character is
//whether or not they died
//how many things they ate
public class BralarelAnalyticTracker : MonoBehaviour
{
	/// <summary>
	/// Static state is shared by all instances; Start resets time, tracking and the spicy and sweet
	/// counts.
	/// </summary>
	private static bool tracking = false;
	/// <summary>
	/// Seconds of scaled game time, added only while tracking is true; a time scale of zero adds
	/// nothing.
	/// </summary>
	private static float timeDuration = 0;
	private static int SpicyCount = 0;
	private static int SweetCount = 0;
	private static int CraveCount = 0;

	private static string totalRoundsPlayedKey = "totalRoundsPlayed";
	private static string averageRunKey = "averageRunTime";
	private static string longestRunKey = "longestRun";
	private static string shortestRunKey = "shortestRun";


    /// <summary>
    /// Sent unchanged as the round's cause of death; it is never reset here, so a stale value
    /// carries into the next round unless other code sets it.
    /// </summary>
    public static string HowHeDied = string.Empty;

	public static bool Tracking
	{
		get{ return tracking;}
		set{ tracking = value;}
	}

	// Use this for initialization
	void Start () {
		// These fields are static, so a second tracker starting mid-round also clears the round in
		// progress.
		timeDuration = 0;
		tracking = false;
		SpicyCount = 0;
		SweetCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(!tracking)
		{
			return;
		}

		timeDuration += Time.deltaTime;
	}

	static void SetupPerRoundAndSendHooks()
	{

		BralarelAnalytics.PerRoundAnalytics(timeDuration, HowHeDied, SweetCount, SpicyCount, ScoreBoard.Instance.coinsThisRound);

	}

	static void SetupAllTimeAndSendHooks()
	{
		//of runs
		int numberOfRuns = PlayerPrefs.GetInt(totalRoundsPlayedKey, 0);
		// The count includes this round before the average is computed, so the first round gives
		// 1.
		numberOfRuns +=1;
		PlayerPrefs.SetInt(totalRoundsPlayedKey, numberOfRuns);


		//get average
		float roundTime = timeDuration;
		// Averages are stored as whole seconds. Example: stored 30, third run, roundTime 45.6
		// gives (30*2+45.6)/3 = 35.2; the event gets 35.2 but 35 is saved.
		float average = PlayerPrefs.GetInt(averageRunKey, (int)roundTime);

		if(numberOfRuns == 1)
		{
			average = roundTime;
			PlayerPrefs.SetInt(averageRunKey, (int)roundTime);
		}
		else
		{
			average = (average * (numberOfRuns-1) + roundTime) / numberOfRuns;
			PlayerPrefs.SetInt(averageRunKey, (int)average);
		}


		//longest
		float longest = PlayerPrefs.GetInt(longestRunKey, 0);
		// The 0 default makes the first round the longest; only the saved value is truncated.
		if(roundTime > longest)
		{
			longest = roundTime;
			PlayerPrefs.SetInt(longestRunKey, (int)longest);
		}

		//shortest
		float shortest = PlayerPrefs.GetInt(shortestRunKey, 999999); 
		// The 999999 default makes the first round the shortest.
		if(roundTime < shortest)
		{
			shortest = roundTime;
			PlayerPrefs.SetInt(shortestRunKey, (int)shortest);
		}


		//casual death count
		//obstacles
		int deathByMonster = PlayerPrefs.GetInt("monster", 0);
		// These keys are only read here; GetInt returns 0 for any key not yet written.
		int deathByBattery = PlayerPrefs.GetInt("battery", 0);
		int deathByMonsterMeteor = PlayerPrefs.GetInt("MonsterMeteor", 0);
        int silverPoopCount= PlayerPrefs.GetInt("SilverPoop");
        int goldenPoopCount = PlayerPrefs.GetInt("GoldPoop");
        int emeraldPoopCount = PlayerPrefs.GetInt("EmeraldPoop");

		BralarelAnalytics.AllTimeAnalytices(numberOfRuns, average, longest, shortest, deathByMonster, deathByBattery, deathByMonsterMeteor, goldenPoopCount, silverPoopCount, emeraldPoopCount
			);
	}

	public static void endLevel()
	{
		// The per-round event goes first, then the lifetime update, and Save writes all changed
		// prefs to disk. Tracking and the counts are left as they are.
		SetupPerRoundAndSendHooks();	
		SetupAllTimeAndSendHooks();

		PlayerPrefs.Save();
	}

	public static void EatenSpicy()
	{
		SpicyCount++;
	}

	public static void EatenSweet()
	{
		SweetCount++;
	}

}

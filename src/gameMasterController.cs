/*
 * Runs the top-level flow of a Unity game: on start it loads saved counters from PlayerPrefs,
 * sends a boot analytics event, signs in to Google Play Games, gathers tagged UI objects and shows
 * the main menu. Each open method hides the menu group and shows one screen's tagged group, and
 * the matching close method hides that group and shows the menu again. Update raises bestScore
 * whenever currentScore passes it and sets the static newBestScore flag. gameOver reads that flag
 * and saves totals, reports achievements and shows results before clearing it. This class only
 * loads or resets currentScore, totalHits, totalSixs and SIXSIXSIX.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class gameMasterController : MonoBehaviour
{

	/// <summary>
	/// When true, playAd does nothing, so no ad is spawned at launch or between games.
	/// </summary>
	public bool testing;

	/// <summary>
	/// Start refills all four arrays by tag lookup, replacing any inspector values; each element
	/// needs a buttonGeneric component, since the show and hide loops call it without a null check.
	/// </summary>
	public GameObject[] menuTaggedOjects;
	public GameObject[] customiseTaggedOjects;
	public GameObject[] socialTaggedOjects;
	public GameObject[] charunlockTaggedOjects;

	public GameObject customiseScreen;
	public GameObject customiseUI;

	public GameObject charunlockScreen;

	/// <summary>
	/// Passed to the game Animator's characterSelect parameter; a first launch stores 6.
	/// </summary>
	public int characterSelect;

	//current score while the game is in play
	public bool playing;
    public int currentScore;
        
	//the current number of coins the player has
	public int playerCoins;

	//this is the players ultimate high score
	public int bestScore;
	/// <summary>
	/// Static, so one flag is shared by every instance; Update sets it and gameOver reads and
	/// clears it.
	/// </summary>
	[System.NonSerialized]
	public static bool newBestScore;

	public GameObject resultsDisplay;

	public GameObject logo;

	public GameObject nhsDisplay;
	public GameObject bestScoreDisplay;

	public GameObject game;

	public bool loggedIn;
	public string leaderboard = "LEADERBOARD_ID";

	public GameObject uiBuyCharacter;
	public GameObject customiseMngr;

	public GameObject black;

	/// <summary>
	/// Zero on a fresh install because PlayerPrefs.GetInt returns 0 for a missing key, and Start
	/// then writes 1.
	/// </summary>
	public int ftLoad;

	public int playsThisSession;

	/// <summary>
	/// Held as floats so the ratios in Start divide without integer truncation.
	/// </summary>
	public float totalHits;
	public float totalSixs;

	public float reportHits;
	public float reportAccuracy;
	public float reportCharactersUnlocked;
	public float totalSessions;
	public float totalPlays;
	public float reportPlaysPerSession;

	public GameObject simpleAds;

	/// <summary>
	/// gameOver resets both streak fields, and a true SIXSIXSIX there reports the streak
	/// achievement.
	/// </summary>
	public int SIXsRow;
	public bool SIXSIXSIX;

	public void Start ()
	{
					
		ftLoad = PlayerPrefs.GetInt ("ftLoad");
		if (ftLoad == 0) {
			PlayerPrefs.SetInt ("ftLoad", 1);
			characterSelect = 6;
			PlayerPrefs.SetInt ("CharacterSelect", characterSelect);
		} else {
			// Ads play at launch only from the second launch on.
			playAd ();
		}

		totalSessions = PlayerPrefs.GetInt ("totalSessions");
		// Incremented before it is used as the divisor, so it is at least 1; for example 10 plays
		// over 4 sessions give 2.5 plays per session.
		totalSessions += 1;
		PlayerPrefs.SetInt ("totalSessions", (int)totalSessions);
		totalHits = PlayerPrefs.GetInt ("totalHits");
		totalSixs = PlayerPrefs.GetInt ("totalSixs");
		totalPlays = PlayerPrefs.GetInt ("totalPlays");
		playerCoins = PlayerPrefs.GetInt ("Player Coins");
		reportPlaysPerSession = totalPlays / totalSessions;
		reportCharactersUnlocked = PlayerPrefs.GetInt ("CharactersUnlocked");
		reportHits = totalHits + totalSixs;
		// Share of hits that were sixes, as a percentage: 30 hits and 10 sixes give 10 / 40 * 100
		// = 25.
		reportAccuracy = (totalSixs / (totalHits + totalSixs))*100;

		//counter data
		var paramsTotalPlays = new Dictionary<string, object>();
		paramsTotalPlays.Add("coins", playerCoins);
		paramsTotalPlays.Add("six accuracy", reportAccuracy);
		paramsTotalPlays.Add("sessions played", totalSessions);
		paramsTotalPlays.Add("games played", totalPlays);
		paramsTotalPlays.Add("games per session", reportPlaysPerSession);
		paramsTotalPlays.Add("characters unlocked", reportCharactersUnlocked);

		//sending data
		Analytics.CustomEvent ("Boot", paramsTotalPlays);
		// The screens are activated before the tag lookup below because FindGameObjectsWithTag
		// returns only active objects.
		black.SetActive (true);
		charunlockScreen.SetActive (true);
		customiseScreen.SetActive (true);
		GooglePlay ();
		resultsDisplay.SetActive (false);

		//find resources
		menuTaggedOjects = GameObject.FindGameObjectsWithTag ("menu"); 
		customiseTaggedOjects = GameObject.FindGameObjectsWithTag ("customise");
		socialTaggedOjects = GameObject.FindGameObjectsWithTag ("social");
		charunlockTaggedOjects = GameObject.FindGameObjectsWithTag ("charunlock");

		// Read after the first-launch branch, so both paths use the stored value.
		characterSelect = PlayerPrefs.GetInt ("CharacterSelect");
		game.GetComponent<Animator> ().SetInteger ("characterSelect", characterSelect);

		// Hides the customise group, shows the menu and clears the animator's characterSelectMenu
		// flag.
		CustomiseClose ();

		bestScore = PlayerPrefs.GetInt ("High Score");
		playerCoins = PlayerPrefs.GetInt ("Player Coins");
		
		// Pushes the saved best to the leaderboard on each launch; the callback result is ignored.
		Social.ReportScore(bestScore, leaderboard, (bool success) => {
		});

		showMenu ();

		
	}

	public void GooglePlay ()
	{
		GooglePlayGames.PlayGamesPlatform.Activate();
		
		
		// Authentication completes later through the callback; loggedIn is set only on success and
		// is never cleared here.
		Social.localUser.Authenticate((bool success) => {
			
			if (success) {
				
				Debug.Log ("Authentication successful");
				loggedIn = true;
				
			} else {
				
				Debug.Log ("Authentication failed");
			}
		});
	}

	public void Update ()
	{
		//update bestscore when currentScore is bigger
		if (currentScore > bestScore) {
			newBestScore = true;
			bestScore = currentScore;
		}
	}
	
	public void gameStart ()
	{
		hideMenu ();
		playing = true;
		currentScore = 0;
		// The score is zeroed before the gamePlay component is reset.
		game.GetComponent<gamePlay> ().Reset ();
	}

	//UI functions
	public void Customise ()
	{
		hideMenu ();
		for (int i = 0; i < customiseTaggedOjects.Length; i++) {
			customiseTaggedOjects [i].GetComponent<buttonGeneric> ().show ();
		}
		customiseScreen.SetActive(true);
		customiseMngr.GetComponent<customiseManager> ().SetUp ();
		game.GetComponent<Animator> ().SetBool ("characterSelectMenu", true);
	}
	
	public void CustomiseClose ()
	{
		// showMenu runs once per element, so an empty array leaves the menu hidden.
		for (int i = 0; i < customiseTaggedOjects.Length; i++) {
			customiseTaggedOjects [i].GetComponent<buttonGeneric> ().hide ();
			showMenu ();
		}
		game.GetComponent<Animator> ().SetBool ("characterSelectMenu", false);
	}

	public void SocialUI ()
	{
		hideMenu ();
		for (int i = 0; i < socialTaggedOjects.Length; i++) {
			socialTaggedOjects [i].GetComponent<buttonGeneric> ().show ();
		}
	}
	
	public void SocialUIClose ()
	{
		for (int i = 0; i < socialTaggedOjects.Length; i++) {
			socialTaggedOjects [i].GetComponent<buttonGeneric> ().hide ();
			showMenu ();
		}
	}
	
	public void CharacterUnlock ()
	{
		
		hideMenu ();
		for (int i = 0; i < charunlockTaggedOjects.Length; i++) {
			charunlockTaggedOjects [i].GetComponent<buttonGeneric> ().show ();
		}
		charunlockScreen.SetActive(true);
		charunlockScreen.GetComponent<unlockManager> ().SetUp ();
	}
	
	public void CharacterUnlockClose ()
	{
		for (int i = 0; i < charunlockTaggedOjects.Length; i++) {
			charunlockTaggedOjects [i].GetComponent<buttonGeneric> ().hide ();
			showMenu ();
		}
	}
	
	public void hideMenu ()
	{
		for (int i = 0; i < menuTaggedOjects.Length; i++) {
		menuTaggedOjects [i].GetComponent<buttonGeneric> ().hide ();
		}
	}
	
	public void showMenu ()
	{
		for (int i = 0; i < menuTaggedOjects.Length; i++) {
			menuTaggedOjects[i].GetComponent<buttonGeneric> ().show ();
		}
		// The buy button appears at 100 coins or more; 99 coins hide it.
		if (playerCoins >= 100) {
			uiBuyCharacter.SetActive (true);
		} else
			uiBuyCharacter.SetActive (false);
	}


    
	//end game
	public IEnumerator gameOver ()
	{
		bool True = true;

		print ("game over");
		
		playing = false;

		
		//record hiscore, if this was a new high score, trigger other things
		playerCoins += currentScore;

		totalPlays += 1;
		playsThisSession++;

		//do player prefs

		PlayerPrefs.SetInt ("totalPlays", (int)totalPlays);

		// Update has already raised bestScore, so this saves any new record.
		PlayerPrefs.SetInt ("High Score", bestScore);
		PlayerPrefs.SetInt ("Player Coins", playerCoins);

		//achivements that dont happen insisde score/best score

		PlayerPrefs.SetInt ("totalHits", (int)totalHits);
		PlayerPrefs.SetInt ("totalSixs", (int)totalSixs);

		// Hits progress is reported as totalHits / 10, so 250 hits report 25; sixes report the raw
		// count.
		Social.ReportProgress ("ACHIEVEMENT_HITS_ID", (totalHits/10), (bool success) => {
		});
		Social.ReportProgress ("ACHIEVEMENT_SIXES_ID", totalSixs, (bool success) => {
		});

		//achivements based on best score and due to avoidance
	
		if (bestScore >= 100) {
			Social.ReportProgress ("ACHIEVEMENT_SCORE_100_ID", 100f, (bool success) => {
			});
		}

		if (SIXSIXSIX == True) {
			Social.ReportProgress ("ACHIEVEMENT_SIX_STREAK_ID", 100f, (bool success) => {
			});
			print ("666");
		}
		// The streak resets at every game over, whether or not the achievement fired.
		SIXsRow = 0;
		SIXSIXSIX = false;

		if (currentScore == 0)
		{
			Social.ReportProgress ("ACHIEVEMENT_ZERO_SCORE_ID", 100f, (bool success) => {
			});
		}

		if (newBestScore == True) {
			var paramsNHS = new Dictionary<string, object>();
			paramsNHS.Add("high score", bestScore);
			Analytics.CustomEvent ("New High Score", paramsNHS);
			Social.ReportScore(bestScore, leaderboard, (bool success) => {
			});

			
			nhsDisplay.SetActive(true);
			bestScoreDisplay.SetActive(false);

		} else {
			nhsDisplay.SetActive(false);
			bestScoreDisplay.SetActive(true);
		}
		// Cleared so only the next game's scoring can set it again.
		newBestScore = false;
		
		
		resultsDisplay.SetActive (true);
		logo.SetActive (false);
		
		
		// This is a coroutine and only runs when started with StartCoroutine; results stay up half
		// a second before the menu returns.
		yield return new WaitForSeconds (0.5f);
		
		showMenu ();
		// After every third game this session, the counter resets and an ad plays 1.5 seconds
		// later.
		if (playsThisSession > 2) {
			yield return new WaitForSeconds (1.5f);
			playsThisSession = 0;
			playAd ();
		}
	}

	public void playAd ()
	{
		if (!testing) {
			GameObject tempAdVideo = Instantiate (simpleAds, transform.position, Quaternion.identity) as GameObject;
			// The spawned ad object is destroyed one second after it is created.
			Destroy (tempAdVideo, 1);
		}
	}
}

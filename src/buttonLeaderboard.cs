/*
 * Shows the Google Play leaderboard UI and prints a line when the main camera's controller reports
 * loggedIn; otherwise it calls the controller's GooglePlay method.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;
using GooglePlayGames;

public class buttonLeaderboard : MonoBehaviour {
public string leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
public gameMasterController GMC;
	// Use this for initialization
	void Start () 
	{
	GMC = (gameMasterController) Camera.main.GetComponent(typeof(gameMasterController));
	}
	
	public void Leaderboard () 
	{
		bool eh = true;
		if(GMC.loggedIn==eh)
		{
		PlayGamesPlatform.Activate();
		print ("LeaderBoard");
		Social.ShowLeaderboardUI();
		}
		else
		{
		GMC.GooglePlay();
		}
	}
}

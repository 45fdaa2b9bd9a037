/*
 * Opens the Google Play achievements UI when the main camera's controller reports loggedIn, and
 * otherwise calls that controller's GooglePlay method.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;
using GooglePlayGames;

public class buttonAchievements : MonoBehaviour {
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
		Social.ShowAchievementsUI();
		}
		else
		{
		GMC.GooglePlay();
		}
	}
}

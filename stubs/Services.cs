// Stand-ins for the outside services that src/ calls: Unity's Social API with the Google Play Games
// sign-in, Unity Analytics and the ad service. None of them reaches a server: the local player always
// signs in, and what is reported, sent or shown is printed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>The platform that answers; PlayGamesPlatform.Activate makes it the Play Games stand-in.</summary>
		public static string Active = "local";

		public static ILocalUser localUser { get; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log($"{Active}: score {score} reported to {board}");
			callback(true);
		}

		public static void ReportProgress(string achievement, double progress, Action<bool> callback)
		{
			Debug.Log($"{Active}: progress {progress} reported to {achievement}");
			callback(true);
		}

		public static void ShowLeaderboardUI() => Debug.Log(Active + ": leaderboard UI opened");
		public static void ShowAchievementsUI() => Debug.Log(Active + ": achievements UI opened");
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	public class LocalUser : ILocalUser
	{
		public void Authenticate(Action<bool> callback)
		{
			Debug.Log(Social.Active + ": local player signed in");
			callback(true);
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static void Activate() => UnityEngine.Social.Active = "Google Play Games";
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string name, IDictionary<string, object> data) =>
			Debug.Log("analytics: " + name + " " + string.Join(", ", data.Select(p => p.Key + "=" + p.Value)));
	}
}

namespace Ads
{
	/// <summary>Put on the ad prefab: each copy that starts stands for an ad shown.</summary>
	public class AdStandIn : UnityEngine.MonoBehaviour
	{
		void Start() => print("ad shown");
	}
}

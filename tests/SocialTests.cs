/*
 * Checks the leaderboard button against the loggedIn flag and the social panel opening and
 * closing, counting the lines each action logs.
 */
using UnityEngine;
using Xunit;

public class SocialTests
{
	[Fact]
	public void LeaderboardOpensWhenSignedInAndSignsInWhenNot()
	{
		Host.Launch();
		Host.Do("wait 0.5", "press leaderboard");
		Assert.Equal(1, Host.Count("Google Play Games: leaderboard UI opened"));

		// Logged out, a press signs in, giving the second success line, and opens nothing; the
		// next press opens the leaderboard.
		Levels.gmc.loggedIn = false;
		Host.Do("press leaderboard");
		Assert.Equal(1, Host.Count("Google Play Games: leaderboard UI opened"));
		Assert.Equal(2, Host.Count("Authentication successful"));
		Host.Do("press leaderboard");
		Assert.Equal(2, Host.Count("Google Play Games: leaderboard UI opened"));
	}

	[Fact]
	public void SocialPanelOpensAndCloses()
	{
		Host.Launch();
		Host.Do("wait 1", "press social", "wait 1.5");
		Assert.True(Levels.Showing("social") && !Levels.Showing("menu"));
		Host.Do("press social-close", "wait 1.5");
		Assert.True(Levels.Showing("menu") && !Levels.Showing("social"));
	}
}

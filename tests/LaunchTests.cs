/*
 * Covers the loading level handing over to the game level and the theme volume, plus the
 * first-launch setup that differs from later launches. The first launch sets character 6 and shows
 * no ad; a later launch with saved coins shows one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void LoadingWaitsFadesThenLoadsTheGameAndTheThemeFollowsPlay()
	{
		Host.Launch("loading");
		Host.Do("wait 2.5");
		Assert.Equal("loading", SceneManager.level);
		int frames = 0;
		// The loading level is still up after 2.5 seconds, then takes 39 to 42 more frames to
		// switch.
		for (; SceneManager.level == "loading"; frames++)
			Engine.Frame();
		Assert.InRange(frames, 39, 42);

		var theme = Levels.theme;
		Assert.Same(Levels.gmc, theme.GMC);
		Host.Do("wait 2");
		float menu = theme.u.volume;
		Assert.True(menu > 0.5f);
		Host.Do("press play", "wait 1");
		// Play must cut the theme volume below half its menu level.
		Assert.True(theme.u.volume < menu * 0.5f);
	}

	[Fact]
	public void FirstLaunchSelectsCharacterSixWithoutAdLaterLaunchesShowOne()
	{
		Host.Launch();
		Host.Do("wait 1.5");
		Assert.Equal(1, PlayerPrefs.GetInt("ftLoad"));
		Assert.Equal(6, PlayerPrefs.GetInt("CharacterSelect"));
		Assert.Equal(0, Host.Count("ad shown"));
		Assert.False(Levels.Find("buy character").activeSelf);

		// 100 coins are enough for the buy-character button to show on the relaunch.
		PlayerPrefs.SetInt("Player Coins", 100);
		Host.Launch(keepPrefs: true);
		Host.Do("wait 1.5");
		Assert.Equal(1, Host.Count("ad shown"));
		Assert.Equal(2, PlayerPrefs.GetInt("totalSessions"));
		Assert.True(Levels.Find("buy character").activeSelf);
	}
}

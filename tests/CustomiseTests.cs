/*
 * Drives the customise screen through its manager and option behaviours: opening it, dragging its
 * bar, selecting characters, buying a spin with coins and keeping unlocks across launches. Prefs
 * set between two launches stand in for progress saved by earlier play, and logged lines and saved
 * prefs show what each action did.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CustomiseTests
{
	static customiseManager Manager => Levels.customise;

	/// <summary>
	/// Options are indexed 0 to 9 here, and the unlock test expects the first eight to start
	/// unlocked.
	/// </summary>
	static customiseBehaviour Option(int n) => Manager.options[n].GetComponent<customiseBehaviour>();

	/// <summary>A later launch with these prefs saved over those of a first one.</summary>
	static void LaunchWith(string key, int value)
	{
		// The first launch deletes all prefs, so the one value set next is the only one the
		// kept-prefs relaunch reads.
		Host.Launch();
		PlayerPrefs.SetInt(key, value);
		Host.Launch(keepPrefs: true);
		Host.Do("wait 0.5");
	}

	[Fact]
	public void CustomiseOpensOnTheSelectedCharacterAndTheBarFollowsADrag()
	{
		Host.Launch();
		Host.Do("wait 0.5", "press customise", "wait 3");
		Assert.True(Levels.Showing("customise") && !Levels.Showing("menu"));
		Assert.Equal(-18, Manager.bar.transform.position.x, 0.05);
		Assert.Equal(0, Manager.selectIcon.transform.position.x, 0.05);

		// A drag from x 0 to x -3 along y 40 moves the bar by the same -3, from -18 to -21.
		Host.Do("down 0 40", "move -1 40", "move -2 40", "move -3 40");
		Assert.Equal(-21, Manager.bar.transform.position.x, 0.05);
		// Held off the strip, where the ray finds no collider, the bar stays; back on it, it follows again.
		Host.Do("move -3 44", "move -3 45");
		Assert.Equal(-21, Manager.bar.transform.position.x, 0.05);
		Host.Do("move -4 40");
		Assert.Equal(-22, Manager.bar.transform.position.x, 0.05);
		Host.Do("up", "wait 0.1");
		// Released while moving left, the bar carries on past -23 within 0.1 seconds, then settles
		// with the closest option at x 0 under the select icon.
		Assert.True(Manager.bar.transform.position.x < -23);
		Host.Do("wait 3");
		Assert.Equal(0, Manager.optionClosest.transform.position.x, 0.05);
		Assert.Equal(0, Manager.selectIcon.transform.position.x, 0.05);
	}

	[Fact]
	public void SelectRefusesALockedCharacterAndSavesAnUnlockedOne()
	{
		LaunchWith("CharacterSelect", 8);
		Host.Do("press customise", "wait 2", "press select");
		// Character 8 is outside the first eight unlocked ones, so select logs nothing and the
		// saved 8 stays.
		Assert.Equal(0, Host.Count("selected 8"));
		Assert.Equal(8, PlayerPrefs.GetInt("CharacterSelect"));

		Host.Do("down 0 40", "move 1 40", "move 2 40", "up", "wait 3", "press select", "wait 1");
		int chosen = Manager.optionClosest.GetComponent<customiseBehaviour>().number;
		// Dragging right lands on one of the unlocked 0 to 7, and selecting it logs once, saves
		// it, sets the animator and returns to the menu.
		Assert.InRange(chosen, 0, 7);
		Assert.Equal(1, Host.Count("selected " + chosen));
		Assert.Equal(chosen, PlayerPrefs.GetInt("CharacterSelect"));
		Assert.Equal(chosen, Levels.gmc.game.GetComponent<Animator>().GetInteger("characterSelect"));
		Assert.True(Levels.Showing("menu") && !Levels.Showing("customise"));
	}

	[Fact]
	public void ASpinCostsOneHundredOnceAndUnlocksACharacterFromEightUp()
	{
		LaunchWith("Player Coins", 150);
		Host.Do("press buy", "wait 1", $"tap {Levels.tumblerAt.x} {Levels.tumblerAt.y}");
		// The first tap on the tumbler takes 100 of the 150 coins; the second tap, with 50 left,
		// charges nothing and still spins.
		Assert.Equal(50, PlayerPrefs.GetInt("Player Coins"));
		Host.Do($"tap {Levels.tumblerAt.x} {Levels.tumblerAt.y}", "wait 3.5");
		Assert.Equal(50, Levels.gmc.playerCoins);
		Assert.True(Levels.unlock.spinning);

		Host.Do("wait 0.6");
		// The won character is 8 or 9, selected and counted at once, but its own unlock flag is
		// saved only about 1.1 seconds later.
		int won = Levels.gmc.characterSelect;
		Assert.InRange(won, 8, 9);
		Assert.Equal(won, PlayerPrefs.GetInt("CharacterSelect"));
		Assert.Equal(1, PlayerPrefs.GetInt("CharactersUnlocked"));
		Assert.Equal(0, PlayerPrefs.GetInt("CharacterUnlock" + won));
		Host.Do("wait 1.1");
		Assert.Equal(1, PlayerPrefs.GetInt("CharacterUnlock" + won));
		Assert.True(Levels.Showing("customise"));
	}

	[Fact]
	public void TheFirstEightStartUnlockedAndAnUnlockSurvivesARestart()
	{
		LaunchWith("CharacterSelect", 9);
		Assert.All(Enumerable.Range(0, 10), i => Assert.Equal(i < 8, Option(i).unlocked == 1 && !Option(i).myLock.activeSelf));

		Host.Do("press customise", "wait 2", "press unlock-selected");
		// The kept-prefs relaunch must read option 9's saved unlock and hide its lock from the
		// first frame.
		Host.Launch(keepPrefs: true);
		Engine.Frame();
		Assert.Equal(1, Option(9).unlocked);
		Assert.False(Option(9).myLock.activeSelf);
	}
}

/*
 * Checks that the social menu button starts low and collapsed, holds still through its first 0.15
 * seconds, rises and grows to full size by a second later, then drops back after play.
 */
using UnityEngine;
using Xunit;

public class ButtonTests
{
	[Fact]
	public void MenuButtonStartsHiddenShowsAfterItsDelayAndHidesAgain()
	{
		Host.Launch();
		var button = Levels.Find("social").transform;
		Assert.Equal(new[] { 10f, 0 }, new[] { button.localPosition.y, button.localScale.x });
		Host.Do("wait 0.15");
		Assert.Equal(10, button.localPosition.y);
		Host.Do("wait 1");
		Assert.InRange(button.localPosition.y, 19.99f, 20);
		Assert.InRange(button.localScale.x, 0.999f, 1);

		Host.Do("press play", "wait 1");
		Assert.InRange(button.localPosition.y, 10, 10.01f);
	}
}

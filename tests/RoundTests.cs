/*
 * Plays rounds by tapping when the ball reaches a chosen x, then checks scores, streaks, time
 * freeze, camera shake, saved stats, ads, difficulty ranges and swing recovery. TapWhenBallAt
 * steps single frames to time the tap, and Play gives every round the same launch and start.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
	static Rigidbody2D Ball => Levels.ball.GetComponent<Rigidbody2D>();

	/// <summary>Runs frames until the ball will be at or past x in the next one, then taps.</summary>
	static void TapWhenBallAt(float x)
	{
		// Predicts next frame's x as x plus velocity over 60, so with x at -5.5 and velocity -12.8
		// the prediction is -5.713 and the loop stops for a tap at -5.6; it also keeps running
		// while the ball is hidden.
		while (Levels.ball.transform.position.x + Ball.velocity.x / 60 > x || !Levels.ball.activeSelf)
			Engine.Frame();
		Host.Do("tap -6 0");
	}

	static void Play()
	{
		Host.Launch();
		Host.Do("wait 1", "press play");
	}

	[Fact]
	public void PlayHidesTheMenuAndBowlsAfterPointSixSeconds()
	{
		Play();
		Assert.True(Levels.gmc.playing);
		Assert.Equal(0, Levels.gmc.currentScore);
		// The ball stays hidden at 0.58 seconds after play and appears by 0.61, where -16 × 0.02 /
		// 0.025 gives -12.8.
		Host.Do("wait 0.58");
		Assert.False(Levels.ball.activeSelf);
		Assert.False(Levels.Showing("menu"));
		Host.Do("wait 0.03");
		Assert.True(Levels.ball.activeSelf);
		// The first ball of a round: difficulty 0, so strength 16 and height 3, pushed for 0.02 s.
		Assert.Equal(-16 * 0.02f / 0.025f, Ball.velocity.x, 3);
	}

	[Fact]
	public void HitScoresOneShowsPlusOneBreaksTheSixRunAndBowlsAgain()
	{
		Play();
		Levels.gmc.SIXsRow = 2;
		// A tap with the ball at -5.6 scores a hit worth 1, unlike -4.8 below, and the hit resets
		// the preset run of 2.
		TapWhenBallAt(-5.6f);
		Assert.Equal(1, Levels.gmc.currentScore);
		Assert.Equal(1, Levels.gmc.totalHits);
		Assert.Equal(0, Levels.gmc.SIXsRow);
		Assert.True(Ball.velocity.x > 0);
		Host.Do("wait 0.3");
		Assert.True(Levels.Find("+1").activeSelf);
		Assert.Equal("1", Levels.Find("score text").GetComponent<UnityEngine.UI.Text>().text);
		Host.Do("wait 1");
		Assert.False(Levels.Find("+1").activeSelf);
		Host.Do("wait 0.35");
		Assert.True(Levels.ball.activeSelf);
		Assert.True(Ball.velocity.x < 0);
	}

	[Fact]
	public void SixScoresSixShakesFreezesTimeAndCompletesTheStreak()
	{
		Play();
		Levels.gmc.SIXsRow = 2;
		TapWhenBallAt(-4.8f);
		// One more frame lets the six register before the score is read.
		Engine.Frame();
		Assert.Equal(6, Levels.gmc.currentScore);
		Assert.Equal(1, Levels.gmc.totalSixs);
		Assert.True(Levels.gmc.SIXSIXSIX);
		// Time stays near frozen for at least 0.2 seconds and is back to 1 by 0.3, while the
		// camera is off its start.
		Assert.True(Time.timeScale < 0.001f);
		var camera = Camera.main.GetComponent<cameraShake>();
		Host.Do("wait 0.2");
		Assert.True(Time.timeScale < 0.001f);
		Assert.NotEqual(camera.cameraStart, camera.transform.position);
		Host.Do("wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Host.Do("wait 0.3");
		Assert.True(Levels.Find("+6").activeSelf);
		Host.Do("wait 1");
		Assert.Equal(0, cameraShake.shakeInt);
		Assert.InRange(camera.transform.position.y - camera.cameraStart.y, -0.001f, 0.001f);

		// With the run preset to 2, this six is the third, so losing logs 666 once and clears the
		// flag.
		Host.Do("press lose", "wait 0.1");
		Assert.Equal(1, Host.Count("666"));
		Assert.False(Levels.gmc.SIXSIXSIX);
	}

	[Fact]
	public void MissEndsTheRoundSavesAndShowsTheNewBest()
	{
		Play();
		TapWhenBallAt(-5.6f);
		Host.Do("wait 4.5");
		Assert.Equal(1, Host.Count("game over"));
		Assert.False(Levels.gmc.playing);
		// One hit scores 1, which becomes the high score and also 1 coin, with no sixes.
		Assert.Equal(new[] { 1, 1, 1, 1, 0 }, new[] { "totalPlays", "High Score", "Player Coins", "totalHits", "totalSixs" }
			.Select(PlayerPrefs.GetInt));
		Assert.Equal(1, Host.Count("analytics: New High Score high score=1"));
		Assert.Equal(1, Host.Count("Google Play Games: score 1 reported to LEADERBOARD_ID"));
		Assert.True(Levels.Find("results").activeSelf && Levels.Find("new best").activeSelf && !Levels.Find("best").activeSelf);
		Assert.True(Levels.Showing("menu"));
		Assert.Equal(new[] { "1", "1", DateTime.Now.ToString("HH:mm") },
			new[] { "best text", "coins text", "time text" }.Select(n => Levels.Find(n).GetComponent<UnityEngine.UI.Text>().text));

		// A second round without a new best shows the best display.
		Host.Do("press play", "wait 4");
		Assert.True(Levels.Find("best").activeSelf && !Levels.Find("new best").activeSelf);
	}

	[Fact]
	public void AnAdShowsTwoSecondsAfterEveryThirdGame()
	{
		Host.Launch();
		// Three games are each lost at once; the ad comes 2 seconds after the third loss, none at
		// 1.9 and one by 2.1.
		Host.Do("press play", "press lose", "wait 2.5", "press play", "press lose", "wait 2.5", "press play", "press lose", "wait 1.9");
		Assert.Equal(0, Host.Count("ad shown"));
		Host.Do("wait 0.2");
		Assert.Equal(1, Host.Count("ad shown"));
	}

	[Fact]
	public void DifficultyWidensTheRangesWithHits()
	{
		Play();
		// At zero hits strength is 16 to 16 and height 3 to 3; after 2 hits the next round widens
		// to 13.12 to 21.76 and 0.12 to 5.4.
		Ranges(16, 16, 3, 3);
		Levels.batter.hits = 2;
		Host.Do("press lose", "wait 1", "press play");
		Ranges(13.12, 21.76, 0.12, 5.4);
	}

	static void Ranges(double strengthMin, double strengthMax, double heightMin, double heightMax)
	{
		var b = Levels.batter;
		Assert.Equal(strengthMin, b.throwStrengthMin, 0.01);
		Assert.Equal(strengthMax, b.throwStrengthMax, 0.01);
		Assert.Equal(heightMin, b.throwHeightMin, 0.01);
		Assert.Equal(heightMax, b.throwHeightMax, 0.01);
	}

	[Fact]
	public void SwingRecoversAfterAboutPointFourTwoSecondsAndNotAfterTheRound()
	{
		Play();
		Host.Do("tap 0 0");
		Assert.False(Levels.batter.swingReady);
		Host.Do("wait 0.35");
		// The swing is back between 0.35 and 0.45 seconds after the tap.
		Assert.False(Levels.batter.swingReady);
		Host.Do("wait 0.1");
		Assert.True(Levels.batter.swingReady);
		// A tap after losing still spends the swing, which is not back 0.5 seconds later.
		Host.Do("press lose", "tap 0 0", "wait 0.5");
		Assert.False(Levels.batter.swingReady);
	}

	[Fact]
	public void ALostBallIsBowledAgainFromTheHand()
	{
		Play();
		// Without a tap the ball is missed; one frame after game over it is back at the hand, not
		// lost, bowled at -20 × 0.02 / 0.025, or -16.
		while (Host.Count("game over") == 0)
			Engine.Frame();
		Engine.Frame();
		Assert.False(Levels.ball.GetComponent<ballBehaviour>().ballLost);
		Assert.Equal(Levels.handAt, Levels.ball.transform.position);
		Assert.Equal(-20 * 0.02f / 0.025f, Ball.velocity.x, 3);
	}

	[Fact]
	public void TheShadowStaysOnTheGround()
	{
		Play();
		// By 0.8 seconds the ball is above 0.5 while its first child, the shadow, keeps y 0 under
		// the same x.
		Host.Do("wait 0.8");
		var shadow = Levels.ball.transform.GetChild(0).position;
		Assert.True(Levels.ball.transform.position.y > 0.5f);
		Assert.Equal(0, shadow.y);
		Assert.Equal(Levels.ball.transform.position.x, shadow.x);
	}
}

// The start: registers the levels, loads "loading", then runs the frame loop at 60 frames a second on
// typed commands, one a line, printing a status line after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	const string usage = "usage: wait S | tap X Y | down X Y | move X Y | up | press " +
		"play|customise|customise-close|select|unlock-selected|buy|unlock-close|leaderboard|achievements|social|social-close|url|lose";

	/// <summary>
	/// Each entry calls the handler its button would call. The lambdas look objects up at press
	/// time, so they reach the objects of the latest game build.
	/// </summary>
	static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>
	{
		["play"] = () => Levels.Find("play").GetComponent<buttonPlay>().HideMenu(),
		["customise"] = () => Levels.gmc.Customise(),
		["customise-close"] = () => Levels.gmc.CustomiseClose(),
		["select"] = () => Levels.customise.Select(),
		["unlock-selected"] = () => Levels.customise.UnlockSelected(),
		["buy"] = () => Levels.gmc.CharacterUnlock(),
		["unlock-close"] = () => Levels.gmc.CharacterUnlockClose(),
		["leaderboard"] = () => Levels.Find("leaderboard").GetComponent<buttonLeaderboard>().Leaderboard(),
		["achievements"] = () => Levels.Find("achievements").GetComponent<buttonAchievements>().Leaderboard(),
		["social"] = () => Levels.gmc.SocialUI(),
		["social-close"] = () => Levels.gmc.SocialUIClose(),
		["url"] = () => Levels.Find("url").GetComponent<buttonURL>().Pressed(),
		["lose"] = () => Levels.Find("lose").GetComponent<buttonlose>().ShowMenu(),
	};

	/// <summary>
	/// Register has to come first, since Load builds "loading" at once. The game level is built
	/// only when a later frame finds a level pending. The loop ends at end of input.
	/// </summary>
	public static void Main()
	{
		Levels.Register();
		SceneManager.Load("loading");
		Console.WriteLine($"tap targets: play button {At(Levels.playAt)}, tumbler {At(Levels.tumblerAt)}, " +
			$"customise bar {At(Levels.barAt)} (drag along x), batter {At(Levels.batterAt)} (any tap swings)");
		for (string line; (line = Console.ReadLine()) != null;)
			Console.WriteLine(Run(line) ? Status() : usage);
	}

	/// <summary>Carries out one command; false when it is not one.</summary>
	public static bool Run(string line)
	{
		// Empty entries are dropped, so extra spaces between words are harmless.
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Every word after the first is parsed with the invariant culture, so "1.5" reads the same
		// anywhere. A word that does not parse becomes NaN. For example, "tap 0 20" gives [0, 20].
		var n = word.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : float.NaN).ToArray();
		bool numbers = n.Length > 0 && !n.Any(float.IsNaN);
		// Read before any change, so "up" releases where the pointer last was.
		var mouse = Input.mousePosition;
		switch (word.FirstOrDefault())
		{
			case "wait" when numbers && n.Length == 1:
				// Runs round(S × 60) frames, so "wait 1.5" runs 90. Zero or a negative S runs
				// none.
				for (int i = 0; i < Math.Round(n[0] * 60); i++)
					Engine.Frame();
				return true;
			case "tap" when numbers && n.Length == 2:
				// Press and release take one frame each, at the same point.
				Mouse(n[0], n[1], press: true);
				Mouse(n[0], n[1], release: true);
				return true;
			case "down" when numbers && n.Length == 2:
				Mouse(n[0], n[1], press: true);
				return true;
			case "move" when numbers && n.Length == 2:
				// A frame with only the position changed, with no press or release, as a drag
				// step.
				Mouse(n[0], n[1]);
				return true;
			case "up" when word.Length == 1:
				Mouse(mouse.x, mouse.y, release: true);
				return true;
			case "press" when word.Length == 2 && buttons.ContainsKey(word[1]):
				// Before the game level exists, the command is still accepted, so a status line
				// follows the message.
				if (Levels.gmc == null)
					Console.WriteLine("the game level is not loaded yet");
				else
					buttons[word[1]]();
				return true;
		}
		return false;
	}

	/// <summary>
	/// The engine clears the press and release at the end of the frame, so each input needs its own
	/// frame to be seen.
	/// </summary>
	static void Mouse(float x, float y, bool press = false, bool release = false)
	{
		Engine.Mouse(x, y, press, release);
		Engine.Frame();
	}

	static string At(Vector3 v) => FormattableString.Invariant($"{v.x} {v.y}");

	public static string Status()
	{
		// The gmc check comes first because Find throws on these names while only the loading
		// level is built.
		var showing = new[] { "results", "new best", "best", "buy character" }
			.Where(n => Levels.gmc != null && Levels.Find(n).activeInHierarchy)
			.Concat(new[] { "menu", "customise", "charunlock", "social" }.Where(Levels.Showing));
		var texts = Levels.texts.Where(t => t.gameObject.activeInHierarchy).Select(t => t.gameObject.name + " " + t.text);
		return FormattableString.Invariant($"{Time.time:0.00}s {SceneManager.level} playing={Levels.gmc?.playing == true} ") +
			$"ball={Levels.ball?.transform.position} | {string.Join(" | ", texts)} | showing: {string.Join(", ", showing)}";
	}
}

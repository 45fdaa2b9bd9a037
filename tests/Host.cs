using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Launches example/'s levels as the start does and runs its commands.</summary>
static class Host
{
	public static StringWriter Log;

	/// <summary>A new launch on the game level (or another), from no saved prefs unless kept, one frame run.</summary>
	public static void Launch(string level = "game", bool keepPrefs = false)
	{
		Engine.Reset();
		if (!keepPrefs)
			PlayerPrefs.DeleteAll();
		cameraShake.shakeInt = 0;
		gameMasterController.newBestScore = false;
		Console.SetOut(Log = new StringWriter());
		Levels.Register();
		SceneManager.Load(level);
		Engine.Frame();
	}

	public static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Assert.True(Program.Run(command), command);
	}

	public static int Count(string line) => Log.ToString().Split(line + Environment.NewLine).Length - 1;
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, on saved settings of the test's own, and keeps what it prints.
static class Game
{
	public static StringWriter output;

	public static string Start (string prefs = "")
	{
		PlayerPrefs.path = Path.GetTempFileName();
		File.WriteAllText(PlayerPrefs.path, prefs);
		GameGUI.isPause = GameGUI.showMissions = Application.quit = false;
		Status.scorePopUpClone = null;
		Console.SetOut(output = new StringWriter());
		return Program.Begin();
	}

	// Runs the commands one after another and gives the last status line.
	public static string Do (params string[] commands)
	{
		string status = null;
		foreach (string command in commands)
			status = Program.Do(command);
		return status;
	}

	public static MainMenu Menu => GameObject.Find("MainMenu").GetComponent<MainMenu>();
}

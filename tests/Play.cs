using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the player for a test: a first start with no saved prefs, typed commands, and what it
/// printed.
/// </summary>
static class Play
{
	static StringWriter output;

	public static void Start(params string[] commands)
	{
		PlayerPrefs.DeleteAll();
		MenuManager.CheckCarSelection = 1;
		GameManager.CheckNext = 0;
		output = new StringWriter();
		Console.SetOut(output);
		Player.Start();
		Run(commands);
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Player.Run(command);
		}
	}

	/// <summary>
	/// The menu up, as the player's Main has it before the first command.
	/// </summary>
	public static void Menu(params string[] commands)
	{
		Start("wait 1");
		Run(commands);
	}

	/// <summary>
	/// The car and the stage chosen in the menu, and the game 10 seconds past its start.
	/// </summary>
	public static void Game(int car, int stage, params string[] commands)
	{
		Menu("tap PlayButton");
		for (int i = 2; i <= car; i++)
		{
			Run("tap Next" + i + "Function");
		}
		Run("tap StagesPanalShow", "tap Stage" + stage, "wait 3", "wait 7");
		Run(commands);
	}

	public static GameObject Object(string name)
	{
		return SceneManager.objects.First(o => o.name == name);
	}

	public static bool Active(string name)
	{
		return Object(name).activeSelf;
	}

	public static string Banner()
	{
		return admob.Admob.Instance().banners["defaultBanner"];
	}

	public static bool Printed(string text)
	{
		return output.ToString().Contains(text);
	}

	/// <summary>
	/// The full-screen ads shown since the last call.
	/// </summary>
	public static string[] Ads()
	{
		string[] ads = output.ToString().Split('\n').Where(l => l.StartsWith("Ad: ") && !l.Contains("banner")).Select(l => l.Substring(4).Trim()).ToArray();
		output.GetStringBuilder().Clear();
		return ads;
	}
}

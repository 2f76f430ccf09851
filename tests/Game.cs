// Test helper: plays the example as a player does, in a process of its own with its own folder for
// PlayerPrefs.txt, typing the commands and returning what it printed.
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	/// <summary>A new device folder, with these settings already saved by the game's own SecurePlayerPrefs.</summary>
	public static string Device(params (string key, string value)[] saved)
	{
		var folder = Directory.CreateTempSubdirectory("game").FullName;
		Directory.SetCurrentDirectory(folder);
		PlayerPrefs.DeleteAll();
		foreach (var (key, value) in saved) SecurePlayerPrefs.SetString(key, value, Global.PASSWORD);
		PlayerPrefs.Save();
		return folder;
	}

	/// <summary>From the main menu through the garage into the saved stage, with the selected car.</summary>
	public static readonly string[] ToStage = { "FirstMenu BtnClicked btnPlay", "GunMenu btnPlay", "MissionReward btnStartGameclick", "wait 3" };

	/// <summary>What each show printed, in order.</summary>
	public static string[] Screens(string output) => Regex.Matches(output, @"> show\n(.*?\ntime [^\n]*)", RegexOptions.Singleline).Select(m => m.Groups[1].Value).ToArray();

	/// <summary>The interstitials shown, in order.</summary>
	public static string[] Ads(string output) => Regex.Matches(output, @"^(\w+ interstitial) shown", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();

	/// <summary>Into the saved stage, then these commands.</summary>
	public static string Race(string folder, params string[] commands) => PlayOn(folder, ToStage.Concat(commands).ToArray());

	public static string Play(params string[] commands) => PlayOn(Device(), commands);

	public static string PlayOn(string folder, params string[] commands)
	{
		var start = new ProcessStartInfo("dotnet", typeof(MenuScene).Assembly.Location)
		{
			WorkingDirectory = folder,
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		using var game = Process.Start(start);
		game.StandardInput.Write(string.Join("\n", commands) + "\n");
		game.StandardInput.Close();
		var output = game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		return output;
	}
}

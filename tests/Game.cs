// Test helper: plays the example as a player does, in a process of its own with its own folder for
// PlayerPrefs.txt, typing the commands and returning what it printed.
using System.Diagnostics;
using System.IO;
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

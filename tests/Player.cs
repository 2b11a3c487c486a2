using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays the example's scenes as a person would, reading what the program prints.</summary>
public static class Player {

	/// <summary>Starts the program afresh on a new PlayerPrefs file, or on the given one.</summary>
	public static string Launch (bool menu2 = false, string prefs = null) {
		PlayerPrefs.path = prefs ?? Path.GetTempFileName ();
		Console.SetError (TextWriter.Null);
		return Host.Boot (menu2);
	}

	/// <summary>Types the lines and returns all that was printed meanwhile.</summary>
	public static string Type (params string[] lines) {
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			foreach (string line in lines)
				printed.Write (Host.Do (line));
		}
		finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}

	/// <summary>From the main menu, plays the stage (unlocked beforehand) on the map to the left or right.</summary>
	public static string PlayStage (int stage, bool snow = false) {
		for (int s = 2; s <= stage; s++)
			PlayerPrefs.SetInt ("Stage" + s + "UnlockFlag", 1);
		Type ("tap btnPlay");
		for (int s = 1; s < stage; s++)
			Type ("tap btnNextLevel");
		return Type ("tap btnPlayStage", snow ? "tap btnNextLevel" : "wait 0", "tap btnPlayStage", "wait 0.1");
	}

	/// <summary>
	/// Drags the predator into the sights, or while it is out of sight the prey that it comes for,
	/// or else looks round, until it is under the centre and the gun is back; then shoots it.
	/// </summary>
	public static string Shoot (string name) {
		for (int i = 0; i < 200; i++) {
			string screen = Type ("wait 0.1");
			if (screen.Contains ("centre " + name + "\n") && screen.Contains ("button btnShoot"))
				return Type ("tap btnShoot");
			Match seen = Regex.Match (screen, "sees " + name + @" \((-?\d+),(-?\d+)\)");
			if (!seen.Success)
				seen = Regex.Match (screen, @"sees (?:Goat|Stag|Sheep) \((-?\d+),(-?\d+)\)");
			Type (seen.Success ? "drag " + (int.Parse (seen.Groups[1].Value) - 640) + " " + (int.Parse (seen.Groups[2].Value) - 360) : "drag 300 0");
		}
		throw new Exception (name + " was never in the sights");
	}

	/// <summary>The screen's lines that start with the word, such as "camera" or "sees".</summary>
	public static string Lines (string screen, string word) {
		return string.Join ("\n", Regex.Matches (screen, "^" + word + " .*$", RegexOptions.Multiline));
	}
}

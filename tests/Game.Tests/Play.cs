// Runs the game as the host does: a new start on its own save folder, then the player's commands.
using System;
using System.IO;
using PreviewLabs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	// a new start; save (key, value pairs) is written first as a saved game
	public static void Start(params object[] save)
	{
		// A new empty folder for every start, so nothing saved by an earlier test is read.
		string dir = Path.Combine(Path.GetTempPath(), "cat-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
		PlayerPrefs.Reload();
		if (save.Length > 0)
		{
			// Written before the pairs, so a pair "saveDataFlg", false overrides it.
			PlayerPrefs.SetBool("saveDataFlg", true);
			// Pairs only: an odd count throws on save[i + 1]. Any value that is not a bool, float
			// or string is cast to int, so a long or double throws.
			for (int i = 0; i < save.Length; i += 2)
			{
				string key = (string)save[i];
				object v = save[i + 1];
				if (v is bool) PlayerPrefs.SetBool(key, (bool)v);
				else if (v is float) PlayerPrefs.SetFloat(key, (float)v);
				else if (v is string) PlayerPrefs.SetString(key, (string)v);
				else PlayerPrefs.SetInt(key, (int)v);
			}
			// Flushed before the scene is built, so the game finds the values when it starts.
			PlayerPrefs.Flush();
		}
		Scene.Build();
	}

	// starts where the tutorial is done
	public static void StartAfterTutorial(params object[] save)
	{
		// Six progress flags take 6 × 2 = 12 slots. The caller's pairs follow them, so a caller
		// can override a flag.
		object[] all = new object[12 + save.Length];
		for (int i = 0; i < 6; i++) { all[2 * i] = "progressFlg" + i; all[2 * i + 1] = true; }
		save.CopyTo(all, 12);
		Start(all);
	}

	// runs the commands, one a line; returns what the game printed
	public static string Run(string commands)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			foreach (string line in commands.Split('\n'))
				if (!Commands.Execute(line, output)) break;
		}
		finally { Console.SetOut(console); }
		return output.ToString();
	}
}

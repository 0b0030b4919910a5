using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: registers the scenes, loads the splash and runs frames, one command a
/// line from standard input (an empty line: one frame; wait S; key NAME; click NAME; click X Y).
/// After each it prints the new log lines and what the last frame drew.
/// </summary>
public static class Program
{
	static int printed;

	public static void Main ()
	{
		Scenes.Register ();
		Host.Load (0);
		Host.Step ();
		Print ();
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			Console.WriteLine ("> " + line);
			if (word.Length == 0)
				Host.Step ();
			else if (word [0] == "wait" && word.Length == 2)
				Host.Run (float.Parse (word [1], CultureInfo.InvariantCulture));
			else if (word [0] == "key" && word.Length == 2 && Enum.TryParse (word [1], out KeyCode key))
				Host.Step (1, null, key);
			else if (word [0] == "click" && word.Length == 3)
				Host.Step (1, new Vector2 (float.Parse (word [1], CultureInfo.InvariantCulture), float.Parse (word [2], CultureInfo.InvariantCulture)));
			else if (word [0] == "click" && word.Length == 2) {
				if (!Host.Click (word [1]))
					Console.WriteLine ("no button " + word [1] + " was drawn");
			} else {
				Console.WriteLine ("commands: (empty line), wait S, key NAME, click NAME, click X Y");
				continue;
			}
			Print ();
		}
	}

	// The new log lines, each distinct line once with its count, then what the last frame drew.
	static void Print ()
	{
		foreach (var same in Host.log.Skip (printed).GroupBy (l => l))
			Console.WriteLine (same.Count () > 1 ? $"  {same.Key}  (x{same.Count ()})" : "  " + same.Key);
		printed = Host.log.Count;
		foreach (Host.Drawn d in Host.drawn)
			Console.WriteLine ($"  [{(d.button ? "button" : "texture")}] {d.name} {d.rect}");
	}
}

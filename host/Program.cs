// The start: builds the scenes as plain objects on the engine stand-in, loads scene 0 and plays it from
// the player's typed commands, one a line (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		string prefs = Environment.GetEnvironmentVariable("GAME_PREFS") ?? System.IO.Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "raid-1943", "prefs.txt");
		Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(prefs)));
		Boot(prefs);
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) { }
		PlayerPrefs.Save();
	}

	// A fresh start of the game: PlayerPrefs from that file, every scene registered, scene 0 loaded.
	public static void Boot(string prefsPath)
	{
		Player.Reset(typeof(INIT).Assembly);
		PlayerPrefs.Path = prefsPath;
		Scenes.Register();
		Player.Start(0);
	}

	// Runs one command; false on quit.
	public static bool Run(string line)
	{
		string[] w = line.Trim().Split(' ', 2);
		string arg = w.Length > 1 ? w[1].Trim() : "";
		float[] n = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries)
			.Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0).ToArray();
		switch (w[0].ToLowerInvariant())
		{
			case "": case "#": break;
			case "wait": Player.Wait(n.Length > 0 ? n[0] : 1); break;
			case "touch": if (!Player.Touch(arg)) Console.WriteLine("nothing named " + arg + " on screen"); break;
			case "drag": { var a = arg.Split(' '); if (!Player.Drag(a[0], n[1], n[2])) Console.WriteLine("nothing named " + a[0] + " on screen"); break; }
			case "click": Player.Click(arg); break;
			case "hold": { var a = arg.Split(' '); if (!Player.Hold(a[0], n.Length > 1 ? n[1] : 0, n.Length > 2 ? n[2] : 0)) Console.WriteLine("nothing named " + a[0] + " on screen"); break; }
			case "release": Player.Release(); break;
			case "tilt": Player.Tilt(new Vector3(n[0], n[1], n[2])); break;
			case "axis": { var a = arg.Split(' '); Player.Axis(a[0], n[1]); break; }
			case "button": Player.Button(arg); break;
			case "type": Player.Type(arg); break;
			case "orient": Player.Orient((DeviceOrientation)Enum.Parse(typeof(DeviceOrientation), arg, true)); break;
			case "platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), arg, true); break;
			case "screen": foreach (var t in Player.ScreenTexts()) Console.WriteLine("  " + t); break;
			case "quit": return false;
			default: Console.WriteLine("unknown command: " + w[0]); break;
		}
		return true;
	}
}

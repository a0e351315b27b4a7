using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game from the start, as the host does, with its own PlayerPrefs file.
public static class Play
{
	public static string Boot(string prefsPath = null)
	{
		prefsPath = prefsPath ?? Path.GetTempFileName();
		Program.Boot(prefsPath);
		return prefsPath;
	}

	public static void Run(params string[] commands)
	{
		foreach (var c in commands) Program.Run(c);
	}

	public static INIT Init { get { return GameObject.Find("INIT").GetComponent<INIT>(); } }
	// The text an object shows on screen now, or null.
	public static string Shown(string name) { return Player.ScreenTexts().FirstOrDefault(t => t.StartsWith(name + ": "))?.Substring(name.Length + 2); }
}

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

	// The plane's last hit: a bullet falls onto it, then a second's play.
	public static void ShootDown()
	{
		BlowupPlane.damage = 1;
		var bullet = (GameObject)Object.Instantiate(Resources.Load("Bullet"));
		bullet.SetActive(true);
		bullet.transform.position = GameObject.Find("NewPlayer").transform.position + new Vector3(0, 20, 0);
		bullet.rigidbody.velocity = new Vector3(0, -500, 0);
		Run("wait 1");
	}

	public static INIT Init { get { return GameObject.Find("INIT").GetComponent<INIT>(); } }
	// The text an object shows on screen now, or null.
	public static string Shown(string name) { return Player.ScreenTexts().FirstOrDefault(t => t.StartsWith(name + ": "))?.Substring(name.Length + 2); }
}

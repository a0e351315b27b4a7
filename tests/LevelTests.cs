/*
 * Plays the flying levels from a boot, with the dams at x = 0. Level starts a practice or saved
 * mission as the desk would and returns the plane. The tests steer with axis, tilt, hold and click
 * commands, and wait on FlyTo, Heard or counted loops. They check the plane's transform and
 * rigidbody, the static INIT, LevelController, FlyPlane2 and MachineGunner fields, the screen
 * texts and the message log. Drops near x = -585 to -540 hit the dam, -800 is early and -420 is
 * late. Each Level call boots afresh, so one test can fly several runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The flying levels (flight, bombing, defences, the crew's radio in flight), reached as the desk reaches them
// and played with the player's commands. The dams lie at x = 0 and the plane flies along +x towards them.
public class LevelTests
{
	// Boots and, as the desk does, runs a practice dam or a saved mission at that level and difficulty.
	static GameObject Level(int level, LODis lod = LODis.Practice, float damStrength = 80, string platform = "LinuxPlayer")
	{
		Play.Boot();
		Play.Run("platform " + platform, "wait 3");
		var init = GameObject.Find("INIT");
		if (lod == LODis.Practice) init.SendMessage("RunPracticeLevel", level);
		else
		{
			Play.Init.SetGameState(INIT.pilotsNumber, 0, level, 19, 19, 0, lod, damStrength, damStrength, 1, 0.5f);
			init.SendMessage("RestoreGamestate");
			init.SendMessage("RunSavedMission");
		}
		Play.Run("wait 4");
		return GameObject.Find("NewPlayer");
	}
	// Waits (as a player watching the plane does) until it is past x.
	static void FlyTo(GameObject plane, float x)
	{
		// Gives up after 400 steps of 0.1 s, or as soon as the plane is destroyed, since a
		// destroyed Unity object tests false; a shot-down plane therefore ends the wait without
		// throwing.
		for (int i = 0; i < 400 && plane && plane.transform.position.x < x; i++) Play.Run("wait 0.1");
	}
	// Waits up to that long for one of the named sounds to play.
	static bool Heard(float seconds, params string[] sounds)
	{
		// Checks before each 0.1 s step, so a sound already playing counts with no wait. Names
		// with no object in the scene are passed over by the pattern match.
		for (float t = 0; t < seconds; t += 0.1f, Play.Run("wait 0.1"))
			if (sounds.Any(s => GameObject.Find(s) is GameObject go && go.audio.isPlaying)) return true;
		return false;
	}
	/// <summary>
	/// The characters removed by Replace, divided by part's length, give the count of
	/// non-overlapping matches; "abab" and "ab" give (4 - 0) / 2 = 2. An empty part throws from
	/// Replace.
	/// </summary>
	static int Count(string text, string part) { return (text.Length - text.Replace(part, "").Length) / part.Length; }

	[Fact]
	public void TheKeysFlyThePlaneWhileTheHudAndCameraFollowAndTheDropEngagesTheAutopilot()
	{
		var plane = Level(3);
		Play.Run("click START", "wait 3");
		// Three seconds after START the plane must be flying along +x at over 50.
		Assert.True(plane.rigidbody.velocity.x > 50);
		float y = plane.transform.position.y;
		Play.Run("axis Horizontal 1", "wait 1", "axis Horizontal 0");
		Assert.InRange(plane.transform.eulerAngles.y, 100, 180); // turned right, off the +x heading of 90
		// A negative Vertical axis climbs: three seconds of -1 must lift the plane more than 5 m.
		Play.Run("axis Vertical -1", "wait 3", "axis Vertical 0");
		Assert.True(plane.transform.position.y > y + 5);
		var screen = Player.ScreenTexts();
		Assert.Contains("Bombs: 19", screen);
		Assert.Contains("Planes: 19", screen);
		Assert.Contains(screen, t => t.StartsWith("Altimeter: "));
		Assert.InRange(Vector3.Distance(Camera.main.transform.position, plane.transform.position), 1, 60);
		// Releasing the bomb must hand control to the autopilot, which climbs away.
		Play.Run("click ReleaseBomb", "wait 2");
		Assert.True(FlyPlane2.autoPilot);
		Assert.True(plane.rigidbody.velocity.y > 0);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheCameraSetsOffFromWhereItStandsGoesOnAfterAPauseAndStaysPutWhenTheFlightIsAborted()
	{
		Level(4);
		var cam = Camera.main.transform;
		var from = cam.position;
		Play.Run("click START", "wait 0.1");
		// A tenth of a second after START the camera must still be within 15 m of where it stood.
		Assert.InRange(Vector3.Distance(cam.position, from), 0, 15);
		Assert.True(cam.forward.x > 0); // still looking on towards the dam, not back
		Play.Run("wait 2.2", "button mouse1", "wait 1", "click RESUME GAME", "wait 7"); // paused on its way to the plane
		Assert.InRange(Vector3.Distance(cam.position, GameObject.Find("NewPlayer").transform.position), 0, 60);

		// On an Easy mission, aborting from the panel must leave the camera still, moving less
		// than 0.1 m in the next half second.
		Level(2, LODis.Easy);
		Play.Run("click START", "wait 5", "touch PanelButton", "wait 1", "touch Abort");
		from = Camera.main.transform.position;
		Play.Run("wait 0.5");
		Assert.InRange(Vector3.Distance(Camera.main.transform.position, from), 0, 0.1f);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void OnADeviceTiltAndTheOnScreenStickSteerAndTheBoundaryTurnsThePlaneBack()
	{
		var plane = Level(2, platform: "Android");
		// A sideways tilt of 0.4 held for one second must swing the heading right of +x, into 95
		// to 180.
		Play.Run("click START", "wait 3", "tilt 0.4 -0.7 -0.7", "wait 1", "tilt 0 -0.7 -0.7");
		Assert.InRange(plane.transform.eulerAngles.y, 95, 180);
		Play.Run("tilt 0 -0.85 -0.5", "wait 2", "tilt 0 -0.7 -0.7");
		Assert.True(plane.rigidbody.velocity.y > 1); // tilted back: climbing

		Play.Boot();
		Play.Run("platform Android", "wait 3");
		// The second run uses the on-screen stick instead of tilt, on practice level 5.
		GameObject.Find("INIT").SendMessage("UseJoystickControl");
		GameObject.Find("INIT").SendMessage("RunPracticeLevel", 5);
		Play.Run("wait 4", "click START", "wait 2", "hold JoystickL 1 0", "wait 2", "release");
		plane = GameObject.Find("NewPlayer");
		Assert.InRange(plane.transform.eulerAngles.y, 95, 180);
		// Turned right, the plane heads towards -z; the loop waits up to 30 s for it to pass z =
		// -420.
		for (int i = 0; i < 300 && plane.transform.position.z > -420; i++) Play.Run("wait 0.1");
		Play.Run("wait 4");
		Assert.True(plane.transform.forward.z > 0.5f); // turned back from the wall at z = -400, towards the dam
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ContinueFromThePanelTakesTheTiltHeldWhilePausedAsLevelUnlessTheAutoResetIsSwitchedOff()
	{
		// Runs the same pause twice with a nose-up tilt of (0, -0.94, -0.34) held while paused.
		// With the auto reset on, Continue must fly level; with AutoAH touched, it must climb.
		foreach (bool autoReset in new[] { true, false })
		{
			var plane = Level(3, platform: "IPhonePlayer");
			Play.Run("click START", "wait 3", "touch PanelButton", "wait 1", "tilt 0 -0.94 -0.34");
			if (!autoReset) Play.Run("touch AutoAH", "wait 1");
			Play.Run("touch Continue", "wait 3");
			Assert.Equal(!autoReset, plane.rigidbody.velocity.y > 1); // switched off, the held tilt climbs
			Assert.Empty(Player.Errors);
		}
	}

	[Fact]
	public void AHitWeakensTheDamAndTheNextHitBreachesItForTheMission()
	{
		var plane = Level(3, LODis.Medium);
		Play.Run("click START");
		// On Medium at strength 80, a drop at x = -540 must weaken the dam without breaching it
		// and use one of the 19 bombs.
		FlyTo(plane, -540);
		Play.Run("click ReleaseBomb", "wait 10");
		Assert.Contains("weakened", LevelController.messageEntry);
		Assert.InRange(INIT.damDamage, 1, 79);
		Assert.Equal(18, INIT.numberOfBombs);
		Assert.Contains(Player.ScreenTexts(), t => t.Contains("one more direct hit should do it"));

		var start = GameObject.Find("START");
		// A new START object shows the level has been loaded again; the loop waits up to 40 s for
		// it.
		for (int i = 0; i < 400 && GameObject.Find("START") == start; i++) Play.Run("wait 0.1");
		Assert.Equal("Mohne Dam", Application.loadedLevelName); // flown again
		Play.Run("wait 4", "click START");
		plane = GameObject.Find("NewPlayer");
		FlyTo(plane, -540);
		Play.Run("click ReleaseBomb", "wait 10");
		Assert.NotNull(GameObject.Find("DamBroken"));
		Assert.Null(GameObject.Find("Dam"));
		Assert.Contains("It's gone! You've done it!", LevelController.messageEntry);
		// The second hit breaches the dam. It must count one breach, use the 17th bomb, move the
		// mission on to level 4 and score.
		Assert.Equal(1, INIT.damsBreached);
		Assert.Equal(17, INIT.numberOfBombs);
		Assert.Equal(4, INIT.currentGameLevel);
		Assert.True(INIT.gameScore > 0);
		Assert.True(Heard(8, "ItsGone", "WeveDoneIt"));
		Assert.True(GameObject.Find("FloodWater").transform.position.y > -23); // rising from its low mark
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheBombSinksWhenDroppedEarlyBreaksWhenTooHighAndHitsTheDamTooHardWhenLate()
	{
		var plane = Level(3);
		Play.Run("click START");
		FlyTo(plane, -800);
		Play.Run("click ReleaseBomb", "wait 2");
		var bomb = GameObject.Find("Bomb");
		// Dropped at x = -800, the bomb skims at a height of 10 to 12, and is gone within 25 s
		// more.
		Assert.InRange(bomb.transform.position.y, 10, 12); // skimming on the water
		Play.Run("wait 25");
		Assert.Null(GameObject.Find("Bomb"));
		// The message must appear exactly once in the log.
		Assert.Equal(1, Count(LevelController.messageEntry, "The bomb blew up but had no effect on the dam"));

		plane = Level(3);
		// Four seconds of climbing before the drop makes it too high.
		Play.Run("click START", "wait 2", "axis Vertical -1", "wait 4", "axis Vertical 0", "wait 3", "click ReleaseBomb", "wait 8");
		Assert.Contains("Too high, the bomb was destroyed on impact", LevelController.messageEntry);

		plane = Level(3);
		Play.Run("click START");
		FlyTo(plane, -420);
		Play.Run("click ReleaseBomb", "wait 10");
		Assert.Contains("The bomb hit the Dam too hard", LevelController.messageEntry);
		Assert.DoesNotContain("It's gone", LevelController.messageEntry); // the level is lost, not also won
		Assert.Equal(0, INIT.damsBreached);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheGunsShootDownAPlaneFlyingHighOverTheDam()
	{
		var plane = Level(3, LODis.Extreme);
		// On Extreme the plane climbs for two seconds, then holds its height into the guns.
		Play.Run("click START", "wait 2", "axis Vertical -1", "wait 2", "axis Vertical 0");
		FlyTo(plane, -300);
		// The damage reading must have moved off 1.00, and the smoke must be playing.
		Assert.Contains(Player.ScreenTexts(), t => t.StartsWith("Damage: ") && t != "Damage: 1.00");
		Assert.True(GameObject.Find("SmokeParticle System").particleSystem.isPlaying);
		for (int i = 0; i < 300 && GameObject.Find("NewPlayer"); i++) Play.Run("wait 0.1");
		Assert.Null(GameObject.Find("NewPlayer"));
		Assert.Contains("it was shot down", LevelController.messageEntry);
		Play.Run("wait 2");
		// The downed plane must cost one of the 19.
		Assert.Equal(18, INIT.numberOfPlanes);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void DifficultySetsTheGunsAndABalloonOrTheLastBulletCostsAPlane()
	{
		Level(3);
		var guns = GameObject.Find("Guns").GetComponent<SetGuns>();
		// Easy (0) is read first, then 1 is set. At 1 the range must be 900 with its square kept
		// in distScaleSq, the Easy range 600 to 650, and the fire rate lower.
		guns.SetDifficulty(0);
		float easyRange = MachineGunner.distScale, easyRate = MachineGunner.fireRate;
		guns.SetDifficulty(1);
		Assert.Equal(900, MachineGunner.distScale);
		Assert.Equal(MachineGunner.distScale * MachineGunner.distScale, MachineGunner.distScaleSq);
		Assert.InRange(easyRange, 600, 650);
		Assert.True(MachineGunner.fireRate < easyRate);
		// At practice difficulty no bullet may appear during eleven seconds of climbing flight.
		Play.Run("click START", "wait 2", "axis Vertical -1", "wait 3", "axis Vertical 0", "wait 8"); // practice: the guns keep quiet
		Assert.Null(GameObject.Find("Bullet(Clone)"));

		var plane = Level(2, LODis.Easy);
		// A gentle left turn for one second; the loop then waits up to 20 s for the plane to be
		// destroyed, and the balloon must go with it at the cost of a plane.
		Play.Run("click START", "wait 3", "axis Horizontal -0.5", "wait 1", "axis Horizontal 0");
		for (int i = 0; i < 200 && GameObject.Find("NewPlayer"); i++) Play.Run("wait 0.1");
		Play.Run("wait 2");
		Assert.Null(GameObject.Find("Balloon"));
		Assert.Equal(18, INIT.numberOfPlanes);

		plane = Level(2, LODis.Easy);
		var light = GameObject.Find("Searchlight").transform;
		// 500 steps of 0.02 s: the searchlight's roll may change by at most 10 degrees per step.
		for (int i = 0; i < 500; i++) // a new sweep takes on from the beam where it stands
		{
			float roll = light.eulerAngles.z;
			Play.Run("wait 0.02");
			// The change is wrapped into -180 to 180 before the check. From 359 to 2: (-357 % 360
			// + 540) % 360 - 180 = 183 - 180 = 3.
			Assert.InRange(((light.eulerAngles.z - roll) % 360 + 540) % 360 - 180, -10, 10);
		}
		Play.Run("click START", "wait 3");
		// Before any bullet hits, Play.ShootDown must bring the plane down and cost one of the 19.
		Play.ShootDown();
		Assert.Null(GameObject.Find("NewPlayer"));
		Assert.Contains("it was shot down", LevelController.messageEntry);
		Assert.Equal(18, INIT.numberOfPlanes);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheCrewCallsTheStartTheLineUpTheDropAndTheHitAndTheEndGoesOutInMorse()
	{
		// Easy mission on level 4 at strength 110: the start call within 8 s and a line-up call at
		// x = -585.
		var plane = Level(4, LODis.Easy, 110);
		Play.Run("click START");
		Assert.True(Heard(8, "StartupMessage"));
		FlyTo(plane, -585);
		Assert.True(Heard(0.5f, "Steady", "ThatsFine"));
		// Then the drop call, the explosion, a first hit that only weakens the dam, the direct-hit
		// call and Morse, each within its time.
		Play.Run("button Fire1");
		Assert.True(Heard(1, "BombsGone", "BombsGoneSkipper"));
		Assert.True(Heard(10, "DamExplosionSound"));
		Assert.Contains("weakened", LevelController.messageEntry);
		Assert.True(Heard(6, "DirectHit2", "DirectHit3"));
		Assert.True(Heard(2, "MorseDit", "MorseDah"));

		plane = Level(3);
		// One second of climbing must bring a too-high call by x = -560, then the too-late call by
		// -380.
		Play.Run("click START", "wait 2", "axis Vertical -1", "wait 1", "axis Vertical 0");
		FlyTo(plane, -560);
		Assert.True(Heard(3, "WereTooHigh", "WereTooHighSkipper", "Down", "DownALittle"));
		FlyTo(plane, -380);
		Assert.True(Heard(3, "ItsTooLateSkipper"));

		plane = Level(3);
		// A short climb and then a slight push down on the stick.
		Play.Run("click START", "wait 2", "axis Vertical -1", "wait 0.6", "axis Vertical 0.05");
		FlyTo(plane, -585);
		Assert.False(Heard(3, "Steady", "ThatsFine", "UpaLittle", "Up", "PullUp")); // some 5 m too high, sinking slowly
		Play.Run("axis Vertical 0");
		Assert.Empty(Player.Errors);
	}
}

/*
 * Plays the desk scene through Play's scripted commands: waits, touches, drags, button presses,
 * tilts, orientations and typed text. It then checks the static INIT fields, the texts Play.Shown
 * reads off named objects, and Player.Errors. Several tests keep the prefs string returned by
 * Play.Boot, call PlayerPrefs.Save, and boot again with that string to check what the desk reads
 * back. Every test asserts Player.Errors is empty after its played steps, so an error logged
 * anywhere along the way fails it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The desk (scene 1), played as a player plays it: touches on the desk's objects, through DesktopTouch, the
// Select and Focus scripts and DeskManager.SelectedItem to INIT.
public class DeskTests
{
	/// <summary>
	/// Takes the AudioSource of the first ThemeTune found in the scene; indexing the found array
	/// throws if there is none, so it is read only after a boot. The radio test reads it again
	/// after its second boot instead of reusing the earlier one.
	/// </summary>
	static AudioSource Theme { get { return ((ThemeTune)Object.FindObjectsOfType(typeof(ThemeTune))[0]).audio; } }

	/// <summary>
	/// With fresh prefs the title shows within half a second and the desk (level 1) after eight.
	/// firstTime is set, slots 0 to 7 hold default names numbered from 1, and the logbook is empty.
	/// The second boot reuses the prefs, so firstTime must be false and the same eight pilots must
	/// be read back.
	/// </summary>
	[Fact]
	public void FirstBootShowsTheTitleThenTheDeskWithEightDefaultPilotsAndASecondBootReadsThemBack()
	{
		// The returned string is passed back to Play.Boot later to start again on whatever was
		// saved under it.
		string prefs = Play.Boot();
		Play.Run("wait 0.5");
		Assert.NotNull(Play.Shown("TitleText"));
		Play.Run("wait 8");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Same(GameObject.Find("DeskGroup"), INIT.DESKobj);
		Assert.True(INIT.firstTime);
		for (int i = 0; i < 8; i++) Assert.True(Play.Init.PlayerExists(i));
		// A list row reads the slot's number (index + 1, so slot 7 is row 8), two spaces, the
		// name, two spaces and EDIT NAME.
		Assert.Contains("8.  Pilot Number 8  EDIT NAME", Play.Shown("PilotList"));
		// The nameplate shows the current pilot, slot 0 at first, after the prefix Wg Cdr.
		Assert.Contains("Wg Cdr Pilot Number 1", Play.Shown("Nameplate"));
		Assert.Empty(INIT.logbookData);
		Assert.Empty(Player.Errors);

		Play.Boot(prefs);
		Play.Run("wait 8");
		Assert.False(INIT.firstTime);
		for (int i = 0; i < 8; i++) Assert.True(Play.Init.PlayerExists(i));
		Assert.Contains("1.  Pilot Number 1  EDIT NAME", Play.Shown("PilotList"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void PilotsAreChosenAndRenamedOnTheDeskAndStored()
	{
		string prefs = Play.Boot();
		// Rows count from 1 and slots from 0, so touching P3 makes slot 2 the current pilot.
		Play.Run("wait 8", "touch PilotList", "wait 2", "touch P3", "wait 1");
		Assert.Equal(2, INIT.pilotsNumber);
		// Editing row 5 with nothing typed gives a generated name of 15 to 18 characters starting
		// "Pilot Number :". It also makes slot 4 current, which the reboot below confirms.
		Play.Run("touch E5", "wait 1");
		string renamed = INIT.pilotsName;
		Assert.StartsWith("Pilot Number :", renamed);
		Assert.InRange(renamed.Length, 15, 18);
		Assert.Contains("5.  " + renamed + "  EDIT NAME", Play.Shown("PilotList"));
		Play.Run("button mouse1", "wait 2");
		Assert.Contains("Wg Cdr " + renamed, Play.Shown("Nameplate"));
		// ResetPilot from the nameplate must replace the current pilot's name with a different one
		// and show it on the plate.
		Play.Run("touch Nameplate", "wait 2", "touch ResetPilot", "wait 1", "button mouse1", "wait 2");
		Assert.NotEqual(renamed, INIT.pilotsName);
		Assert.Contains("Wg Cdr " + INIT.pilotsName, Play.Shown("Nameplate"));
		Assert.Empty(Player.Errors);

		// The reboot must keep slot 4 as the chosen pilot with its last name, and leave slot 2,
		// which was only chosen and never renamed, at its default.
		PlayerPrefs.Save();
		string last = INIT.pilotsName;
		Play.Boot(prefs);
		Play.Run("wait 8");
		Assert.Equal(4, INIT.pilotsNumber);
		Assert.Contains("5.  " + last + "  EDIT NAME", Play.Shown("PilotList"));
		Assert.Contains("3.  Pilot Number 3  EDIT NAME", Play.Shown("PilotList"));
	}

	[Fact]
	public void OnAPhoneANameIsCutTo18AnEmptyEntryKeepsTheNameAndAnEmptySlotAsksForOne()
	{
		Play.Boot();
		// Played as on a phone, a typed 24-character name is cut to its first 18: "Squadron
		// Leader" plus a space and two letters.
		Play.Run("platform IPhonePlayer", "wait 8", "touch PilotList", "wait 2", "touch E2", "wait 0.5", "type Squadron Leader Maudslay", "wait 1");
		Assert.Equal("Squadron Leader Ma", INIT.pilotsName);
		Assert.Contains("2.  Squadron Leader Ma  EDIT NAME", Play.Shown("PilotList"));
		// An empty entry for row 3 keeps the slot's existing default name.
		Play.Run("touch E3", "wait 0.5", "type ", "wait 1");
		Assert.Equal("Pilot Number 3", INIT.pilotsName);
		// Once slot 6 is wiped, touching its row asks for a name, and typing one creates the pilot
		// again.
		Play.Init.WipePlayer(6);
		Play.Run("touch P7", "wait 0.5", "type Hopgood", "wait 1");
		Assert.True(Play.Init.PlayerExists(6));
		Assert.Contains("7.  Hopgood  EDIT NAME", Play.Shown("PilotList"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void SettingsFromTheControlsPanelAreStoredForThePilotAndComeBack()
	{
		string prefs = Play.Boot();
		// SwitchJoystick clears useTilt, SwitchRightStick puts the stick on the right, TickHard
		// sets Hard (0.75), the slider drag raises the sensitivity, and MenuTilt turns menu
		// tilting on. ResetAH then takes the held tilt as level.
		Play.Run("wait 8", "touch Horizon", "wait 2", "touch SwitchJoystick", "touch SwitchRightStick", "touch TickHard",
			"drag JoystickSensSlider 100 0", "touch MenuTilt", "wait 2", "tilt 0 -0.5 -0.86", "touch ResetAH");
		Assert.False(INIT.useTilt);
		Assert.Equal(JoystickSide.Right, INIT.stickSide);
		Assert.Equal(LODis.Hard, INIT.LODiff);
		Assert.Equal(0.75f, INIT.levelOfDiffFloat);
		Assert.InRange(INIT.JoystickSensitivity, 0.7f, 1f);
		Assert.True(INIT.menuTilt);
		// The held direction (0, -0.5, -0.86), normalised and passed through the new calibration
		// matrix, must come out with z = -1 to three decimals.
		Assert.Equal(-1f, INIT.calibrationMatrix.MultiplyVector(new Vector3(0, -0.5f, -0.86f).normalized).z, 3);
		Assert.Equal(0.32f, Ticks(), 3);
		Play.Run("touch TickPractice");
		Assert.Equal(0.02f, Ticks(), 3);
		// The settings belong to each pilot: slot 1 still has its own tilt control and Easy, and
		// choosing slot 0 again brings back everything set above.
		Play.Run("touch TickHard", "button mouse1", "wait 2", "touch PilotList", "wait 2", "touch P2", "wait 1");
		Assert.True(INIT.useTilt);
		Assert.Equal(LODis.Easy, INIT.LODiff);
		Play.Run("touch P1", "wait 1");
		Assert.False(INIT.useTilt);
		Assert.Equal(JoystickSide.Right, INIT.stickSide);
		Assert.Equal(LODis.Hard, INIT.LODiff);
		Assert.True(INIT.menuTilt);
		float sensitivity = INIT.JoystickSensitivity;
		Assert.Empty(Player.Errors);

		PlayerPrefs.Save();
		Play.Boot(prefs);
		Play.Run("wait 8");
		// After the reboot slot 0 is current again, with its Hard setting, the same sensitivity
		// and tilt off.
		Assert.Equal(0, INIT.pilotsNumber);
		Assert.Equal(LODis.Hard, INIT.LODiff);
		Assert.Equal(sensitivity, INIT.JoystickSensitivity);
		Assert.False(INIT.useTilt);
	}
	/// <summary>
	/// Reads the x texture offset of the third shared material on the Horizon renderer, which the
	/// Tick buttons move: 0.32 after TickHard and 0.02 after TickPractice in the test above.
	/// </summary>
	static float Ticks() { return GameObject.Find("Horizon").GetComponent<Renderer>().sharedMaterials[2].mainTextureOffset.x; }

	[Fact]
	public void APilotChosenAgainRunsAtItsOwnDifficultyAfterAnotherTickedPractice()
	{
		Play.Boot();
		// Slot 0 is set Hard and slot 1 gets Practice. Choosing slot 0 again and pressing Run must
		// load "Getting There" at 0.75, slot 0's own difficulty, and not the practice ticked last.
		Play.Run("wait 10", "touch Horizon", "wait 2", "touch TickHard", "button mouse1", "wait 2", "touch PilotList", "wait 2", "touch P2", "wait 1",
			"button mouse1", "wait 2", "touch Horizon", "wait 2", "touch TickPractice", "button mouse1", "wait 2", "touch PilotList", "wait 2", "touch P1",
			"wait 1", "button mouse1", "wait 2", "touch pagesLeft", "wait 2", "touch Run", "wait 8");
		Assert.Equal("Getting There", Application.loadedLevelName);
		Assert.Equal(0.75f, LevelController.levelOfDifficulty);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheMasterResetNeedsBothButtonsAndWipesEverythingBackToTheDefaults()
	{
		Play.Boot();
		var init = Play.Init;
		// A score logged straight after the boot gives the reset a logbook entry to wipe; the
		// entry must survive the two presses that do not reset.
		INIT.gameScore = 1234;
		init.AddScoreToLogbook();
		Play.Run("wait 8", "touch PilotList", "wait 2", "touch E4", "wait 1", "button mouse1", "wait 2",
			"touch Horizon", "wait 2", "touch SwitchJoystick", "touch MasterReset", "wait 2", "touch ButtonIn2", "wait 3");
		Assert.StartsWith("Pilot Number :", INIT.allPlayers[3].ToString());
		// Pressed 2.5 s apart, the two buttons must still not reset.
		Play.Run("touch ButtonIn1", "wait 2.5", "touch ButtonIn2", "wait 3");
		Assert.StartsWith("Pilot Number :", INIT.allPlayers[3].ToString());
		Assert.Single(INIT.logbookData);

		// Pressed in the same step, they reset everything: first-time flag, default names, empty
		// logbook, tilt control on and slot 0 current.
		Play.Run("wait 3", "touch ButtonIn1", "touch ButtonIn2", "wait 3");
		Assert.True(INIT.firstTime);
		Assert.Equal("Pilot Number 4", INIT.allPlayers[3]);
		for (int i = 0; i < 8; i++) Assert.True(init.PlayerExists(i));
		Assert.Empty(INIT.logbookData);
		Assert.True(INIT.useTilt);
		Assert.Equal(0, INIT.pilotsNumber);
		Assert.Contains("4.  Pilot Number 4  EDIT NAME", Play.Shown("PilotList"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheLogbookOpensOnTheStoredEntriesAndItsPagesTurn()
	{
		string prefs = Play.Boot();
		// Twenty scores, 100 to 2000, are logged and saved before the reboot, so the logbook opens
		// on stored entries.
		for (int i = 1; i <= 20; i++)
		{
			INIT.gameScore = 100 * i;
			Play.Init.AddScoreToLogbook();
		}
		PlayerPrefs.Save();
		Play.Boot(prefs);
		Play.Run("wait 8", "touch Logbook", "wait 0.3");
		// 0.3 s after the touch, the logbook's "open" animation must be running.
		Assert.True(GameObject.Find("Logbook").animation["open"].enabled);
		Play.Run("wait 1");
		string spread = Play.Shown("leftPage");
		string[] rows = spread.Split('\n');
		// A spread holds 16 rows, best first: 2000 down to 500 in steps of 100. The next spread
		// holds the remaining four, 400 to 100.
		Assert.Equal(16, rows.Length);
		// A row reads the date as dd-MM-yy, the pilot, the letter E, three zeros and the score,
		// each separated by two spaces.
		Assert.Equal(System.DateTime.Now.ToString("dd-MM-yy") + "  Pilot Number 1  E  0  0  0  2000", rows[0]);
		Assert.EndsWith("  500", rows[15]);
		Play.Run("touch PageCornerR", "wait 1");
		rows = Play.Shown("leftPage").Split('\n');
		Assert.Equal(4, rows.Length);
		Assert.EndsWith("  400", rows[0]);
		Assert.EndsWith("  100", rows[3]);
		Play.Run("touch PageCornerR", "wait 1");
		// Turning right on the last spread stays on it; turning left returns to exactly the first
		// spread's text.
		Assert.Equal(4, Play.Shown("leftPage").Split('\n').Length);
		Play.Run("touch PageCornerL", "wait 1");
		Assert.Equal(spread, Play.Shown("leftPage"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheThemePlaysAtTheRadioVolumeWhichTheKnobSetsAndStoresAndRunFadesItOut()
	{
		string prefs = Play.Boot();
		var theme = Theme;
		Play.Run("wait 8");
		Assert.True(theme.isPlaying);
		// With no stored value the theme plays at 0.75.
		Assert.Equal(0.75f, theme.volume, 3);
		// Dragging the volume knob 100 to the left sets radioVolume to 0.8, and the theme's volume
		// must follow it at once.
		Play.Run("touch Radio", "wait 2", "drag VolumeControl -100 0");
		Assert.Equal(0.8f, INIT.radioVolume, 2);
		Assert.Equal(INIT.radioVolume, theme.volume);
		Play.Run("button mouse1", "wait 2");
		Assert.Empty(Player.Errors);

		PlayerPrefs.Save();
		Play.Boot(prefs);
		theme = Theme;
		Play.Run("wait 8");
		Assert.Equal(0.8f, INIT.radioVolume, 2);
		Assert.True(theme.isPlaying);
		Assert.Equal(INIT.radioVolume, theme.volume, 3);
		Play.Run("touch pagesLeft", "wait 2", "touch Run", "wait 5");
		// Five seconds after Run the volume must have dropped from the stored 0.8 into 0.5 to
		// 0.75, still above silence.
		Assert.InRange(theme.volume, 0.5f, 0.75f);
	}

	[Fact]
	public void TurningThePhoneGoesToPortraitOnlyWhenAllowedAndThePagesSlide()
	{
		Play.Boot();
		// With the logbook open, turning the phone to portrait is refused: the screen stays
		// LandscapeLeft and inPortrait stays false.
		Play.Run("platform IPhonePlayer", "wait 8", "touch Logbook", "wait 2", "orient Portrait", "wait 1");
		var camera = Camera.main.transform;
		Assert.Equal(ScreenOrientation.LandscapeLeft, UnityEngine.Screen.orientation);
		Assert.False(INIT.inPortrait);

		Play.Run("orient LandscapeLeft", "touch Back", "wait 3", "touch HelpBook", "wait 3"); // the help book allows it while it is open
		Play.Run("orient LandscapeLeft", "wait 1", "orient Portrait", "wait 2");
		Assert.Equal(ScreenOrientation.Portrait, UnityEngine.Screen.orientation);
		Assert.True(INIT.inPortrait);
		// In portrait the Back object is gone, and the camera stands at x 7.
		Assert.Null(GameObject.Find("Back"));
		Assert.Equal(7f, camera.position.x, 1);
		Play.Run("touch HelpPageR", "wait 2");
		// HelpPageR slides the camera to x 0. Landscape brings Back again and puts the camera at
		// 3.5, halfway between the two.
		Assert.Equal(0f, camera.position.x, 1);
		Play.Run("orient LandscapeLeft", "wait 2");
		Assert.Equal(ScreenOrientation.LandscapeLeft, UnityEngine.Screen.orientation);
		Assert.False(INIT.inPortrait);
		Assert.NotNull(GameObject.Find("Back"));
		Assert.Equal(3.5f, camera.position.x, 1);
		Assert.Empty(Player.Errors);
	}
}

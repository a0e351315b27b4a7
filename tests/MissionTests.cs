/*
 * Plays whole missions from a boot: Run and RunSaved on the desk, levels won and lost, the debrief
 * and the logbook, practice from a dam's folder, and the pause paths. Missions are seeded either
 * by desk touches or by writing INIT fields and the saved game directly. Saved reads the current
 * pilot's stored values back from prefs, and Until polls in 0.5 s steps. Frozen checks together
 * that time, sound and the pause menu agree.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The mission from the desk's Run and RunSaved through the levels to the debrief and the logbook, practice from
// a dam's folder, and pause by the pause button, the control panel and the pause menu.
public class MissionTests
{
	/// <summary>
	/// Keys are "_SavedGame", the slot and the field name, as in "_SavedGame0currentGameLevel"; -1
	/// means nothing is stored.
	/// </summary>
	static int Saved(string field) { return PlayerPrefs.GetInt("_SavedGame" + INIT.pilotsNumber + field, -1); }
	// Plays on until that holds (or the time is up).
	static void Until(Func<bool> done, float seconds = 90)
	{
		// done is checked before each step; at the default, the loop runs at most 180 steps.
		for (float t = 0; t < seconds && !done(); t += 0.5f) Play.Run("wait 0.5");
	}
	static void FlyTo(float x)
	{
		var plane = GameObject.Find("NewPlayer");
		// A destroyed plane also ends the wait.
		Until(() => !plane || plane.transform.position.x >= x);
	}
	static void Frozen(bool frozen)
	{
		// Frozen means time scale 0, volume 0 and RESUME GAME drawn; running means 1, 0.75 and no
		// such button.
		Assert.Equal(frozen ? 0 : 1, Time.timeScale);
		Assert.Equal(frozen ? 0 : 0.75f, AudioListener.volume); // the default profile's master volume
		Assert.Equal(frozen, Player.ScreenTexts().Contains("[RESUME GAME]"));
	}

	[Fact]
	public void RunFliesTheLevelsInTurnSavingBeforeEachAndRunSavedResumesAQuitMission()
	{
		Play.Boot();
		// An Easy mission must start on "Getting There" at 0.25 with 19 bombs, a bonus of 33.3,
		// and level 2 already saved before the flight.
		Play.Run("wait 10", "touch Horizon", "wait 2", "touch TickEasy", "button mouse1", "wait 2", "touch pagesLeft", "wait 2", "touch Run", "wait 8");
		Assert.Equal("Getting There", Application.loadedLevelName);
		Assert.Equal(0.25f, LevelController.levelOfDifficulty);
		Assert.Equal(19, LevelController.bombsRemaining);
		Assert.Equal(33.3f, GameObject.Find("START").GetComponent<LevelController>().valueOfBonus);
		Assert.Equal(2, Saved("currentGameLevel"));
		Play.Run("click START", "wait 3");
		Assert.True(INIT.isFlying);
		Until(() => LevelController.gameState == GameMode.runningEndSeq);
		Assert.Contains("Well done you made it through!", Play.Shown("Message"));
		float score = INIT.gameScore;
		Assert.True(score > 0);
		// Winning the level must save level 3, the next one, before it loads.
		Assert.Equal(3, Saved("currentGameLevel"));
		Play.Run("button mouse1", "wait 8"); // the pause button ends the level's closing wait
		Assert.Equal("Mohne Dam", Application.loadedLevelName);

		Play.Run("click START", "wait 3", "click PauseButton", "wait 1", "click QUIT", "wait 12");
		// Quitting mid-level keeps the save but sets the in-play score to 0; RunSaved must bring
		// back Mohne with the score and difficulty.
		Assert.Equal("Mission Control", Application.loadedLevelName);
		Assert.True(INIT.savedGame);
		Assert.Equal(0, INIT.gameScore);
		Play.Run("touch pagesLeft", "wait 2", "touch RunSaved", "wait 8");
		Assert.Equal("Mohne Dam", Application.loadedLevelName);
		Assert.True(INIT.onMission);
		Assert.Equal(score, INIT.gameScore);
		Assert.Equal(0.25f, LevelController.levelOfDifficulty);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheFlightHomeEndsInTheDebriefThenTheDeskWithTheFinalScoreInTheLogbook()
	{
		Play.Boot();
		Play.Run("wait 10");
		Play.Init.SetGameState(0, 2, 6, 4, 12, 3000, LODis.Hard, 150, 150, 1, 0.5f); // a mission saved on its way home
		Play.Run("touch pagesLeft", "wait 2", "touch RunSaved", "wait 8");
		Assert.Equal("Heading Home", Application.loadedLevelName);
		Play.Run("click START");
		Until(() => LevelController.gameState == GameMode.runningEndSeq);
		Assert.Contains("Well done, you made it Home!", LevelController.messageEntry);
		Assert.Equal(7, INIT.currentGameLevel);
		Play.ShootDown(); // once home: the level is won already
		Assert.Equal(12, INIT.numberOfPlanes);
		float flown = INIT.gameScore;
		Play.Run("button mouse1", "wait 8");
		Assert.Equal("Debrief", Application.loadedLevelName);
		// Bonus on top of what was flown: (4 × 15.67 + 12 × 29.2 + 2 × 1000 + 2000) × 0.75 =
		// 4413.08 × 0.75 = 3309.81.
		int final = (int)(flown + (4 * 15.67f + 12 * 29.2f + 2 * 1000 + 2000) * 0.75f);
		Assert.Equal(final, (int)INIT.gameScore);
		string debrief = Play.Shown("Debrief");
		// Of the 19 bombs, 4 were left, so 15 were dropped.
		Assert.Contains("Well done, you have completed the mission\nOf the 19 aircraft on the mission 12 returned\n15 bombs were dropped", debrief);
		Assert.Contains("Your score for the mission is " + final + "\nCongratulations! You've set a new high score!\n", debrief);
		Assert.Single(INIT.logbookData);

		Until(() => Application.loadedLevel == 1);
		Play.Run("wait 10");
		Assert.False(INIT.savedGame);
		// Back on the desk the save must be gone; the logbook row shows H, 2 dams, level 7, 15
		// bombs and the final score.
		Assert.Equal(-1, Saved("currentGameLevel"));
		Play.Run("touch Logbook", "wait 1.5");
		Assert.EndsWith("Pilot Number 1  H  2  7  15  " + final, Play.Shown("leftPage"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void LevelEndedGoesHomeOutOfBombsToTheDebriefOutOfPlanesAndScoresOnlyABreach()
	{
		Play.Boot();
		Play.Run("wait 10");
		var init = Play.Init;
		// INIT is set by hand and LevelEnded called directly, with 8 s waits for each load.
		INIT.onMission = true;
		INIT.LODiff = LODis.Hard;
		INIT.levelOfDiffFloat = 0.75f;
		(INIT.currentGameLevel, INIT.numberOfBombs, INIT.numberOfPlanes) = (4, 3, 3);
		init.LevelEnded();
		Assert.Equal(4, INIT.currentGameLevel); // bombs left: the dam again
		Play.Run("wait 8");
		(INIT.numberOfBombs, INIT.numberOfPlanes) = (0, 3);
		init.LevelEnded();
		// Out of bombs at level 4, the mission skips to level 6, the flight home.
		Assert.Equal(6, INIT.currentGameLevel);
		Play.Run("wait 8");
		Assert.Equal("Heading Home", Application.loadedLevelName);

		(INIT.numberOfPlanes, INIT.damsBreached, INIT.gameScore) = (0, 0, 500);
		// Out of planes, the mission goes to level 7, the debrief.
		init.LevelEnded();
		Assert.Equal(7, INIT.currentGameLevel);
		Assert.Empty(INIT.logbookData); // no dam breached: no score
		Play.Run("wait 8", "platform Android"); // the debrief as a phone shows it
		INIT.currentGameLevel = 6;
		INIT.damsBreached = 1;
		init.LevelEnded();
		// The breach scores 500 + (1000 + 2000) × 0.75 = 2750.
		Assert.Equal(500 + 3000 * 0.75f, INIT.gameScore); // dams and the mission's 2000, none for bombs or planes
		Assert.Equal(2750, INIT.logbookData.Single().score);
		Play.Run("wait 8");
		Assert.Contains("Congratulations! You've set a new high score!", Play.Shown("Debrief"));
		Until(() => Application.loadedLevel == 1); // the debrief's time is up: back to the desk, the mission over
		Assert.False(INIT.onMission);
		Assert.False(INIT.savedGame);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheSavedGameRoundTripsThroughThePrefsAndIsDroppedWhenItHoldsNoProgress()
	{
		string prefs = Play.Boot();
		Play.Run("wait 10");
		var init = Play.Init;
		INIT.onMission = true;
		(INIT.currentGameLevel, INIT.numberOfBombs, INIT.numberOfPlanes, INIT.damsBreached, INIT.gameScore) = (5, 9, 14, 2, 2500);
		(INIT.LODiff, INIT.damDamage, INIT.maxDamDamage) = (LODis.Medium, 40, 150);
		// Saved as a Medium mission at level 5 with 9 bombs, 14 planes, 2 dams, a score of 2500
		// and dam damage 40 of 150.
		init.SaveGamestate();
		Play.Boot(prefs);
		Play.Run("wait 10");
		Assert.True(INIT.savedGame);
		// The boot only notes that a save exists; the values in play stay at their starting 19
		// bombs until RestoreGamestate.
		Assert.Equal(19, INIT.numberOfBombs);
		init = Play.Init;
		init.RestoreGamestate();
		Assert.Equal((5, 9, 14, 2, 2500f), (INIT.currentGameLevel, INIT.numberOfBombs, INIT.numberOfPlanes, INIT.damsBreached, INIT.gameScore));
		// levelOfDiffFloat was never set above; it must come back as 0.5, the value for Medium.
		Assert.Equal((LODis.Medium, 0.5f, 40f, 150f), (INIT.LODiff, INIT.levelOfDiffFloat, INIT.damDamage, INIT.maxDamDamage));

		init.SetGameState(0, 0, 2, 19, 19, 0, LODis.Easy, 80, 80, 1, 0.5f); // a mission saved before anything was flown
		// A save still at level 2 with all bombs and planes and no score holds no progress, so the
		// check must drop it.
		init.CheckForSavedGame();
		Assert.False(INIT.savedGame);
		Assert.Equal(-1, Saved("currentGameLevel"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void PracticeFliesTheChosenDamAtPracticeStrengthAndLeavesTheSavedGameAndLogbookAlone()
	{
		Play.Boot();
		Play.Run("wait 10");
		Play.Init.SetGameState(0, 1, 4, 15, 17, 1500, LODis.Medium, 60, 110, 1, 0.5f);
		// Practice from the Eder folder, with a Medium save already stored.
		Play.Run("touch Horizon", "wait 2", "touch TickPractice", "button mouse1", "wait 2", "touch pagesLeft", "wait 2", "touch Run", "wait 3", "touch EderFolder", "wait 8");
		Assert.Equal("Eder Dam", Application.loadedLevelName);
		Assert.False(INIT.onMission);
		Assert.Equal(LODis.Practice, INIT.LODiff);
		Assert.Equal(0, LevelController.levelOfDifficulty);
		// The dam must stand at 20 of 20 whatever the save holds.
		Assert.Equal((20f, 20f), (INIT.damDamage, INIT.maxDamDamage));
		Play.Run("click START");
		FlyTo(-585);
		Play.Run("button Fire1", "wait 10");
		Assert.Contains("It's gone!", LevelController.messageEntry);
		Play.Run("button mouse1", "wait 8");
		Assert.Equal("Eder Dam", Application.loadedLevelName); // flown again, the dam whole
		Assert.Equal(20, INIT.damDamage);
		Assert.Empty(INIT.logbookData);
		// The saved mission must keep its level, bombs and score through the practice flight.
		Assert.Equal((4, 15, 1500f), (Saved("currentGameLevel"), Saved("numberOfBombs"), PlayerPrefs.GetFloat("_SavedGame0gameScore")));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ThePanelAndThePauseButtonFreezePlayContinueAndTheMenuResumeItQuitAndAbortGoToTheDesk()
	{
		Play.Boot();
		// Practice on Mohne via the map's folder.
		Play.Run("wait 10", "touch Horizon", "wait 2", "touch TickPractice", "button mouse1", "wait 2", "touch MapGroup", "wait 3", "touch MohneFolder", "wait 8", "click START", "wait 1.3");
		Play.Run("touch PanelButton", "wait 1.7"); // before the flight is under way: no pause
		var plane = GameObject.Find("NewPlayer").transform;
		Play.Run("touch Continue", "wait 1"); // not paused: the panel's Continue does nothing
		Frozen(false);
		Play.Run("touch PanelButton", "wait 1");
		Frozen(true);
		float x = plane.position.x;
		Play.Run("wait 2");
		// While frozen the plane must stay exactly at x.
		Assert.Equal(x, plane.position.x);
		Play.Run("touch Continue", "wait 1");
		Frozen(false);
		// After Continue, one second of play must carry the plane more than 50 m.
		Assert.True(plane.position.x > x + 50);
		Play.Run("wait 2", "click PauseButton", "wait 1");
		Frozen(true);
		Play.Run("click RESUME GAME", "wait 1");
		Frozen(false);
		// QUIT from the pause menu opened by the panel must go back to the desk.
		Play.Run("wait 2", "touch PanelButton", "wait 1", "click QUIT", "wait 4");
		Assert.Equal("Mission Control", Application.loadedLevelName);

		Play.Run("wait 8", "touch Horizon", "wait 2", "touch TickEasy", "button mouse1", "wait 2", "touch pagesLeft", "wait 2", "touch Run", "wait 8");
		Play.Run("click START", "wait 3", "touch PanelButton", "wait 1"); // quit while paused, the panel pauses again
		Frozen(true);
		Play.Run("touch Continue", "wait 2", "button mouse1", "wait 1"); // the older pause button: the right mouse button
		Frozen(true);
		Play.Run("touch Abort", "wait 5");
		Assert.Equal("Mission Control", Application.loadedLevelName);
		// Abort from a pause must leave time running again at scale 1 on the desk.
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Player.Errors);
	}
}

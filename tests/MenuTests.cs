/*
 * Clicks the on-screen menus by their labels, or once by screen position. The test then checks
 * which menu is drawn, the INIT fields each choice sets and the level it loads. Drawn looks for a
 * label in square brackets among Player.ScreenTexts. The last test reads the quiz's question and
 * answer after the desk loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The on-screen menus, clicked by their labels, and the quiz.
public class MenuTests
{
	static bool Drawn(string button) { return Player.ScreenTexts().Contains("[" + button + "]"); }

	[Fact]
	public void TheMainMenuButtonsOpenTheirMenusAndTheChoicesReachInit()
	{
		Play.Boot();
		Play.Run("wait 9");
		Assert.True(Drawn("CHANGE OPTIONS"));
		Play.Run("click CHANGE OPTIONS", "wait 0.1");
		Assert.True(Drawn("CONTROLS"));
		Assert.False(Drawn("CHANGE OPTIONS"));
		Play.Run("click CONTROLS", "wait 0.1", "click 780 230", "wait 0.1"); // USE JOYSTICK RIGHT, in the right-hand column
		Assert.False(INIT.useTilt);
		Assert.Equal(JoystickSide.Right, INIT.stickSide);
		Assert.True(Drawn("CHANGE OPTIONS"));
		// Each pair is a menu button and a label only that menu shows. The logbook is left by its
		// "<" button, the others by "< MAIN MENU", and each must return to the main menu.
		foreach (var (open, shows) in new[] { ("CHECK LOGBOOK", "<"), ("HELP & ADVICE", "FLYING THE PLANE"), ("EASY PRACTICE", "SORPE") })
		{
			Play.Run("click " + open, "wait 0.1");
			Assert.True(Drawn(shows));
			Play.Run("click " + (shows == "<" ? "<" : "< MAIN MENU"), "wait 0.1");
			Assert.True(Drawn("START MISSION"));
		}
		// BRIEFING sets onMission and shows "<" without the difficulty choices.
		Play.Run("click START MISSION", "wait 0.1", "click BRIEFING", "wait 0.1");
		Assert.True(INIT.onMission);
		Assert.True(Drawn("<") && !Drawn("EXTREME"));
		// HARD sets Hard and loads level 2, with the menu gone.
		Play.Run("click <", "wait 0.1", "click START MISSION", "wait 0.1", "click HARD", "wait 3");
		Assert.Equal(LODis.Hard, INIT.LODiff);
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(Drawn("START MISSION"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ThePracticeButtonsLoadTheirOwnDamAtPracticeDifficulty()
	{
		// MOHNE, EDER and SORPE must load levels 3, 4 and 5 at practice difficulty, with no
		// mission running.
		foreach (var (dam, level) in new[] { ("MOHNE", 3), ("EDER", 4), ("SORPE", 5) })
		{
			Play.Boot();
			Play.Run("wait 9", "click EASY PRACTICE", "wait 0.1", "click " + dam, "wait 3");
			Assert.Equal(level, Application.loadedLevel);
			Assert.Equal(LODis.Practice, INIT.LODiff);
			Assert.False(INIT.onMission);
		}
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ThePauseMenuQuitsToTheDeskAndTheFinalScreenEndsTheMission()
	{
		Play.Boot();
		// Fire2 in flight must bring up the pause menu; QUIT goes back to the desk.
		Play.Run("wait 9", "click EASY PRACTICE", "wait 0.1", "click EDER", "wait 5", "click START", "wait 3", "button Fire2", "wait 0.5");
		Assert.True(Drawn("RESUME GAME"));
		Play.Run("click QUIT", "wait 3");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Drawn("START MISSION"));

		var init = Play.Init;
		// A saved mission is written, then the final screen is opened; leaving it must clear that
		// pilot's saved-game flag.
		init.SetGameState(INIT.pilotsNumber, 1, 4, 10, 10, 500, LODis.Easy, 80, 80, 1, 0.5f);
		init.OpenMenu(typeof(UIFInalScreen));
		Play.Run("wait 0.1", "click <", "wait 3");
		Assert.False(PlayerPrefsX.GetBool("_SavedGame" + INIT.pilotsNumber + "IsValid", false));
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheQuizFindsItsGameHandlerAndKeepsItsQuestion()
	{
		Play.Boot();
		Play.Run("wait 9");
		var quiz = GameObject.Find("Quiz").GetComponent<Quiz>();
		Assert.Same(GameObject.Find("GameHandler").GetComponent<GameHandler>(), quiz.gameHandler);
		Assert.Equal("Which dam is attacked first?", quiz.getQuestion());
		Assert.Equal(1, quiz.getCorrectOption());
	}
}

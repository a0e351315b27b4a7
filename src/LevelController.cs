/*
 * Runs one level of a bombing game. It starts the flight, moves through the pause and end states,
 * and collects outcome reports that other scripts send to it by name. From those reports it builds
 * the end message and the score, then hands control back to a separate INIT object. Each outcome
 * handler adds a piece of text to messageEntry, and many of them call Failed or DamBreached.
 * Failed, LevelCompleted and DamBreached check notEndingAlready, so only one of them ends a level.
 * EndLevel broadcasts the message and starts DelayedEnd, which shows an end title unless
 * UIendReset has already shown it. Public static fields hold the score, difficulty, bomb count and
 * game state, which other scripts read and which keep their values across instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LevelController : MonoBehaviour {
	/// <summary>
	/// Start point used only when levelOfDifficulty is exactly 0. StartThisLevel uses
	/// normalStartpoint for any other value.
	/// </summary>
	public Transform easyStartpoint;
	public Transform normalStartpoint;
	[NonSerialized]
	public static float score = 0;
	[NonSerialized]
	public static float levelOfDifficulty = 0;
	/// <summary>
	/// DelayedStart splits this delay into two equal waits.
	/// </summary>
	public float startDelay = 2f;
	/// <summary>
	/// SetLOD blends these two limits into maxDamageAllowed, which DelayedStart sends with
	/// StartFlying.
	/// </summary>
	public float maxDamageEasy = 400;
	public float maxDamageHard = 200;
	/// <summary>
	/// Seconds DelayedEnd waits before showing the end title. Levels 3 and 7 wait 30% of it.
	/// </summary>
	public float endDelay = 60f;
	public float valueOfBonus = 2;
	[NonSerialized]
	public static float highScore = 0;
	[NonSerialized]
	public static int bombingRuns = 0;
	[NonSerialized]
	public static GameObject INITobj;
	[NonSerialized]
	public static float bonusPoints;
	[NonSerialized]
	public static int bombsRemaining = 0;
	private bool inIOS = false;
	[NonSerialized]
	public static string messageEntry = String.Empty;
	private float endCounter = 0;
	/// <summary>
	/// The value 999999 means no bomb distance has been reported yet. Both accuracy reports add no
	/// text while it holds that value.
	/// </summary>
	private float bombDistance = 999999;
	private Transform startPosition;
	/// <summary>
	/// StartThisLevel sets this and ControlBackToINIT clears it, so LevelEnded goes to INIT at most
	/// once per start.
	/// </summary>
	private bool iHaveControl;
	private bool planeDestroyed = false;
	private bool noBombLeft;
	private float gameScore;
	/// <summary>
	/// Each BonusPoints call lowers this by one. The completion messages read what is left as the
	/// number of missed bonuses.
	/// </summary>
	private int bonusHits = 33;
	private bool runningEndSeq = false;
	private bool resetRequested = false;
	/// <summary>
	/// Stays true until the first ending runs. Failed, LevelCompleted and DamBreached check it so a
	/// level is lost or won only once.
	/// </summary>
	private bool notEndingAlready = true;
	[NonSerialized]
	public static Timestate pause = Timestate.running;
	[NonSerialized]
	public static float maxDamageAllowed = 150;
	[NonSerialized]
	public static GameMode gameState = GameMode.ready;
	/// <summary>
	/// Stops DelayedEnd from waiting and showing a title a second time if EndLevel runs again.
	/// </summary>
	private bool alreadyReturningToControl = false;
	[NonSerialized]
	public static bool hasStartedFlying = false;
	private bool weKnowDamBreached = false;
	private bool weHaveQuit = false;
	[NonSerialized]
	public static bool planeHasBomb = true;
	[NonSerialized]
	public static bool endTitleShown = true;
	
	public virtual void Awake() 
	{
	  // MakeConnections runs before anything sends to INITobj. ResetLevel then clears the
	  // per-level statics, which would otherwise keep the previous level's score and bonus.
	  gameState = GameMode.ready;
	  MakeConnections();
	  ResetLevel();
	}
	
	public virtual void Start() 
	{
    messageEntry = string.Empty;
    // inIOS is set true for both iPhone and Android players.
    inIOS = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
    Application.targetFrameRate = 30;
    notEndingAlready = true;
    // When INIT is present its title is hidden. Without INIT the level broadcasts its own starting
    // menu instead.
    if (INITobj) {
      INITobj.BroadcastMessage("HideTitle", 3);
    } else {
      BroadcastMessage("StartingMenu");
    }
  }
	
	public virtual void PrintOutScore()
  {
    		
  }
	
	public virtual void SetLOD(float LOD)
  {
    // Mathf.Lerp clamps LOD to the range 0 to 1. With the default limits, LOD 0 gives 400, 0.5
    // gives 300, and 1 or more gives 200.
    levelOfDifficulty = LOD;
    maxDamageAllowed = Mathf.Lerp(this.maxDamageEasy, this.maxDamageHard, LOD);
  }
  
  public virtual void UseJoystick(JoystickSide side)
  {
    BroadcastMessage("ActivateOnscreenJoystick", side);
  }
  
  public virtual void UseTilt()
  {
    BroadcastMessage("ActivateTilt", 0);
  }
  
  public virtual void JoystickSensitivity(float sens)
  {
    BroadcastMessage("SetJoystickSensitivity", sens);
  }
  
  public virtual void TiltSensitivity(float sens)
  {
    BroadcastMessage("SetTiltSensitivity", sens);
  }
  
  public virtual void SetValueOfBonus(float v)
  {
    valueOfBonus = v;
  }
  
  public virtual void BombsLeft(int bombs)
  {
    bombsRemaining = bombs;
  }
  
  public virtual void BombsAllGone()
  {
    planeHasBomb = false;
    bombsRemaining = 0;
    // DontRequireReceiver stops Unity from logging an error when no child handles RemoveBomb.
    BroadcastMessage("RemoveBomb", null, SendMessageOptions.DontRequireReceiver);
  }
	
	public virtual void ResetLevel()
	{
	  endCounter = 0;
    // bombingRuns is static, so it counts every reset of every level, starting with the one Awake
    // performs.
    bombingRuns++;
    score = 0;
    bonusPoints = 0;
    pause = Timestate.running;
    Screen.showCursor = true;
    runningEndSeq = false;
    endTitleShown = false;
	}
	
	public virtual void StartThisLevel()
	{
	  Screen.sleepTimeout = SleepTimeout.NeverSleep;
    Time.timeScale = 1;
    iHaveControl = true;
    BroadcastMessage("AbortMap");
    Screen.showCursor = false;
    BroadcastMessage("CloseControlPanel");
    BroadcastMessage("StopFlashing");
    startPosition = normalStartpoint;
    // Only an exact 0 picks the easy start. A fractional difficulty such as 0.5 starts from the
    // normal point.
    if (levelOfDifficulty == 0)
      startPosition = easyStartpoint;
    BroadcastMessage("SetStartPos", startPosition);
    // A level started with no bombs flies without one, because BombsAllGone broadcasts RemoveBomb.
    if (bombsRemaining < 1) BombsAllGone();
    else planeHasBomb = true;
    BroadcastMessage("SetDifficulty", levelOfDifficulty);
    Camera.main.SendMessage("WatchPlaneNow", 0);
    if (INITobj) INITobj.SendMessage("LevelStarted", score);
    StartCoroutine(DelayedStart());
	}
	
	/// <summary>
	/// With startDelay at 2, Unpause goes out at once, StartFlying one second later, and
	/// ActivateBombSwitch with the flying state after another second. Time.timeScale is set to 1
	/// first because WaitForSeconds counts scaled time and would never finish at 0.
	/// </summary>
	public virtual IEnumerator DelayedStart()
	{
    Time.timeScale = 1;
    BroadcastMessage("Unpause");
    yield return new WaitForSeconds(startDelay/2);
    // maxDamageAllowed comes from SetLOD, or is 150 if SetLOD was never called.
    BroadcastMessage("StartFlying", maxDamageAllowed);
    INIT.isFlying = true;
    yield return new WaitForSeconds(startDelay/2);
    BroadcastMessage("ActivateBombSwitch", 0, SendMessageOptions.DontRequireReceiver);
    gameState = GameMode.flying;
    if (INITobj) INITobj.SendMessage("TitleCanvas", false);
	}

  public virtual IEnumerator GamePaused()
  {
    // During the end sequence a pause request becomes a reset. While flying, the stop sequence
    // starts only from running, so repeated presses do nothing until the game resumes. The ready
    // and reset states fall to the default, including the startDelay before gameState becomes
    // flying.
    switch (gameState) {
      case GameMode.runningEndSeq:
      UIendReset();
      break;
      case GameMode.flying:
      if (pause == Timestate.running) {
        pause = Timestate.stopping;
        if (INITobj) INITobj.SendMessage("GameIsPaused", 0);
        BroadcastMessage("Pause");
        BroadcastMessage("Pausing");
        // Waits one frame so StartFlashing is broadcast the frame after Pause and Pausing.
        yield return null;
        BroadcastMessage("StartFlashing", SendMessageOptions.DontRequireReceiver);
      }
      break;
      default:
      // No pause now, so the control panel's button is freed for the next press.
      BroadcastMessage("Unpause");
      break;
    }
  }
  
  public virtual void FreezeTime()
  {
    // Acts only after GamePaused has set stopping and ignores calls at any other time, so
    // GamePaused must come first.
    if (pause == Timestate.stopping) {
      Time.timeScale = 0;
      AudioListener.volume = 0;
      pause = Timestate.frozen;
      INIT.isFlying = false;
      Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }
  }

  /// <summary>
  /// Forwards the continue press to INITobj as Resume. It doesn't change the pause state itself.
  /// </summary>
  public virtual void ContinueButtonSelected() { INITobj.SendMessage("Resume"); }

  public virtual IEnumerator GameResume()
  {
    // Only a frozen game resumes. The title canvas is hidden two seconds later, counted once
    // timeScale is back at 1.
    if (pause == Timestate.frozen) {
      AudioListener.volume = INIT.masterVolume;
      Time.timeScale = 1;
      Screen.sleepTimeout = SleepTimeout.NeverSleep;
      INIT.isFlying = true;
      BroadcastMessage("StopFlashing");
      BroadcastMessage("Resuming");
      BroadcastMessage("Unpause");
      pause = Timestate.running;
      yield return new WaitForSeconds(2);
      INITobj.SendMessage("TitleCanvas", false);
    }
  }

  public virtual IEnumerator Quit()
  {
    // weHaveQuit turns a second Quit into a no-op. It also makes TitleUp forward Quit to INIT
    // instead of returning control.
    if (!weHaveQuit) {
      INITobj.SendMessage("TitleCanvas", true);
      weHaveQuit = true;
      BroadcastMessage("StopFlying", SendMessageOptions.DontRequireReceiver);
      // Time is unfrozen so the two-second wait can finish when Quit is called while the game is
      // paused.
      Time.timeScale = 1;
      pause = Timestate.quitting;
      INITobj.BroadcastMessage("ShowTitle", 1);
      INITobj.BroadcastMessage("StopMusic");
      INIT.isFlying = false;
      yield return new WaitForSeconds(2);
    }
  }

  public virtual void BonusPoints(float points)
  {
    bonusPoints += points;
    bonusHits--;
    BroadcastMessage("Bonus", points);
  }
  
  public virtual void ExpCamOn()
  {
    BroadcastMessage("ExplosionCamOn", SendMessageOptions.DontRequireReceiver);
  }
  
  public virtual void BombUnderWater()
  {
        Camera.main.SendMessage("MoveBack", Time.time, SendMessageOptions.DontRequireReceiver);
  }
  
  public virtual void BombsAway(float dropTime) 
  {
    BroadcastMessage("BombGone", Time.time, SendMessageOptions.DontRequireReceiver);
    
    noBombLeft = true;
  } 
  
  public virtual void PlaneExploded(float damage)
  {
    BroadcastMessage("PlaneGone", Time.time, SendMessageOptions.DontRequireReceiver);
    // Outcome handlers add their text in the order they are called. PlaneExploded followed by
    // PlaneHitSomething reads "Aircraft was destroyed when it crashed, ".
    messageEntry += "Aircraft was destroyed ";
    planeDestroyed = true;
    // On levels 2 and 6, losing the aircraft ends the level at once. On other levels
    // planeDestroyed only makes a later Failed or DamBreached count one less plane.
    if (INIT.currentGameLevel == 2 || INIT.currentGameLevel == 6) Failed();
  }

  public virtual void BombBlewUpPlane(float timeOfImpact)
  {
    BroadcastMessage("explodeBomb");
    messageEntry += "when hit by the bomb, ";
    noBombLeft = true;
    Failed();
  }

  public virtual void PlaneHitSomething(string objectTag)
  {
    messageEntry += "when it crashed, ";
    planeDestroyed = true;
  }

  public virtual void BombBlewUpWithPlane(float timeOfImpact)
  {
    messageEntry += "the bomb was destroyed, ";
    planeDestroyed = true;
    noBombLeft = true;
    Failed();
  }

  public virtual void PlaneDamaged(float damage)
  { 
    messageEntry += ", it was shot down ";
    planeDestroyed = true;
  }
  
  public virtual void BombSunk(float targetDistance)
  {
    bombDistance = targetDistance;
    messageEntry += "The bomb blew up but had no effect on the dam ";
    noBombLeft = true;
    Failed();
  }
  
  public virtual void BombHitNet(float targetDistance)
  {
    bombDistance = targetDistance;
    messageEntry += "The bomb was destroyed when it hit the Torpedo Net ";
    noBombLeft = true;
    Failed();
  }

  public virtual void BombHitLand(float targetDistance)
  {
    bombDistance = targetDistance;
    messageEntry += "The bomb hit the ground ";
    noBombLeft = true;
    Failed();
  } 

  public virtual void BombHitSomething(float targetDistance)
  {
    bombDistance = targetDistance;
    noBombLeft = true;
    Failed();
  }

  public virtual void BombHitWaterTooHard(float targetDistance)
  {
    bombDistance = targetDistance;
    messageEntry += "Too high, the bomb was destroyed on impact ";
    noBombLeft = true;
    Failed();
  }

  public virtual void BombHitDamTooHard(float targetDistance)
  {
    bombDistance = targetDistance;
    messageEntry += "The bomb hit the Dam too hard and exploded without sinking ";
    noBombLeft = true;
    Failed();
  }

  public virtual void BombTimeout()
  {
    messageEntry += "The bomb was lost ";
    noBombLeft = true;
    Failed();
  }

  public virtual void BombHitDam(float targetDistance)
  {
  }

  public virtual void DamWeakened(float bombAccuracy)
  { 
    // A percentage of 70 takes the first branch with DirectHitMessage 1, 40 takes the second with
    // 2, and 30 or less takes the third with 3. A hit that only weakens the dam still ends the
    // level through Failed.
    float percentage = INIT.damDamage / INIT.maxDamDamage * 100;
    // averageAccuracy is multiplied across hits, so accuracies of 0.9 and 0.8 leave 0.72.
    INIT.averageAccuracy *= bombAccuracy;
    if (percentage > 65) {
      messageEntry += "You hit the Dam and weakened it but it's still intact, you will need more direct hits to breach it ";
      BroadcastMessage("DirectHitMessage", 1);
    }
    if (percentage <= 65 && percentage > 30) {
      messageEntry += "You hit the Dam and weakened it but it's still intact, a couple more hits should do it ";
      BroadcastMessage("DirectHitMessage", 2);
    }
    if (percentage <= 30) {
      messageEntry += "You hit the Dam and weakened it but it's still intact, one more direct hit should do it ";
      BroadcastMessage("DirectHitMessage", 3);
    }
    noBombLeft = true;
    Failed();
  }
  
  public virtual void BombDistance(float bd)
  {
    bombDistance = bd;
  }
  
  public virtual void DamBreached(float bombAccuracy)
  {
    // A breach may be reported more than once. This flag makes sure scoring, the plane and bomb
    // counts and EndLevel run only for the first report, and only when no other outcome (such as a
    // bomb that hit the dam too hard) has ended the level first.
    if (!weKnowDamBreached && notEndingAlready) {
      weKnowDamBreached = true;
      notEndingAlready = false;
      if (INIT.onMission) BroadcastMessage("DamBreachedMessage", INIT.currentGameLevel - 2);
      BroadcastMessage("DamGone", 0, SendMessageOptions.DontRequireReceiver);
      BroadcastMessage("Stop", 0, SendMessageOptions.DontRequireReceiver);
      messageEntry += "It's gone! You've done it! ";
      INIT.averageAccuracy *= bombAccuracy;
      // Example: averageAccuracy 0.8 at difficulty 1 gives 1000*0.8*2*0.5 = 800, plus
      // BlowupPlane.damage, floored. At difficulty 0 the accuracy part is halved to 400.
      score = Mathf.FloorToInt(1000 * INIT.averageAccuracy * (levelOfDifficulty + 1) * 0.5f + BlowupPlane.damage);
      INITobj.SendMessage("OneLessBomb");
      if (planeDestroyed) INITobj.SendMessage("OneLessPlane");
      INITobj.SendMessage("DamBreached");
      INITobj.SendMessage("LevelWon", score);
      if (highScore < score) highScore = score;
      Camera.main.SendMessage("WatchDamNow", Time.time, SendMessageOptions.DontRequireReceiver);
      ReportAccuracyHit();
      EndLevel();
    }
  }
  
  public virtual void LevelCompleted()
  {
    if (notEndingAlready) {
      notEndingAlready = false;
      // The bonus weight is difficulty times valueOfBonus plus 1. Fifty bonus points at difficulty
      // 1 with valueOfBonus 2 add 150; at difficulty 0 they add 50.
      score += bonusPoints * (levelOfDifficulty * valueOfBonus + 1);
      INITobj.SendMessage("LevelWon", score);
      if (highScore < score) highScore = score;
      BroadcastMessage("AutopilotOn");
      BroadcastMessage("AudioFollowCamera");
      messageEntry += "Well done you made it through! ";
      // bonusHits starts at 33. After 32 BonusPoints calls, 1 is left and the singular message is
      // used. After 33 or more, the count is 0 or less and the all-collected message is used.
      if (bonusHits > 0)
        if (bonusHits == 1)
          messageEntry += "You only missed one low flying bonus";
        else
          messageEntry += "You missed " + bonusHits + " low flying bonuses";
      else
      {
        messageEntry += "You collected all possible bonuses - nice flying!";
      }
      BroadcastMessage("Stop", 0, SendMessageOptions.DontRequireReceiver);
      EndLevel();
    }
  }
  
  public virtual void FinalLevelCompleted()
  {
    // Same weighting as LevelCompleted but with a fixed factor of 10, so 50 points at difficulty 1
    // add 550.
    score += bonusPoints * (levelOfDifficulty * 10 + 1);
    // As in LevelCompleted, no later outcome ends the level again.
    notEndingAlready = false;
    INITobj.SendMessage("LevelWon", score);
    if (highScore < score) highScore = score;
    BroadcastMessage("AutopilotOn");
    messageEntry += "Well done, you made it Home! ";
    if (bonusHits > 0)
      if (bonusHits == 1)
        messageEntry += "You only missed one bonus available for flying under obstacles";
      else
        messageEntry += "You  missed " + bonusHits + " possible bonuses available for flying under obstacles";
    else
    {
      messageEntry += "You collected all possible bonuses - nice flying!";
    }
    BroadcastMessage("Stop", 0, SendMessageOptions.DontRequireReceiver);
    EndLevel();
  }
  
  public virtual void Failed()
  {
    // Without an INITobj nothing happens, because every ending step reports to it.
    if (INITobj) {
      if (notEndingAlready)
      {
        notEndingAlready = false;
        Camera.main.SendMessage("WatchDam", Time.time, SendMessageOptions.DontRequireReceiver);
        BroadcastMessage("Stop", 0, SendMessageOptions.DontRequireReceiver);
        // A loss scores 0 and costs one bomb, plus one plane if planeDestroyed was set.
        score = 0;
        if (planeDestroyed) INITobj.SendMessage("OneLessPlane");
        INITobj.SendMessage("OneLessBomb");
        INITobj.SendMessage("LevelLost", score);
        ReportAccuracyMiss();
        // Outside a mission the message just says to try again. On mission levels 2 and 6 it
        // reports the planes left. Otherwise it compares bombs left with dams breached, or says no
        // bombs remain. With bombsRemaining 2 and damsBreached 1 it reads "- you have 2 bombs to
        // destroy the remaining two dams ". With three or more dams breached nothing is added.
        if (INIT.onMission)
          if (INIT.currentGameLevel == 2 || INIT.currentGameLevel == 6)
            messageEntry += " you now have " + INIT.numberOfPlanes + " aircraft to complete the mission ";
          else if (LevelController.bombsRemaining > 0)
          {
            if (INIT.damsBreached < 3)
            {
              if (INIT.damsBreached == 2)
                if (LevelController.bombsRemaining == 1)
                  messageEntry += "- you have just one bomb left to destroy the last dam ";
                else
                  messageEntry += "- you only have " + LevelController.bombsRemaining + " bombs to destroy the last dam ";
              if (INIT.damsBreached == 1)
                if (LevelController.bombsRemaining == 1)
                  messageEntry += "- you have one bomb to destroy the remaining two dams ";
                else
                  messageEntry += "- you have " + LevelController.bombsRemaining + " bombs to destroy the remaining two dams ";
              if (INIT.damsBreached == 0)
                if (LevelController.bombsRemaining == 1)
                  messageEntry += "- you only have one bomb left and three dams to destroy ";
                else
                  messageEntry += "- you have " + LevelController.bombsRemaining + " bombs to destroy all three dams ";
            }
          }
          else
            messageEntry += "- you are out of bombs ";
        else
          messageEntry += "- Try again! ";
        EndLevel();
      }
    }
  }

  public virtual void EndLevel()
  {
    // The game state is saved before the message is shown. Failed, DamBreached, LevelCompleted and
    // FinalLevelCompleted all lead here.
    INITobj.SendMessage("SaveGamestate");
    INIT.isFlying = false;
    Screen.showCursor = true;
    // The runningEndSeq state sends the next GamePaused call to UIendReset.
    gameState = GameMode.runningEndSeq;
    runningEndSeq = true;
    BroadcastMessage("UpdateOnscreenData");
    BroadcastMessage("StartFlashingMenuButton");
    BroadcastMessage("ShowMessage", messageEntry, SendMessageOptions.DontRequireReceiver);
    BroadcastMessage("TransmitMorse", messageEntry, SendMessageOptions.DontRequireReceiver);
    StartCoroutine(DelayedEnd());
  }

  public virtual IEnumerator DelayedEnd()
  {
    if (!alreadyReturningToControl)
    {
      alreadyReturningToControl = true;
      // With endDelay at 60, levels 3 and 7 wait 18 seconds and the others wait 60.
      if (INIT.currentGameLevel == 3 || INIT.currentGameLevel == 7)
        yield return new WaitForSeconds(endDelay * 0.3f);
      else
        yield return new WaitForSeconds(endDelay);
      if (resetRequested) yield break; //if they pressed the button it's the other script's job...
      ShowTheEndTitle();
    }
  }

  public virtual void UIendReset()
  {
    // Only the first reset request acts. Because this path shows the end title itself, DelayedEnd
    // stops when it finds resetRequested set.
    if (!resetRequested)
    {
      resetRequested = true;
      gameState = GameMode.resetRequested;
      BroadcastMessage("Pause");
      Time.timeScale = 1;
      ShowTheEndTitle();
    }
  }
  
  public virtual void ShowTheEndTitle()
  {
    // ResetLevel clears endTitleShown, so one title is shown per level.
    if (!endTitleShown) {
      endTitleShown = true;
      // Order of checks: with no planes left, title 7 is shown. Otherwise level 7 shows its own
      // title. Otherwise, if bombs remain, the current level's title is shown. In all other cases
      // title 6 is shown.
      if (INIT.numberOfPlanes < 1)
        INITobj.BroadcastMessage("ShowTitle", 7);
      else if (INIT.currentGameLevel == 7)
        INITobj.BroadcastMessage("ShowTitle", INIT.currentGameLevel);
      else if (LevelController.bombsRemaining > 0)
        INITobj.BroadcastMessage("ShowTitle", INIT.currentGameLevel);
      else
        INITobj.BroadcastMessage("ShowTitle", 6);
    }
  }
  
  public virtual void TitleUp()
  {
    if (weHaveQuit)
      INITobj.SendMessage("Quit");
    else ControlBackToINIT();
  }
  
  public virtual void ControlBackToINIT()
  {
    // Only StartThisLevel sets iHaveControl, so no LevelEnded is sent for a level that never
    // started.
    if (iHaveControl) {
      INITobj.SendMessage("LevelEnded", 0);
      iHaveControl = false;
    }
  }

  public virtual void GameScore(float gScore)
  {
    gameScore = gScore;
  }

  public virtual void ReportAccuracyHit()
  {
    // Example: bombDistance 12 prints as floor(12*1.0936133) = 13 with "good shot". The grade uses
    // the unscaled distance.
    if (bombDistance != 999999)
    {
      messageEntry += "The bomb exploded " + Mathf.FloorToInt(bombDistance * 1.0936133f) + " yards from the centre,";
      if (bombDistance < 5) messageEntry += " fantastic job, perfectly on target! ";
      else if (bombDistance < 10) messageEntry += " well done, very nearly perfect ";
      else if (bombDistance < 15) messageEntry += " good shot, close to the target ";
      else messageEntry += " good effort ";
    }
  }

  public virtual void ReportAccuracyMiss()
  {
    if (bombDistance != 999999)
    {
      // Distances of 100 or less get only the number. The grading bands use the unscaled value.
      messageEntry += "The impact was " + Mathf.Floor(bombDistance * 1.0936133f) + " yards from the middle of the dam ";
      if (bombDistance > 100f && bombDistance <= 200f) messageEntry += " not close enough ";
      if (bombDistance > 200f && bombDistance <= 400) messageEntry += " missed by a long way ";
      else if (bombDistance > 400f && bombDistance <= 800) messageEntry += " a long way off target";
      else if (bombDistance > 800f) messageEntry += " miles away from the target ";
    }
  }
 
  public virtual void MakeConnections()
  {
    // If no object named INIT exists, INITobj keeps any earlier value because it is static.
    if (GameObject.Find("INIT")) INITobj = GameObject.Find("INIT");
  }
  
  public virtual void Main()
  {
     
  }
}

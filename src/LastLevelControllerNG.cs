/*
 * Builds the end-of-mission report for the last level from the INIT statics, broadcasts it as one
 * ShowMessage string to this object's hierarchy, and then returns control to the INIT object.
 * Start connects to INIT and asks it to hide the title. It then builds the report and starts two
 * coroutines: a short delay before the menu button flashes, and the endDelay timer.
 * ReturnToControl acts at most once, whichever of the timer, GamePaused or TitleUp calls it first.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LastLevelControllerNG : MonoBehaviour
{
    public float scrollSpeed = 0.05f;
    /// <summary>
    /// DelayedEnd waits this many seconds before returning to control on its own.
    /// </summary>
    public float endDelay = 70;
    public GameObject winnersBackgroundObj;
    [System.NonSerialized]
    public static GameObject INITobj;
    private bool scrolling = true;
    private bool endedLevel;
    private bool alreadyReturningToControl;

    public void Awake()
    {
        // nothing
    }

    public void Start()
    {
        this.MakeConnections();
        // The title message is only sent when an INIT object has been found.
        if (INITobj)
            INITobj.BroadcastMessage("HideTitle", 3);
        this.ShowFinalScore(INIT.gameScore);
        this.StartCoroutine(this.ShowFFButton());
        this.StartCoroutine(this.DelayedEnd());
    }

    public IEnumerator ShowFFButton()
    {
        // The broadcast goes out 0.1 seconds after Start rather than immediately.
        yield return new WaitForSeconds(0.1f);
        this.BroadcastMessage("StartFlashingMenuButton");
    }

    public void SetDifficulty(float difficulty)
    {
    }

    public void MakeConnections()
    {
        if (GameObject.Find("INIT"))
        {
            INITobj = GameObject.Find("INIT");
        }
    }

    public void ShowFinalScore(float score)
    {
        string message = string.Empty;
        // Any breached dam counts as success and plays this object's audio. Otherwise the winners
        // background is deactivated along with its children.
        if (INIT.damsBreached > 0)
        {
            this.audio.Play();
            message += "Well done, you have completed the mission\n";
        }
        else
        {
            this.winnersBackgroundObj.SetActiveRecursively(false);
            message += "The Operation was a failure\n";
        }
        // The plane count gets special wording for 0, 1, 2, 18 and 19. Other counts are printed as
        // numbers.
        int numberOfPlanes = INIT.numberOfPlanes;
        if (numberOfPlanes == 0)
        {
            message += "Unfortunately all the planes were destroyed\n";
        }
        else if (numberOfPlanes == 1)
        {
            message += "Only one aircraft made it back\n";
        }
        else if (numberOfPlanes == 2)
        {
            message += "Only two aircraft have returned\n";
        }
        else if (numberOfPlanes == 18)
        {
            message += "Of the 19 aircraft, 18 have returned\n";
        }
        else if (numberOfPlanes == 19)
        {
            message += "All 19 aircraft have returned safely\n";
        }
        else
        {
            message += "Of the 19 aircraft on the mission " + INIT.numberOfPlanes.ToString() + " returned\n";
        }
        int numberOfBombs = INIT.numberOfBombs;
        if (numberOfBombs == 0)
        {
            message += "All of the 19 bombs were dropped or destroyed\n";
        }
        else
        {
            // Bombs used is 19 minus bombs left, so 4 left gives "15 bombs...".
            message += (19 - INIT.numberOfBombs) + " bombs were dropped or destroyed\n";
        }
        int damsBreached = INIT.damsBreached;
        if (damsBreached == 0)
        {
            message += "But none of the dams were breached\n";
        }
        else if (damsBreached == 1)
        {
            message += "Only one of the target dams was breached\n";
        }
        else if (damsBreached == 2)
        {
            message += "Well done, two of the dams were breached\n";
        }
        else if (damsBreached == 3)
        {
            message += "Great job, you breached all three dams!\n";
        }
        if (INIT.damsBreached > 0)
        {
            // The cast truncates toward zero, so 1234.9 becomes 1234. A score equal to
            // INIT.highScore also counts as a new high.
            int wholeScore = (int)score;
            message += "Your score for the mission is " + wholeScore.ToString() + "\n";
            if (wholeScore >= INIT.highScore)
            {
                message += "Congratulations! You've set a new high score!\n";
            }
            // With a null logbook this falls through to the lowScore test. Otherwise, a logbook
            // with room always takes the score.
            if ((INIT.logbookData != null) && (INIT.logbookData.Count < INIT.maxInLogbook))
            {
                message += "Your score will be added to the logbook\n";
            }
            else if (wholeScore > INIT.lowScore)
            {
                message += "Your score will be added to the logbook\n";
            }
        }
        // Hands the whole multi-line report, unpadded, to any ShowMessage receiver on this object
        // or its children.
        this.BroadcastMessage("ShowMessage", message);
    }

    public IEnumerator DelayedEnd()
    {
        yield return new WaitForSeconds(this.endDelay);
        if (!this.endedLevel)
        {
            this.StartCoroutine(this.ReturnToControl());
        }
    }

    public void GamePaused()
    {
        // Marking the level ended stops DelayedEnd from starting its own return.
        this.endedLevel = true;
        this.StartCoroutine(this.ReturnToControl());
    }

    public void TitleUp()
    {
        this.StartCoroutine(this.ReturnToControl());
    }

    /// <summary>
    /// Shows the title for the current level, waits 1.1 seconds, then sends
    /// CongratulationsLevelDone. The flag lets only the first caller through.
    /// </summary>
    public IEnumerator ReturnToControl()
    {
        if (!this.alreadyReturningToControl)
        {
            this.alreadyReturningToControl = true;
            INITobj.BroadcastMessage("ShowTitle", INIT.currentGameLevel);
            yield return new WaitForSeconds(1.1f);
            INITobj.SendMessage("CongratulationsLevelDone");
        }
    }

    /// <summary>
    /// These handlers accept their arguments and do nothing here.
    /// </summary>
    public void SetLOD(float LOD)
    {
        // nothing
    }

    public void UseJoystick(JoystickSide side)
    {
        // ignore
    }

    public void UseTilt()
    {
        // ignore
    }

    public void JoystickSensitivity(float sens)
    {
        // ignore
    }

    public void TiltSensitivity(float sens)
    {
        // ignore
    }

    public void BombsLeft(int bombs)
    {
        // ignore
    }

    public void BombsAllGone()
    {
        // ignore
    }

    public void CloseControlPanel()
    {
        // nothing
    }

    public void SetValueOfBonus(float v)
    {
        // nothing
    }

    public void StartingMenu()
    {
        // nothing
    }

    public void Main()
    {
    }
}

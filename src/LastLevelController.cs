/*
 * Builds the end-of-mission report for the last level and then hands control back to the INIT
 * object. Start enables one front/back pair of GUIText objects, chosen by screen width, and fills
 * both with the same centred report built from the INIT statics. FixedUpdate slides that pair
 * upward. ReturnToControl acts at most once per instance, whether the endDelay timer, GamePaused
 * or TitleUp calls it first.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LastLevelController : MonoBehaviour
{
    /// <summary>
    /// There are four front/back pairs, one for each screen-width class. TextObjectFront and
    /// TextObjectBack pick which pair is used.
    /// </summary>
    public GUIText TextHiresFront;
    public GUIText TextMedresFront;
    public GUIText TextLoresFront;
    public GUIText TextWideFront;
    public GUIText TextHiresBack;
    public GUIText TextMedresBack;
    public GUIText TextLoresBack;
    public GUIText TextWideBack;
    /// <summary>
    /// This is the fraction of the scroll covered per second. At 0.05 the Lerp parameter reaches 1
    /// after 20 seconds.
    /// </summary>
    public float scrollSpeed = 0.05f;
    public float scrollStartPos;
    public float scrollEndPos = 0.35f;
    public Color textColorFront = Color.white;
    public Color textColorBack = Color.black;
    /// <summary>
    /// DelayedEnd waits this many seconds before returning to control, unless something else has
    /// already ended the level.
    /// </summary>
    public float endDelay = 70;
    public GameObject winnersBackgroundObj;
    [System.NonSerialized]
    public static GameObject INITobj;
    private GUIText currentGUItextF;
    private GUIText currentGUItextB;
    /// <summary>
    /// FixedUpdate clears this once the text reaches scrollEndPos, which freezes the text there.
    /// </summary>
    private bool scrolling = true;
    private float timeOffset;
    private bool endedLevel;
    private bool alreadyReturningToControl;

    public void Awake()
    {
        this.MakeConnections();
    }

    public void Start()
    {
        print("currentGameLevel in LLC is " + INIT.currentGameLevel);
        INITobj.BroadcastMessage("HideTitle", 3);
        // Disabling all eight texts first means only the pair chosen below is shown by
        // ShowFinalScore.
        this.AllOff();
        this.currentGUItextF = this.TextObjectFront();
        this.currentGUItextB = this.TextObjectBack();
        // The back copy sits three pixels down-left and at a different z, so it reads as a dark
        // shadow behind the front text.
        this.currentGUItextF.pixelOffset = new Vector2(0f, 0f);
        this.currentGUItextB.pixelOffset = new Vector2(-3f, -3f);
        Vector3 position = this.currentGUItextF.transform.position;
        position.z = 0f;
        this.currentGUItextF.transform.position = position;
        position = this.currentGUItextB.transform.position;
        position.z = -1f;
        this.currentGUItextB.transform.position = position;
        // This must come after the pair is chosen, because ShowFinalScore only writes into the
        // texts when both are set.
        this.ShowFinalScore(INIT.gameScore);
        this.BroadcastMessage("StartFlashingMenuButton");
        this.timeOffset = Time.time;
        this.StartCoroutine(this.DelayedEnd());
    }

    public void FixedUpdate()
    {
        if (this.scrolling)
        {
            // Lerp clamps its parameter to 0..1. With start 0, end 0.35 and speed 0.05, ten
            // seconds in gives t 0.5 and y 0.175. From twenty seconds on, y stays at 0.35.
            float scrollPos = Mathf.Lerp(this.scrollStartPos, this.scrollEndPos, (Time.time - this.timeOffset) * this.scrollSpeed);
            Vector3 position = this.currentGUItextF.transform.position;
            position.y = scrollPos;
            this.currentGUItextF.transform.position = position;
            position = this.currentGUItextB.transform.position;
            position.y = scrollPos;
            this.currentGUItextB.transform.position = position;
            if (this.currentGUItextF.transform.position.y >= this.scrollEndPos)
            {
                this.scrolling = false;
            }
        }
    }

    public void SetDifficulty(float difficulty)
    {
    }

    public void MakeConnections()
    {
        // If no object named INIT exists, INITobj keeps whatever value it already had.
        if (GameObject.Find("INIT"))
        {
            INITobj = GameObject.Find("INIT");
        }
    }

    public void ShowFinalScore(float score)
    {
        // Builds one line per topic, each centred to 52 characters, and puts the same text into
        // both copies.
        string message = string.Empty;
        // Any breached dam counts as success and plays this object's audio clip. Otherwise the
        // winners background and its children are deactivated.
        if (INIT.damsBreached > 0)
        {
            this.audio.Play();
            message += this.Centre("Congratulations, you have completed the mission", 52) + "\n";
        }
        else
        {
            this.winnersBackgroundObj.SetActiveRecursively(false);
            message += this.Centre("The Operation was a failure", 52) + "\n";
        }
        // The plane count gets special wording for 0, 1, 2, 18 and 19. Any other value is printed
        // as a number.
        int numberOfPlanes = INIT.numberOfPlanes;
        if (numberOfPlanes == 0)
        {
            message += this.Centre("Unfortunately all the planes were destroyed", 52) + "\n";
        }
        else if (numberOfPlanes == 1)
        {
            message += this.Centre("Only one aircraft made it back", 52) + "\n";
        }
        else if (numberOfPlanes == 2)
        {
            message += this.Centre("Only two aircraft have returned", 52) + "\n";
        }
        else if (numberOfPlanes == 18)
        {
            message += this.Centre("Of the 19 aircraft, 18 have returned", 52) + "\n";
        }
        else if (numberOfPlanes == 19)
        {
            message += this.Centre("All 19 aircraft have returned safely", 52) + "\n";
        }
        else
        {
            message += this.Centre("Of the 19 aircraft on the mission " + INIT.numberOfPlanes.ToString() + " returned", 52) + "\n";
        }
        int numberOfBombs = INIT.numberOfBombs;
        if (numberOfBombs == 0)
        {
            message += this.Centre("All of the 19 bombs were dropped or destroyed", 52) + "\n";
        }
        else
        {
            // The dropped count is 19 minus the bombs remaining, so 1 left reads "18 bombs...".
            message += this.Centre((19 - INIT.numberOfBombs) + " bombs were dropped or destroyed", 52) + "\n";
        }
        int damsBreached = INIT.damsBreached;
        if (damsBreached == 0)
        {
            message += this.Centre("But none of the dams were breached", 52) + "\n";
        }
        else if (damsBreached == 1)
        {
            message += this.Centre("Only one of the target dams was breached", 52) + "\n";
        }
        else if (damsBreached == 2)
        {
            message += this.Centre("Well done, two of the dams were breached", 52) + "\n";
        }
        else if (damsBreached == 3)
        {
            message += this.Centre("Great job, you breached all three dams!", 52) + "\n";
        }
        if (INIT.damsBreached > 0)
        {
            // The cast truncates toward zero, so 1234.9 shows as 1234. The comparisons below use
            // this whole value.
            int wholeScore = (int)score;
            message += this.Centre("Your score for the mission is " + wholeScore.ToString(), 52) + "\n";
            // A score equal to the stored high score also counts as a new high score.
            if (wholeScore >= INIT.highScore)
            {
                message += this.Centre("Congratulations! You've set a new high score!", 52) + "\n";
            }
            // A logbook with room always takes the score. A full one only takes a score strictly
            // above INIT.lowScore.
            if (INIT.logbookData.Count < INIT.maxInLogbook)
            {
                message += this.Centre("Your score will be added to the logbook", 52) + "\n";
            }
            else if (wholeScore > INIT.lowScore)
            {
                message += this.Centre("Your score will be added to the logbook", 52) + "\n";
            }
        }
        if ((this.currentGUItextF != null) && (this.currentGUItextB != null))
        {
            this.currentGUItextF.gameObject.active = true;
            this.currentGUItextB.gameObject.active = true;
            this.currentGUItextF.enabled = true;
            this.currentGUItextB.enabled = true;
            this.currentGUItextF.material.color = this.textColorFront;
            this.currentGUItextB.material.color = this.textColorBack;
            this.currentGUItextF.text = message;
            this.currentGUItextB.text = message;
        }
    }

    public GUIText TextObjectFront()
    {
        // A width of exactly 1136 selects Wide, above 1024 selects Hires, 961 to 1024 selects
        // Medres, and 960 or less selects Lores. So 1024 gets Medres and 960 gets Lores.
        return ((Screen.width != 1136) ? ((Screen.width <= 1024) ? ((Screen.width > 960) ? this.TextMedresFront : this.TextLoresFront) : this.TextHiresFront) : this.TextWideFront);
    }

    public GUIText TextObjectBack()
    {
        return ((Screen.width != 1136) ? ((Screen.width <= 1024) ? ((Screen.width > 960) ? this.TextMedresBack : this.TextLoresBack) : this.TextHiresBack) : this.TextWideBack);
    }

    public void AllOff()
    {
        this.TextHiresFront.enabled = false;
        this.TextMedresFront.enabled = false;
        this.TextLoresFront.enabled = false;
        this.TextWideFront.enabled = false;
        this.TextHiresBack.enabled = false;
        this.TextMedresBack.enabled = false;
        this.TextLoresBack.enabled = false;
        this.TextWideBack.enabled = false;
    }

    /// <summary>
    /// Pads s with leading spaces so it sits centred in maxL characters. For example, a
    /// 27-character line with maxL 52 gets 12 spaces before it and 13 after. Empty strings, and
    /// strings of maxL or more, come back unchanged.
    /// </summary>
    public string Centre(string s, int maxL)
    {
        if ((s.Length < maxL) && (s != string.Empty))
        {
            string spaces = "                                       ";
            s = spaces.Substring(0, Mathf.Max(0, (maxL - s.Length) / 2)) + s + spaces;
            return s.Substring(0, maxL);
        }
        return s;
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
        // Marking the level ended stops the DelayedEnd timer from starting a second return.
        this.endedLevel = true;
        this.StartCoroutine(this.ReturnToControl());
    }

    public void TitleUp() { this.StartCoroutine(this.ReturnToControl()); }

    /// <summary>
    /// Asks INIT to show the title for the current level, waits 1.1 seconds, then sends
    /// CongratulationsLevelDone. The timer, GamePaused and TitleUp can all call it, but the flag
    /// lets only the first call act.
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

using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Holds one overlay canvas; Awake picks a wide or narrow background, Start fetches animators and
/// runs the opening title sequence.
/// </summary>
[System.Serializable]
public class FadeBetweenScenesNG : MonoBehaviour
{
    int curLev;
    bool busy;
    
    public GameObject bgndNarrow;
    public GameObject bgndWide;
    public GameObject textObj;
    public string[] levelNames = new string[] { "STANDBY", "MISSION CONTROL", "GETTING THERE", "MOHNE DAM", "EDER DAM", "SORPE DAM", "HEADING HOME", "MISSION OVER" };

    string initialMessage = "On the night of May 16th 1945, 19 Lancaster Bombers, each with a secret weapon, set off at extremely low level on a daring and dangerous mission to attack the seemingly unassailable dams in Western Germany.\nThey were 617 squadron - after the raid they became known as The Dambusters";
    Text textComp;
    bool useWidescreen;
    Animator bgndAnim;
    Animator textAnim;
    Canvas canvas;

    public virtual void Awake()
    {
        // decide what version to show - based on if camera aspects > 4:3
        useWidescreen = Camera.mainCamera.aspect > 1.4f;
        
        // get narrow or wide background image
        bgndNarrow.SetActive(!useWidescreen);
        bgndWide.SetActive(useWidescreen);
        
        // empty text
        textComp = textObj.GetComponent(typeof(Text)) as Text;
        // Cleared here so no caption shows before ShowTitle sets one.
        textComp.text = string.Empty;
    }
    
    public virtual void Start()
    {
        // get animators
        bgndAnim = useWidescreen ? bgndWide.GetComponent(typeof(Animator)) as Animator
            : bgndNarrow.GetComponent(typeof(Animator)) as Animator;
        textAnim = textObj.GetComponent(typeof(Animator)) as Animator;
            
        // turn canvas on 
        canvas = GetComponent(typeof(Canvas)) as Canvas;
        canvas.enabled = true;

        // display titles
        StartCoroutine(StartLevels());
    }
    
    public virtual System.Collections.IEnumerator StartLevels()
    {
        // first title is the game name - other levels are adjusted to allow for it
        StartCoroutine(ShowTitle(0));
        yield return new WaitForSeconds(1);
        // Loads scene index 1 after one second while ShowTitle may still be running; ShowTitle
        // waits 1.1 seconds, so the load can come before TitleUp is sent.
        Application.LoadLevel(1);   // MISSION CONTROL
    }
    
    public virtual System.Collections.IEnumerator ShowTitle(int num)
    {
        // show canvas
        canvas.enabled = true;
    
        // set text
        if (num == 0)
            textComp.text = "THE DAMBUSTERS";
        else
            textComp.text = levelNames[num];
            
        // fade in background
        FadeBgndOnOff(true);
    
        // fade in text
        FadeTextOnOff(true);
        
        // Waits 1.1 seconds, which gives the fade animations time to finish before the parent is
        // told the title is up.
        yield return new WaitForSeconds(1.1f);
        
        // tell parent title is up
        SendMessageUpwards("TitleUp", SendMessageOptions.DontRequireReceiver);
        
        // start activity indicator
        Handheld.StartActivityIndicator();
    }
    
    /// <summary>
    /// The delay argument is never read; fading out starts at once.
    /// </summary>
    public virtual void HideTitle(float delay)
    {
        // show canvas
        canvas.enabled = true;
        
        FadeBgndOnOff(false);
        
        FadeTextOnOff(false);
        
        Handheld.StopActivityIndicator();
    }

    /// <summary>
    /// Relies on an Animator parameter named "showBgnd" on whichever background Start picked.
    /// </summary>
    public virtual void FadeBgndOnOff (bool isOn) { bgndAnim.SetBool("showBgnd", isOn); }
    
    public virtual void FadeTextOnOff (bool isOn) { textAnim.SetBool("titleOn", isOn); }
}

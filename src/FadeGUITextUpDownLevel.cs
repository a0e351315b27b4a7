using UnityEngine;
using System.Collections;

/// <summary>
/// Shows a level name fully opaque, holds it, then fades it out; it can also fade a menu or level
/// name in and leave it up.
/// </summary>
[System.Serializable]
public class FadeGUITextUpDownLevel : MonoBehaviour
{
    public GUIText TextHires;
    public GUIText TextMedres;
    public GUIText TextLores;
    GUIText currentGUItext;
    
    public GUITexture LogoBgnd;
    
    public float fadeDuration = 1.0f;
    public float holdDuration = 1.0f;
    public string menuName = "MISSION CONTROL";
    public string[] levelNames = new string[] { "GETTING THERE", "MOHNE DAM", "EDER DAM", "SORPE DAM", "HEADING HOME" };

    public virtual void Start()
    {
        // start coroutine - wait holdDuration, fade out
        StartCoroutine(StartLevelTitle(Application.loadedLevelName));
    }
    
    public virtual System.Collections.IEnumerator StartLevelTitle(string levelName)
    {
        AllOff();
        // get appropriate size text object
        currentGUItext = TextObject();
        // The title is the loaded scene name, not an entry in levelNames.
        currentGUItext.text = levelName;
        // turn it on
        currentGUItext.enabled = true;    
        // manually ensure 100% alpha
	    Color col = currentGUItext.material.color;
        col.a = 1.0f;	    
	    currentGUItext.material.color = col;
        // do nothing for a bit
        yield return new WaitForSeconds(holdDuration);
        // fade out
        yield return StartCoroutine(Fade(1.0f, 0f, fadeDuration));
        AllOff();
    }

    public virtual void MenuLevelTitle()
    {
        // start coroutine - fade in
        StartCoroutine(EndLevelTitle(menuName));
    }
    
    public virtual void ShowNameOfLevelNumber(int num)
    {
        // levelNames starts at level number 2; for example, 3 shows "MOHNE DAM". Numbers outside
        // the range show nothing.
        if (num-2 >= 0 && num-2 < levelNames.Length)
            StartCoroutine(EndLevelTitle(levelNames[num-2]));
    }
    
    public virtual System.Collections.IEnumerator EndLevelTitle(string levelName)
    {
        AllOff();
        // get appropriate size text object
        currentGUItext = TextObject();
        currentGUItext.text = levelName;
        // turn it on
        currentGUItext.enabled = true;    
        // manually ensure 0% alpha
	    Color col = currentGUItext.material.color;
        col.a = 0;
	    currentGUItext.material.color = col;
        // fade in
        yield return StartCoroutine(Fade(0.0f, 1.0f, fadeDuration));
        // manually force alpha to be 1.0f;
	    col = currentGUItext.material.color;
        col.a = 1.0f;	    
	    currentGUItext.material.color = col;
    }
    
    public virtual System.Collections.IEnumerator Fade(float startLevel, float endLevel, float duration) 
    {       
        // fade from opaque to transparent
        float speed = 1.0f/duration;

        // loop over the duration
        for (float t = 0; t < 1.0f; t += Time.deltaTime * speed) 
        {
            // set color with a as alpha
            float a = Mathf.Lerp(startLevel, endLevel, t);
            Color col = currentGUItext.material.color;
            col.a = a;
            currentGUItext.material.color = col;
	        yield return null;		// wait a frame
        }
    }
    
    public GUIText TextObject() 
    { 
        // Widths up to 480 give TextLores; 481 to 1024 and exactly 1136 give TextMedres; any other
        // larger width gives TextHires.
        return Screen.width > 480 ? 
        (Screen.width > 480 && Screen.width <= 960 ? TextMedres : 
            (Screen.width != 1136 ? (Screen.width > 960 && Screen.width <= 1024 ? TextMedres : TextHires ): TextMedres))
        : TextLores; 
    }
    
    public void AllOff()  
    {
        TextHires.enabled = false;
        TextMedres.enabled = false;
        TextLores.enabled = false;
    }
}

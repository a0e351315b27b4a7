/*
 * Fades a caption in, holds it, then fades it out, choosing one of three captions by exact screen
 * width. Start turns every caption off, enables the chosen one at startAlpha, and enters the delay
 * state with a timestamp. Update then walks the states delay, up, hold, down and off, taking a new
 * timestamp at each change. When the fade ends, every caption is turned off again.
 */
using UnityEngine;

[System.Serializable]
public class FadeGUITextUpDown : MonoBehaviour
{
    public GUIText TextHires;
    public GUIText TextMedres;
    public GUIText TextLores;
    GUIText currentGUItext;
        
    public float startDelay = 1.0f;
    public float attackSpeed = 0.5f;
    public float holdDelay = 1.0f;
    public float decaySpeed = 0.5f;
    
    public float startAlpha = 0.0f;
    public float holdAlpha = 0.5f;
    public float endAlpha = 0.0f; 

    /// <summary>
    /// Time.time at the last state change; each state measures its elapsed time from here.
    /// </summary>
    float t = 0;

    enum fadeState { off, delay, up, hold, down };
    fadeState fade;
    
    public virtual void Start()
    {
        AllOff();
        currentGUItext = TextObject();
        currentGUItext.enabled = true;
        Color textCol = currentGUItext.material.color;
        textCol.a = startAlpha;
        currentGUItext.material.color = textCol;
        DambustersLogo(true);
        fade = fadeState.delay;
        t = Time.time;
    }
    
    public virtual void Update()
    {
        if (fade != fadeState.off)
        {
            switch (fade)
            {
                case fadeState.delay:
                    if (Time.time - t >= startDelay)
                    {
                        fade = fadeState.up;
                        t = Time.time;
                    }
                    break;
                    
                case fadeState.up:
                    // SmoothStep clamps its third argument to 0..1, so alpha reaches holdAlpha
                    // after 1/attackSpeed seconds. For example, attackSpeed 0.5 gives 2 seconds,
                    // and the check below then passes.
                    float upAlpha = Mathf.SmoothStep(startAlpha, holdAlpha, (Time.time - t) * attackSpeed);
                    Color upCol = currentGUItext.material.color;
                    upCol.a = upAlpha;
                    currentGUItext.material.color = upCol;
                    
                    if (currentGUItext.material.color.a >= holdAlpha)
                    {
                        fade = fadeState.hold;
                        t = Time.time;
                    }
                    break;
                    
                case fadeState.hold:
                    if (Time.time - t >= holdDelay)
                    {
                        fade = fadeState.down;
                        t = Time.time;
                    }
                    break;
                    
                case fadeState.down:
                    // This reaches endAlpha after 1/decaySpeed seconds, so with the default of 0.5
                    // the fade-out takes 2 seconds.
                    float downAlpha = Mathf.SmoothStep(holdAlpha, endAlpha, (Time.time - t) * decaySpeed);
                    Color downCol = currentGUItext.material.color;
                    downCol.a = downAlpha;
                    currentGUItext.material.color = downCol;

                    if (currentGUItext.material.color.a <= endAlpha)
                    {
                        fade = fadeState.off;
                        // Turning every caption off leaves the screen clear once the fade ends.
                        AllOff();
                    }
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Only exact widths match. 480 picks TextLores, 960 or 1136 picks TextMedres, and any other
    /// width picks TextHires, so 1024 gets TextHires.
    /// </summary>
    public GUIText TextObject() { return Screen.width != 480 ? 
        (Screen.width != 960 ? ( Screen.width != 1136 ? TextHires : TextMedres ): TextMedres): TextLores; }
    
    
    public void DambustersLogo (bool state) 
    { 
        // Enables the caption that TextObject picks for this width.
        if (Screen.width == 480)
            TextLores.enabled = state;
        else if (Screen.width == 960)
            TextMedres.enabled = state;
        else if (Screen.width == 1136)
            TextMedres.enabled = state; 
        else
            TextHires.enabled = state;
    }
    
    public void AllOff()  
    {
        TextHires.enabled = false;
        TextMedres.enabled = false;
        TextLores.enabled = false;
    }
}

/*
 * When selected, sends GotoContents up the hierarchy and, in portrait, also tells the main camera
 * to slide left or right depending on leftSide.
 */
using UnityEngine;

[System.Serializable]
public class ChooseContentsPage : MonoBehaviour
{

    public bool leftSide = true;

    public virtual void Selected()
    {
        SendMessageUpwards("GotoContents");
        if (INIT.inPortrait)
        {
            if (leftSide)
            {
                Camera.main.SendMessage("SlideLeftDelayed");
            }
            else
            {
                Camera.main.SendMessage("SlideRightDelayed");
            }
        }
    }

    public virtual void Main()
    {
    }
}

/*
 * When selected, sends GotoPageNum with gotoPage up the hierarchy and, in portrait, tells the main
 * camera to slide left or right depending on leftSide.
 */
using UnityEngine;

[System.Serializable]
public class ChoosePage : MonoBehaviour
{
    public bool leftSide = true;
    public int gotoPage;

    public virtual void Selected()
    {
        SendMessageUpwards("GotoPageNum", gotoPage);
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

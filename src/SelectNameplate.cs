/*
 * Flips a nameplate through animation clips as it is chosen and reset. A first selection plays
 * flip1 forward and asks the main camera to change distance and refocus; openResetMenu plays
 * flip2; Deactivate plays a clip backward and clears the flags.
 */
using UnityEngine;

[System.Serializable]
public class SelectNameplate : MonoBehaviour
{
    public float zoomDist = 5;

    bool flipped;

    bool doubleFlipped;

    public virtual void Selected()
    {
        SendMessageUpwards("SelectedItem", transform);
        // Once a flip has happened, later selections only resend SelectedItem.
        if (!this.doubleFlipped && !this.flipped)
        {
            this.animate("flip1", 1);
            this.flipped = true;
            Camera.main.SendMessage("SetDistance", 5);
            Camera.main.SendMessage("Refocus");
        }
    }

    public virtual void openResetMenu()
    {
        this.animate("flip2", 1);
        this.doubleFlipped = true;
    }

    public virtual void Deactivate()
    {
        // The double-flipped case clears both flags first, so the flip1 reverse below is skipped.
        if (this.doubleFlipped)
        {
            this.animate("flip", -1);
            this.doubleFlipped = false;
            this.flipped = false;
        }
        if (this.flipped)
        {
            this.animate("flip1", -1);
            this.flipped = false;
        }
    }

    public virtual void animate(string name, float AnimSpeed)
    {
        // A negative speed plays the clip backward, so it starts from its end; forward play starts
        // from zero.
        if (AnimSpeed > 0)
        {
            animation[name].time = 0;
        }
        else
        {
            animation[name].time = animation[name].length;
        }
        animation[name].speed = AnimSpeed;
        animation.Play(name);
    }
}

/*
 * Runs a two-stage flip animation for an item. Selecting it from the closed state plays "flip1"
 * forward and pulls the main camera in to distance 5. openResetMenu plays "flip2". Deactivate
 * reverses whichever stage is open.
 */
using UnityEngine;

[System.Serializable]
public class SelectPilotlist : MonoBehaviour {
    public float zoomDist;
    bool flipped;
    bool doubleFlipped;
    public SelectPilotlist () {
        zoomDist = 5;
    }

    public virtual void Selected () {
        SendMessageUpwards("SelectedItem", transform);
        // The flip and camera move happen only from the fully closed state; later selections only
        // report upward.
        if (!doubleFlipped && !flipped) {
			animate("flip1", 1);
			flipped = true;
			Camera.main.SendMessage("SetDistance", 5);
			Camera.main.SendMessage("Refocus");
		}
    }

    public virtual void openResetMenu () {
        animate("flip2", 1);
        doubleFlipped=true;
    }

    public virtual void Deactivate () {
        if (doubleFlipped) {
			// Clearing `flipped` here as well means the next block is skipped, so only one reverse
			// clip plays.
			animate("flip", -1);
			doubleFlipped = false;
			flipped = false;
    	}
		if (flipped) {
			animate("flip1", -1);
			flipped = false;

		}
    }

    public virtual void animate (string name, float AnimSpeed) {
        // For a negative speed, the clip starts at its end so it runs backward to the start.
        if (AnimSpeed > 0) animation[name].time = 0; else animation[name].time = animation[name].length ;
        animation[name].speed = AnimSpeed;
        animation.Play(name);
    }
}

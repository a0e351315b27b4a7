/*
 * Pauses the game from a panel button. `paused` is static, so it is shared by every instance.
 * Selecting the button while not paused stops its flashing, lights it for 0.3 seconds, turns it
 * off, then sends GamePaused upward. Resuming or Unpause clears the flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SelectedControlPanel : MonoBehaviour {
    [System.NonSerialized]
    public static bool paused;
    static SelectedControlPanel() {
        paused = false;
    }

    public virtual IEnumerator Selected () {
        if (!paused) {
            // The flag is set before the wait, so taps during the 0.3-second flash are ignored.
            paused = true;
            gameObject.SendMessage("StopFlashing");
            gameObject.SendMessage("TurnOn");
            yield return new WaitForSeconds (0.3f);
            gameObject.SendMessage("TurnOff");
            SendMessageUpwards("GamePaused");
        }
    }

    public virtual void Resuming () {
        paused = false;
    }

    public virtual void Unpause () { Resuming(); }
}

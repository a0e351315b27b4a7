/*
 * A momentary button. Selecting it while it is off reports upward, lights it, and sends Selected
 * to `masterResetObj`. After `delayedOff` seconds it turns back off without sending again. Start
 * and LoadAH reset it to off silently.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SelectToggleMASTER_RESET : MonoBehaviour {

    public Transform onObj;
    public Transform offObj;
    public bool switchOn;
    public Transform masterResetObj;
    public float delayedOff;
    public SelectToggleMASTER_RESET () {
        delayedOff = 2;
    }
    public virtual void Start () {
        SwitchOn(false, false);
    }
    public virtual void LoadAH () {
        Start();
    }
    public virtual IEnumerator Selected () {
        // Selections while it is still lit are ignored, because `switchOn` is true for the whole
        // delay.
        if (!switchOn) {
            SendMessageUpwards("SelectedItem", transform);
            SwitchOn(true, true);
            yield return new WaitForSeconds (delayedOff);
            SwitchOn (false, false);
        }
    }
    public virtual void SwitchOn (bool flag, bool sendToCam) {
        onObj.gameObject.active = flag;
        offObj.gameObject.active = !flag;
        switchOn = flag;
        if(masterResetObj) {
            // Only the press that turns the button on passes the selection on; turning it off
            // never does.
            if(sendToCam) masterResetObj.SendMessage("Selected");
        }
    }
}

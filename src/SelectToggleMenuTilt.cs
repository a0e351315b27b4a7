/*
 * A toggle whose state is stored in the static INIT.menuTilt. Every change also sends DisableLock
 * with the new state to the main camera. Changes made by the user also send Selected to the parent
 * transform, which must exist. Start and LoadAH restore the stored state without notifying the
 * parent.
 */
using UnityEngine;

[System.Serializable]
public class SelectToggleMenuTilt : MonoBehaviour {

    public Transform onObj;
    public Transform offObj;
    public bool switchOn;
    public SelectToggleMenuTilt () {

    }
    public virtual void Start () {
        SwitchOn(INIT.menuTilt, false);
    }
    public virtual void LoadAH () {
        Start();
    }
    public virtual void Selected () {
        SendMessageUpwards("SelectedItem", transform);
        SwitchOn(!switchOn, true);
    }
    public virtual void TurnOff () {
        SwitchOn(false, true);
    }
    public virtual void TurnOn () {
        SwitchOn(true, true);
    }
    public virtual void SwitchOn (bool flag, bool sendToCam) {
        onObj.gameObject.active = flag;
        offObj.gameObject.active = !flag;
        switchOn = flag;
        // Storing the state in INIT keeps it when this object is rebuilt; Start reads it back.
        INIT.menuTilt = flag;
        Camera.main.SendMessage("DisableLock", flag);
        if(sendToCam)transform.parent.SendMessage("Selected");
    }
}

/*
 * A tick box: selecting it reports upward and flips `switchOn`, which sets whether the single
 * `onObj` is shown. `onObj` has no null check, so it must be assigned before Start runs.
 */
using UnityEngine;

[System.Serializable]
public class SelectTick : MonoBehaviour {
    public Transform onObj;
    public bool switchOn;
    public SelectTick () {

    }
    public virtual void Start () {
        SwitchOn(switchOn);
    }
    public virtual void Selected () {
        SendMessageUpwards("SelectedItem", transform);
        SwitchOn(!switchOn);
    }
    public virtual void TurnOff () {
        SwitchOn(false);
    }
    public virtual void TurnOn () {
        SwitchOn(true);
    }
    public virtual void SwitchOn (bool flag) {
        onObj.gameObject.active = flag;
        switchOn = flag;
    }
}

/*
 * A two-state toggle that shows either `onObj` or `offObj`. Selecting it reports upward and
 * inverts the state. Both objects must be assigned, because SwitchOn sets both without checks.
 */
using UnityEngine;

[System.Serializable]
public class SelectToggle : MonoBehaviour {

    public Transform onObj;
    public Transform offObj;
    public bool switchOn;
    public SelectToggle () {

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
        offObj.gameObject.active = !flag;
        switchOn = flag;
    }
}

/*
 * One option in a group of four control choices. Selecting it turns this option on and sends
 * SwitchIsOn(false) to the three other options. At startup it shows itself as on, then after a
 * random delay switches to the stored INIT.useTilt setting.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SelectTilt : MonoBehaviour {

    public Transform joystickSwitch;
    public Transform leftStick;
    public Transform rightStick;
    public Transform onObj;
    public Transform offObj;
    public bool switchOn;
    public SelectTilt () {

    }
    public virtual IEnumerator Start () {
        SwitchIsOn(true);
        // The delay is 1 plus a random 1 to 1.5, so 2 to 2.5 seconds in all.
        yield return new WaitForSeconds (1 + Random.Range(1f,1.5f));
        LoadAH();
    }
    public virtual void LoadAH () {
        SwitchIsOn (INIT.useTilt);
    }
    public virtual void Selected () {
        SendMessageUpwards("SelectedItem", transform);
        SwitchIsOn(true);
        // The three other transforms have no null checks, so each must be assigned.
        joystickSwitch.SendMessage("SwitchIsOn", false);
        leftStick.SendMessage("SwitchIsOn", false);
        rightStick.SendMessage("SwitchIsOn", false);
    }
    public virtual void SwitchIsOn (bool flag) {
        if(onObj) onObj.gameObject.active = flag;
        if(offObj) offObj.gameObject.active = !flag;
        switchOn = flag;
    }
}

/*
 * Makes a set of switches act like radio buttons, plus a way for one group to enable or disable
 * another. Switches are chained through `other`, and ideally form a ring. Selecting a switch
 * lights it and sends RemoteOn with its own transform along the chain. Each other switch turns off
 * and passes the message on, until the message returns to the sender or the chain ends. The
 * `masterswitch` flag decides whether a switch reacts to selection and shows its state. A switch
 * marked `thisIsMaster` pushes its on/off state to `slaveSwitchGroupMember`, which passes
 * TurnMasterOn down its own chain of slave members.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SelectOneToggle : MonoBehaviour {
    public Transform onObj;
    public Transform offObj;
    /// <summary>
    /// Next switch in the chain; RemoteOn is forwarded to it, so linking the last switch back to
    /// the first makes a ring.
    /// </summary>
    public Transform other;
    public Transform slaveSwitchGroupMember;
    /// <summary>
    /// When false, Selected and Initialise do nothing, and SwitchOn only records `switchOn` without
    /// touching the on/off objects.
    /// </summary>
    public bool masterswitch;
    public bool switchOn;
    public bool thisIsMaster;
    public virtual void Start () {
        // RemoteOn with its own transform takes the TurnOn branch, so a switch that starts on
        // lights itself without messaging the others.
        if(switchOn)RemoteOn(transform);
    }
    public virtual void Initialise () {
        if(masterswitch) {
            TurnOn();
			if (other)other.SendMessage("RemoteOn", transform);
        }
    }
    /// <summary>
    /// Shows the on object for half a second and then the off object, whatever `switchOn` holds,
    /// and leaves `switchOn` unchanged.
    /// </summary>
    public virtual IEnumerator Flash () {
        if(onObj)onObj.gameObject.active = true;
        if(offObj)offObj.gameObject.active = false;
        yield return new WaitForSeconds (0.5f);
        if(onObj)onObj.gameObject.active = false;
        if(offObj)offObj.gameObject.active = true;
    }
    public virtual void Selected () {
        if(masterswitch) {
            SendMessageUpwards ("SelectedItem", transform);
            TurnOn();
            if(other)other.SendMessage("RemoteOn", transform);
        }
    }
    public virtual void TurnOn () {
        SwitchOn(true);
    }
    public virtual void SwitchOn (bool flag) {
        if(masterswitch) {
            if(onObj)onObj.gameObject.active = flag;
            if(offObj)offObj.gameObject.active = !flag;
            if(thisIsMaster && slaveSwitchGroupMember) slaveSwitchGroupMember.SendMessage("MasterswitchOn", flag);
        }
        // The state is stored even while disabled, so TurnMasterOn can later show the right
        // object.
        switchOn = flag;
    }
    public virtual void RemoteOn (Transform transformOn) {
        // Example: with ring A→B→C→A and A selected, A sends RemoteOn(A) to B; B and C switch off
        // and forward it; A receives its own transform, turns on and stops the loop.
        if (transformOn != transform) {
            SwitchOn(false);
            if(other) other.SendMessage("RemoteOn", transformOn);
        } else TurnOn();
    }
    public virtual void MasterswitchOn (bool state) {
        // A receiver only acts if it has its own slave member set.
        if(slaveSwitchGroupMember) TurnMasterOn(state);
    }
    public virtual void TurnMasterOn (bool state) {
        if (state) {
            masterswitch = true;
            if(onObj) onObj.gameObject.active = switchOn;
            if(offObj) offObj.gameObject.active = !switchOn;
            if(slaveSwitchGroupMember)slaveSwitchGroupMember.SendMessage("TurnMasterOn", state);
            // Only a switch that is already on reports itself upward as the selected item when its
            // group is re-enabled.
            if(state && switchOn) SendMessageUpwards("SelectedItem", transform);
        } else {
            masterswitch = false;
            if(onObj) onObj.gameObject.active = false;
            if(offObj) offObj.gameObject.active = true;
            if(slaveSwitchGroupMember)slaveSwitchGroupMember.SendMessage("TurnMasterOn", state);
        }
    }
}

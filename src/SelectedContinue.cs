/*
 * A continue button that fires only once until it is re-armed. Selected and RemoteStart do the
 * same work behind the `SwitchActive` latch. They reset `AHreset` when INIT.autoAHisOn is true,
 * send ContinueButtonSelected upward, then stop this object's flashing and turn its panel light
 * on. ActivateSwitch re-arms the button.
 */
using UnityEngine;

[System.Serializable]
public class SelectedContinue : MonoBehaviour {
    public GameObject AHreset;
    bool SwitchActive;
    public SelectedContinue () {
        SwitchActive = true ;
    }
    public virtual void Start () {
        SwitchActive = true;
    }
    public virtual void Selected () {
        if (SwitchActive) {
            // The latch closes before any message is sent, so a repeated call does nothing until
            // ActivateSwitch runs.
            SwitchActive = false;
            if(INIT.autoAHisOn && AHreset) AHreset.SendMessage("Selected");
            SendMessageUpwards("ContinueButtonSelected");
            // These sends use default options, so this object is expected to have StopFlashing and
            // PanelLightOn receivers.
            gameObject.SendMessage("StopFlashing");
            gameObject.SendMessage("PanelLightOn");
        }
    }

    public virtual void RemoteStart () {
        if (SwitchActive) {
            SwitchActive = false;
            if(INIT.autoAHisOn && AHreset) AHreset.SendMessage("Selected");
            SendMessageUpwards("ContinueButtonSelected");
            gameObject.SendMessage("StopFlashing");
            gameObject.SendMessage("PanelLightOn");
        }
    }

    public virtual void ActivateSwitch () {
        SwitchActive = true;
    }

    public virtual void DeactivateSwitch () {
        SwitchActive = false;
    }
}

/*
 * Toggles the static INIT.autoAHisOn flag and shows it through the OffOn component's light on the
 * same object. That component must be present for the cast to succeed.
 */
using UnityEngine;

[System.Serializable]
public class SelectedAutoAH : MonoBehaviour {
    bool SwitchActive;
    public SelectedAutoAH () {
        SwitchActive = true;
    }

    /// <summary>
    /// Startup and panel setup re-sync the light with the stored flag without changing the flag.
    /// </summary>
    public virtual void Start () {
        ((OffOn)GetComponent(typeof(OffOn))).SwitchLight(INIT.autoAHisOn);
    }

    public virtual void InitializePanel () {
        ((OffOn)GetComponent(typeof(OffOn))).SwitchLight(INIT.autoAHisOn);
    }

    public virtual void Selected () {
        INIT.autoAHisOn = !INIT.autoAHisOn;
        ((OffOn)GetComponent(typeof(OffOn))).SwitchLight(INIT.autoAHisOn);
    }
}

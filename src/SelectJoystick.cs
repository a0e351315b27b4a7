/*
 * Joystick-mode switch: it shows its on or off object to match its state. When picked, it turns
 * itself on, lights the stick matching INIT.stickSide, and turns the tilt switch off.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SelectJoystick : MonoBehaviour
{
    public Transform tiltSwitch;

    public Transform leftStick;

    public Transform rightStick;

    public Transform onObj;

    public Transform offObj;

    public bool switchOn;

    public IEnumerator Start()
    {
        this.SwitchIsOn(true);
        // The switch shows on first, then after 2 to 2.5 seconds applies the setting stored in
        // INIT.
        yield return new WaitForSeconds(1 + Random.Range(1f, 1.5f));
        this.LoadAH();
    }

    public virtual void LoadAH()
    {
        // The switch is on only when INIT.useTilt is false.
        this.SwitchIsOn(!INIT.useTilt);
    }

    public virtual void Selected()
    {
        SendMessageUpwards("SelectedItem", transform);
        this.SwitchIsOn(true);
        leftStick.SendMessage("SwitchIsOn", (INIT.stickSide == JoystickSide.Left));
        rightStick.SendMessage("SwitchIsOn", (INIT.stickSide == JoystickSide.Right));
        tiltSwitch.SendMessage("SwitchIsOn", false);
    }

    public virtual void SwitchIsOn(bool flag)
    {
        if (onObj)
        {
            // A missing on or off object is skipped, but switchOn is still recorded.
            onObj.gameObject.active = flag;
        }
        if (offObj)
        {
            offObj.gameObject.active = !flag;
        }
        switchOn = flag;
    }
}

/*
 * Right-stick option switch, the mirror of the left one: it sets itself from INIT after a short
 * delay. When picked outside tilt mode, it turns itself on and the left stick off.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SelectJoystickR : MonoBehaviour
{
    public Transform leftStick;

    public Transform onObj;

    public Transform offObj;

    public bool switchOn;

    public IEnumerator Start()
    {
        this.SwitchIsOn(true);
        // The wait is 1 plus 1 to 1.5 seconds, so between 2 and 2.5 seconds.
        yield return new WaitForSeconds(1 + Random.Range(1f, 1.5f));
        this.LoadAH();
    }

    public virtual void LoadAH()
    {
        // In tilt mode the switch stays off; otherwise it is on only when INIT.stickSide is Right.
        if (INIT.useTilt == false )
            this.SwitchIsOn(INIT.stickSide == JoystickSide.Right);
        else
            this.SwitchIsOn(false);
     }

    public virtual void Selected()
    {
        // While tilt is in use, selection is ignored entirely and no SelectedItem message is sent.
        if (INIT.useTilt == false)
        {
            SendMessageUpwards("SelectedItem", transform);
            leftStick.SendMessage("SwitchIsOn", false);
            this.SwitchIsOn(true);
        }
    }

    public virtual void SwitchIsOn(bool flag)
    {
        // A missing on or off object is skipped, but switchOn is still recorded.
        if (onObj)
        {
            onObj.gameObject.active = flag;
        }
        if (offObj)
        {
            offObj.gameObject.active = !flag;
        }
        switchOn = flag;
    }
}

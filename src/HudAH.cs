using UnityEngine;
using System.Collections;

public class HudAH : MonoBehaviour {
	public GameObject SwitchJoystickObj;
	public GameObject SwitchLeftStickObj;
	public GameObject SwitchRightStickObj;
	public GameObject SwitchTiltObj;
	
	/// <summary>
	/// Joystick mode starts the base joystick, then the stick on the side read from INIT 0.3
	/// seconds later.
	/// </summary>
	public virtual IEnumerator StartAH () {
		
		bool tilt = INIT.useTilt;
		JoystickSide side = INIT.stickSide;
		
		if (!tilt)//use joystick
		{
			SwitchJoystickObj.SendMessage("Initialise");

			yield return new WaitForSeconds(0.3f);
			if (side == JoystickSide.Left) SwitchLeftStickObj.SendMessage("Initialise");
			else SwitchRightStickObj.SendMessage("Initialise");
			yield return null;
		}
		else
		SwitchTiltObj.SendMessage("Initialise");
		
		yield return new WaitForSeconds(0.5f);
	}
	
	public virtual void LoadAH () {
		
		StartCoroutine(StartAH());
	
	}
	
	public virtual void Main () {
	}
}

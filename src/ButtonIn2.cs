/*
 * Two-button reset: when this button and its paired ButtonIn1 are both within their two-second
 * selected windows, Update sends ResetEverything upward once. It then clears both flags and
 * ignores further presses for five seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ButtonIn2 : MonoBehaviour
{
	public ButtonIn1 otherSwitch;

	private bool triggered;

	private bool ready;

	public ButtonIn2()
	{
		this.ready = true;
	}

	public void Start()
	{
		this.triggered = false;
	}

	public void Update()
	{
		if (this.ready && this.otherSwitch && this.triggered && this.otherSwitch.triggered1)
		{
			this.ready = false;
			base.SendMessageUpwards("ResetEverything");
			this.triggered = false;
			this.otherSwitch.triggered1 = false;
			this.StartCoroutine(this.WaitToReset());
		}
	}

	public IEnumerator WaitToReset()
	{
		yield return new WaitForSeconds(5f);
		this.ready = true;
	}

	public IEnumerator Selected()
	{
		// Presses are ignored during the five-second cooldown and while already selected.
		if (this.ready && !this.triggered)
		{
			this.triggered = true;
			yield return new WaitForSeconds(2f);
			this.triggered = false;
		}
	}

	public void Main()
	{
		
	}
}

/*
 * Each frame tests whether the first touch has just begun inside theButton's screen rectangle.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonPress : MonoBehaviour
{
	public GUITexture theButton;

	public void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began && this.theButton.HitTest(touch.position))
			{
			}
		}
	}

	public void Main()
	{
		
	}
}

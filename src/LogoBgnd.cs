/*
 * Splash screen that stretches DamVHires over the whole screen, shows it for two seconds, then
 * loads the scene at build index 1.
 */
using System;
using UnityEngine;


[Serializable]
public class LogoBgnd : MonoBehaviour
{
	public GUITexture DamVHires;

	public virtual System.Collections.IEnumerator Start()
	{
		SetSize();
		DamVHires.enabled = true;
		yield return new WaitForSeconds(2f);
		Application.LoadLevel(1);
	}

	public virtual void SetSize()
	{
		var pixelInset = DamVHires.pixelInset;
		// Centred rect: at 800x600, x is -400 and y is -300.
		pixelInset.x = Screen.width / 2 * -1;
		pixelInset.y = Screen.height / 2 * -1;
		pixelInset.width = Screen.width;
		pixelInset.height = Screen.height;
		DamVHires.pixelInset = pixelInset;
	}

	public virtual void Main()
	{
	}
}

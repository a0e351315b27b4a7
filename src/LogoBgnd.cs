using System;
using Boo.Lang.Runtime;
using UnityEngine;


/// <summary>
/// Shows the logo scaled to the screen for two seconds, then loads the level at build index 1.
/// </summary>
[Serializable]
public class LogoBgnd : MonoBehaviour
{
	public GUITexture DamVHires;

	public virtual System.Collections.IEnumerator Start()
	{
		SetSize();
		// Sized before enabling so the first drawn frame already fills the screen.
		DamVHires.enabled = true;
		yield return new WaitForSeconds(2f);
		Application.LoadLevel(1);
	}

	public virtual void SetSize()
	{
		// For 800x600 this gives inset x = -400, y = -300, width 800, height 600.
		var num = Screen.width / 2 * -1;
		var pixelInset = DamVHires.pixelInset;
		num =
			(int)
				(pixelInset.x = RuntimeServices.UnboxSingle(num));
		DamVHires.pixelInset = pixelInset;
		var num2 = Screen.height / 2 * -1;
		pixelInset = DamVHires.pixelInset;
		num2 =
			(int)
				(pixelInset.y = RuntimeServices.UnboxSingle(num2));
		DamVHires.pixelInset = pixelInset;
		var width = Screen.width;
		pixelInset = DamVHires.pixelInset;
		var num3 =
			(int)
				(pixelInset.width = RuntimeServices.UnboxSingle(width));
		DamVHires.pixelInset = pixelInset;
		var height = Screen.height;
		pixelInset = DamVHires.pixelInset;
		var num4 =
			(int)
				(pixelInset.height = RuntimeServices.UnboxSingle(height));
		DamVHires.pixelInset = pixelInset;
	}

	public virtual void Main()
	{
	}
}

using System;
using Boo.Lang.Runtime;
using UnityEngine;


/// <summary>
/// Same behaviour as LogoBgnd: scale the logo, show it for two seconds, then load build index 1.
/// </summary>
[Serializable]
public class LogoLoader : MonoBehaviour
{
	public GUITexture DamVHires;

	public virtual System.Collections.IEnumerator Start()
	{
		SetDBLogoSize();
		// Sized before enabling so the logo never appears at its old inset.
		DamVHires.enabled = true;
		yield return new WaitForSeconds(2f);
		Application.LoadLevel(1);
	}

	public virtual void SetDBLogoSize()
	{
		// Negative half-size offsets centre the inset on the screen; odd widths lose half a pixel.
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

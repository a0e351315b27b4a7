/*
 * Shows a full-screen logo texture and an optional map texture, then fades their alpha with
 * coroutines. Start shows both at maxAlpha and, after fadeDelay, begins the logo fade-down. The
 * static nowFadeUp flag works as a switch: the fade-up loop writes alpha only while it is true,
 * and the fade-down loops only while it is false, so setting it lets a newer fade take over from a
 * running one. curDamGUI must be set before FadeDown or FadeUp runs.
 */
using System;
using UnityEngine;


[Serializable]
public class Logo1 : MonoBehaviour
{
	public GUITexture DamHires;

	public GUITexture mapGUIobject;

	public float fadeDelay = 1.5f;

	public float fadeDownDuration = 1f;

	public float fadeUpDuration = 0.5f;

	public float maxAlpha = 0.5f;

	public float minAlpha;

	[NonSerialized]
	public static bool nowFadeUp;

	private GUITexture curDamGUI;

	static Logo1()
	{
		Logo1.nowFadeUp = false;
	}

	public virtual void Start()
	{
		ShowBackgroundLogo();
		if (mapGUIobject)
		{
			SetMapSize();
			mapGUIobject.enabled = true;
		}
	}

	public virtual void ShowBackgroundLogo()
	{
		AllOff();
		this.curDamGUI = TextureObject();
		this.curDamGUI.enabled = true;
		var guiColor = this.curDamGUI.color;
		guiColor.a = maxAlpha;
		this.curDamGUI.color = guiColor;
		if (mapGUIobject)
		{
			mapGUIobject.enabled = true;
			var mapColor = mapGUIobject.color;
			mapColor.a = maxAlpha;
			mapGUIobject.color = mapColor;
		}
		// Returns at once, and the logo fade-down starts after fadeDelay.
		this.StartCoroutine(DelayedStart());
	}

	public virtual System.Collections.IEnumerator DelayedStart()
	{
		yield return new WaitForSeconds(fadeDelay);
		StartCoroutine(FadeDownBackgroundLogo());
		yield return new WaitForSeconds(fadeDelay);
	}

	public virtual System.Collections.IEnumerator FadeDownBackgroundLogo()
	{
		// Clearing the flag lets FadeDown write alpha and stops a running FadeUp from writing it.
		nowFadeUp = false;
		if (!nowFadeUp)
		{
			var color = curDamGUI.color;
			color.a = maxAlpha;
			curDamGUI.color = color;
		}

		// FadeDown ends by forcing alpha to 0, not minAlpha, so the logo ends fully transparent,
		// unless a fade-up has begun meanwhile.
		yield return StartCoroutine(
			FadeDown(maxAlpha, minAlpha, fadeDownDuration));
	}

	public virtual System.Collections.IEnumerator FadeDownTheMap()
	{
		// With the default fadeDelay of 1.5, this waits 4.5 seconds.
		yield return new WaitForSeconds(fadeDelay * 3);
		yield return StartCoroutine(FadeDownMap());
	}

	public virtual System.Collections.IEnumerator FadeDownMap()
	{
		if (mapGUIobject)
		{
			yield return StartCoroutine(
				FadedownMap(maxAlpha, minAlpha, fadeDownDuration));
		}
		// This runs even without a map, turning the logo off, but is skipped once a fade-up has
		// begun.
		if (!nowFadeUp) AllOff();
		yield return null;
	}

	public virtual System.Collections.IEnumerator FadeUpBackgroundLogo()
	{
		// Set first so running fade-downs stop changing alpha. AllOff also hides the map, so only
		// the logo fades up.
		nowFadeUp = true;
		AllOff();
		curDamGUI = TextureObject();
		curDamGUI.enabled = true;
		if (nowFadeUp)
		{
			var color = curDamGUI.color;
			color.a = minAlpha;
			curDamGUI.color = color;
		}

		yield return StartCoroutine(FadeUp(minAlpha, maxAlpha, fadeUpDuration));
		// The loop ends before t reaches 1, so the last lerped value falls short of endLevel and
		// is set exactly here.
		var endColor = curDamGUI.color;
		endColor.a = maxAlpha;
		curDamGUI.color = endColor;
	}

	public virtual System.Collections.IEnumerator FadeUp(float startLevel, float endLevel, float duration)
	{
		// With a duration of 0.5 the speed is 2, so at 60 frames a second t grows about 0.033 per
		// frame and the fade takes about 30 frames.
		var speed = 1f / duration;
		float t = 0;
		while (t < 1f)
		{
			if (nowFadeUp)
			{
				var color = curDamGUI.color;
				color.a = Mathf.Lerp(startLevel, endLevel, t);
				curDamGUI.color = color;
			}
			yield return null;
			t += Time.deltaTime * speed;
		}
	}

	public virtual System.Collections.IEnumerator FadeDown(float startLevel, float endLevel, float duration)
	{
		var speed = 1f / duration;
		float t = 0;
		while (t < 1f)
		{
			if (!nowFadeUp)
			{
				var color = curDamGUI.color;
				color.a = Mathf.Lerp(startLevel, endLevel, t);
				curDamGUI.color = color;
			}
			yield return null;
			t += Time.deltaTime * speed;
		}
		if (nowFadeUp) yield break;
		var endColor = curDamGUI.color;
		endColor.a = 0;
		curDamGUI.color = endColor;
	}

	public virtual GUITexture TextureObject()
	{
		var pixelInset = DamHires.pixelInset;
		// This centres the rect on the object. At 1024x768, x is -512 and y is -384, with full
		// width and height.
		pixelInset.x = Screen.width / 2 * -1;
		pixelInset.y = Screen.height / 2 * -1;
		pixelInset.width = Screen.width;
		pixelInset.height = Screen.height;
		DamHires.pixelInset = pixelInset;
		return DamHires;
	}

	public virtual void DambustersLogo(bool state)
	{
	}

	public virtual void SetMapSize()
	{
		print("scaling to fit screen width " + Screen.width);
		var pixelInset = mapGUIobject.pixelInset;
		pixelInset.x = Screen.width / 2 * -1;
		pixelInset.y = Screen.height / 2 * -1;
		pixelInset.width = Screen.width;
		pixelInset.height = Screen.height;
		mapGUIobject.pixelInset = pixelInset;
	}

	public virtual System.Collections.IEnumerator DelayedAllOff(float delay)
	{
		yield return new WaitForSeconds(delay);
		AllOff();
	}

	public virtual void AllOff()
	{
		DamHires.enabled = false;
		// The map is optional, so only it is checked.
		if (mapGUIobject) mapGUIobject.enabled = false;
	}

	public virtual System.Collections.IEnumerator FadedownMap(float startLevel, float endLevel, float duration)
	{
		var speed = 1f / duration;
		float t = 0;
		while (t < 1f)
		{
			if (!nowFadeUp)
			{
				var color = mapGUIobject.color;
				color.a = Mathf.Lerp(startLevel, endLevel, t);
				mapGUIobject.color = color;
			}
			yield return null;
			t += Time.deltaTime * speed;
		}
	}

	public virtual void CloseControlPanel()
	{
		// Hides only the map and leaves the logo as it is.
		if (mapGUIobject) mapGUIobject.enabled = false;
	}

	public virtual void Main()
	{
	}
}

/*
 * Runs a title sequence on the legacy GUIText/GUITexture system: a full-screen splash image, a
 * title card made of a background logo plus one resolution-specific text, and optional per-level
 * map overlays. Awake sizes and shows the splash and hides everything else. Start picks the text
 * object for the screen width, sizes the logo and runs StartLevels, which shows title 0 and then
 * loads scene 1. ShowTitle fades the logo and text up and may add a map, HideTitle fades them out,
 * and AbortMap fades a map out. The busy flag, set while the title fades up, lets these coroutines
 * avoid overlapping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FadeBetweenScenes : MonoBehaviour {
	public GUIText textHires;
	public GUIText textMedres;
	public GUIText textLores;
	public GUITexture bgndLogo;
	public GUITexture damHires;
	/// <summary>
	/// Indexed by level number, as ShowTitle uses it for levels 2 to 6; null entries are skipped.
	/// </summary>
	public GUITexture[] mapForLevel;
	public bool[] levelHasMap;
	public float fadeDuration = 1.0f;
	public string menuName = "MISSION CONTROL";
	/// <summary>
	/// Indexed by the number passed to ShowTitle, so entries 1 to 6 are shown as title text.
	/// </summary>
	public string[] levelNames = new string[] {"STANDBY","MISSION CONTROL","GETTING THERE","MOHNE DAM","EDER DAM", "SORPE DAM", "HEADING HOME", "MISSION OVER"};

	/// <summary>
	/// Alpha the background logo and maps fade up to; the title text always fades to full opacity
	/// instead.
	/// </summary>
	public float maxAlpha = 0.5f;
	public float minAlpha = 0;

	/// <summary>
	/// The single text object left after GetTextAndRemoveOthers; every fade method reads it, so it
	/// must be set before any of them runs.
	/// </summary>
	private GUIText currentGUItext;
	private GUITexture curMap;
	private int curLev;
	private bool mapActive;
	/// <summary>
	/// True while FadeUpBackgroundLogoAndText is running.
	/// </summary>
	private bool busy;
	private string initialMessage="On the night of May 16th 1945, 19 Lancaster Bombers, each with a secret weapon, set off at extremely low level on a daring and dangerous mission to attack the seemingly unassailable dams in Western Germany.\n" +
			  			  "They were 617 squadron - after the raid they became known as The Dambusters";
	
	public virtual void Awake () {
		SetDBLogoSize();
		AllOff();
		damHires.enabled = true;
	}

	public virtual void Start () {
		// The text object must be chosen before SetSize and the coroutine, since ShowTitle writes
		// to it.
		currentGUItext = GetTextAndRemoveOthers();
		SetSize();
		StartCoroutine(StartLevels());
	}

	public virtual IEnumerator StartLevels() {
		// intro

		mapActive = false;
		// Leaves the splash image from Awake on screen for four seconds before the first title.
		yield return new WaitForSeconds(4);

		yield return StartCoroutine(ShowTitle(0));

		damHires.enabled=false;
		// The splash is removed before the scene change.
		Destroy(damHires.gameObject);

		Application.LoadLevel(1);
	}
	
	public virtual IEnumerator ShowTitle(int num) {
		// Waits a single fade duration only once, not until busy clears, so a long fade could
		// still overlap.
		if(busy) yield return new WaitForSeconds(fadeDuration);
		mapActive = false;
		curLev = num;


		// Case 0 uses a literal title and case 7 an empty one; levels 2 to 6 also show their map
		// at maxAlpha once the title has faded in, for example level 3 with maxAlpha 0.5 gives a
		// half-transparent map. Cases 3 to 6 do not call MapsOff, so an earlier map stays enabled
		// until it is replaced. Any other number changes nothing but still sends TitleUp.
		switch (num) {
		case 0:
			currentGUItext.text = "THE DAMBUSTERS";
			MapsOff();
			yield return StartCoroutine(FadeUpBackgroundLogoAndText());
			break;
		case 1:
			currentGUItext.text = levelNames[num];
			MapsOff();
			yield return StartCoroutine(FadeUpBackgroundLogoAndText());
			break;
		case 2:
			currentGUItext.text = levelNames[num];
			MapsOff();
			yield return StartCoroutine(FadeUpBackgroundLogoAndText());
			if(num<mapForLevel.Length) {
				curMap = mapForLevel[num];
				if(curMap) {
					mapActive = true;
					Color color = curMap.color;
					color.a = maxAlpha;
					curMap.color = color;
					SetMapSize();
					curMap.enabled = true;
				}
			}
			break;
		case 3:
			currentGUItext.text = levelNames[num];
			yield return StartCoroutine(FadeUpBackgroundLogoAndText());
			if(num<mapForLevel.Length) {
				curMap = mapForLevel[num];
				if(curMap) {
					mapActive = true;
					Color color = curMap.color;
					color.a = maxAlpha;
					curMap.color = color;
					SetMapSize();
					curMap.enabled = true;
				}
			}
			break;
		case 4:
			currentGUItext.text = levelNames[num];
			yield return StartCoroutine(FadeUpBackgroundLogoAndText());
			if(num<mapForLevel.Length) {
				curMap = mapForLevel[num];
				if(curMap) {
					mapActive = true;
					Color color = curMap.color;
					color.a = maxAlpha;
					curMap.color = color;
					SetMapSize();
					curMap.enabled = true;
				}
			}
			break;
		case 5:
			currentGUItext.text = levelNames[num];
			yield return StartCoroutine(FadeUpBackgroundLogoAndText());
			if(num<mapForLevel.Length) {
				curMap = mapForLevel[num];
				if(curMap) {
					mapActive = true;
					Color color = curMap.color;
					color.a = maxAlpha;
					curMap.color = color;
					SetMapSize();
					curMap.enabled = true;
				}
			}
			break;
		case 6:
			currentGUItext.text = levelNames[num];
			yield return StartCoroutine(FadeUpBackgroundLogoAndText());
			if(num<mapForLevel.Length) {
				curMap = mapForLevel[num];
				if(curMap) {
					mapActive = true;
					Color color = curMap.color;
					color.a = maxAlpha;
					curMap.color = color;
					SetMapSize();
					curMap.enabled = true;
				}
			}
			break;
		case 7:
			currentGUItext.text = string.Empty;
			MapsOff();
			yield return StartCoroutine(FadeUpBackgroundLogoAndText());
			break;

		default:
			break;
		}

		// This will fire the title up animations.
		if(INIT.STARTobj) INIT.STARTobj.SendMessage("TitleUp",SendMessageOptions.DontRequireReceiver);
		else if(INIT.DESKobj) INIT.DESKobj.SendMessage("TitleUp",SendMessageOptions.DontRequireReceiver);

		// With DontRequireReceiver, the SendMessage calls above raise no error when no object
		// handles TitleUp.
		yield return null;
	}
	
	public virtual IEnumerator HideTitle(float delay) {
		yield return StartCoroutine(FadeoutBgnd());
		yield return StartCoroutine(FadeoutTitle());
	}

	public virtual IEnumerator AbortMap () {
		while(busy) yield return null;
		// AbortMap waits every frame until busy clears, so a map is never faded while the title is
		// still fading up.
		if(mapActive) yield return StartCoroutine(FadeoutMap());
		yield return null;
		AllOff();
	}

	/// <summary>
	/// Starts both the logo and the text from transparent before enabling them, then snaps both to
	/// their final alpha after the fade.
	/// </summary>
	public virtual IEnumerator FadeUpBackgroundLogoAndText() {
		busy = true;
		Color color = bgndLogo.color;
		color.a = minAlpha;
		bgndLogo.color = color;
		
		color = currentGUItext.material.color;
		color.a = 0;
		currentGUItext.material.color = color;
		
		bgndLogo.enabled = true;
		currentGUItext.enabled = true;
		
		yield return StartCoroutine(FadeUpBoth(minAlpha, maxAlpha, fadeDuration));
		
		color = bgndLogo.color;
		color.a = maxAlpha;
		bgndLogo.color = color;
		
		color = currentGUItext.material.color;
		color.a = 1.0f;
		currentGUItext.material.color = color;
		busy = false;
	}

	public virtual IEnumerator FadeUpBoth(float startLevel, float endLevel, float duration) {
		float speed = 1.0f / duration;
		Color color;
		// Time-based rather than frame-based: with duration 1 at about 60 fps, t grows by roughly
		// 0.0167 per frame, so the loop runs about 60 frames. The logo moves from startLevel to
		// endLevel while the text always goes from 0 to 1, so with the default values the logo
		// reaches 0.5 and the text reaches 1.
		for (float t = 0.0f; t < 1.0; t += Time.deltaTime * speed) {
			float bgndAlpha = Mathf.Lerp(startLevel, endLevel, t);
	        
	        float textAlpha = Mathf.Lerp(0f, 1f, t);
	        color = currentGUItext.material.color;
	        color.a = textAlpha;
	        currentGUItext.material.color = color;
	        
	        color = bgndLogo.color;
	        color.a = bgndAlpha;
	        bgndLogo.color = color;

			yield return null;
		}
		
		// t rarely lands on exactly 1, so the end values are set after the loop.
		color = bgndLogo.color;
		color.a = endLevel;
		bgndLogo.color = color;
		
		color = currentGUItext.material.color;
		color.a = 1f;
		currentGUItext.material.color = color;
	}
	public virtual IEnumerator FadeoutBgnd () {
		// Enables the active map so it stays visible while the logo behind it fades.
		if(mapActive) curMap.enabled = true;
		yield return StartCoroutine(FadeDownBgnd(maxAlpha, minAlpha, fadeDuration));
		bgndLogo.enabled = false;
	}
	
	public virtual IEnumerator FadeoutMap () {
		// With no current map this only yields one frame and leaves mapActive as it was.
		if(curMap) {
			curMap.enabled = true;
			yield return StartCoroutine(FadeDownMap(maxAlpha, minAlpha, fadeDuration));
			curMap.enabled = false;
			mapActive = false;
		}
		yield return null;
	}

	public virtual IEnumerator FadeoutTitle () {
		Color color = currentGUItext.material.color;
		color.a = maxAlpha;
		currentGUItext.material.color = color;
		
		// Fades the text from 1 to 0 over fadeDuration, then sets it to minAlpha and hides it.
		yield return StartCoroutine(FadeDowntext(1.0f, 0, fadeDuration));
		
		color = currentGUItext.material.color;
		color.a = minAlpha;
		currentGUItext.material.color = color;
		currentGUItext.enabled = false;

	}
	
	public virtual IEnumerator FadeDownBgnd(float startLevel, float endLevel, float duration) {
		float speed = 1.0f / duration;

		Color color = bgndLogo.color;
		color.a = startLevel;
		bgndLogo.color = color;

		for (float t = 0.0f; t < 1.0; t += Time.deltaTime * speed) {
			color = bgndLogo.color;
			color.a = Mathf.Lerp(startLevel, endLevel, t);
			bgndLogo.color = color;
			yield return null;
		}
		color = bgndLogo.color;
		color.a = endLevel;
		bgndLogo.color = color;
	}	

	public virtual IEnumerator FadeDowntext(float startLevel, float endLevel, float duration) {
		float speed = 1.0f / duration;
		
		for (float t = 0.0f; t < 1.0; t += Time.deltaTime * speed) {
			Color color = currentGUItext.material.color;
			color.a = Mathf.Lerp(startLevel, endLevel, t);
			currentGUItext.material.color = color;
			yield return null;
		}
		Color endColor = currentGUItext.material.color;
		endColor.a = endLevel;
		currentGUItext.material.color = endColor;
	}
	
	public virtual IEnumerator FadeDownMap(float startLevel, float endLevel, float duration) {
		float speed = 1.0f / duration;
		// The map holds at full strength for one second before it starts to fade.
		yield return new WaitForSeconds(1);
		Color color = curMap.color;
		color.a = startLevel;
		curMap.color = color;
		for (float t = 0.0f; t < 1.0; t += Time.deltaTime * speed) {
			color = curMap.color;
			color.a = Mathf.Lerp(startLevel, endLevel, t);
			curMap.color = color;
			yield return null;
		}
		color = curMap.color;
		color.a = endLevel;
		curMap.color = color;
	}	

	/// <summary>
	/// Hides each text, the logo and every map and sets their alpha to 0, so the next fade-up
	/// starts from transparent. Unassigned references are skipped.
	/// </summary>
	public virtual void AllOff () {
		if(textHires) {
			textHires.enabled = false;
			Color color = textHires.material.color;
			color.a = 0;
			textHires.material.color = color;
		}
		if(textMedres) {
			textMedres.enabled = false;
			Color color = textMedres.material.color;
			color.a = 0;
			textMedres.material.color = color;
		}
		if(textLores) {
			textLores.enabled = false;
			Color color = textLores.material.color;
			color.a = 0;
			textLores.material.color = color;
		}
		if(bgndLogo) {
			bgndLogo.enabled = false;
			Color color = bgndLogo.color;
			color.a = 0;
			bgndLogo.color = color;
		}
		MapsOff();
	}

	public virtual void MapsOff () {
		foreach(GUITexture map in mapForLevel) {
			if(map) map.enabled = false;
		}
		mapActive = false;
	}
	
	/// <summary>
	/// Destroy on a GUIText removes only that component, not its GameObject.
	/// </summary>
	public virtual GUIText GetTextAndRemoveOthers () {
		GUIText tempTextObject = TextObject();
		if(tempTextObject!=textLores) Destroy(textLores);
		if(tempTextObject!=textMedres) Destroy(textMedres);
		if(tempTextObject!=textHires) Destroy(textHires);
		return tempTextObject;
	}
	
	/// <summary>
	/// Chosen by screen width: 320 gives textLores; 800 gives textMedres at y 0.51; 1136 gives
	/// textMedres at y 0.51; 1024 gives textMedres at y 0.45; 1280 gives textHires. The y values
	/// are viewport fractions of the transform.
	/// </summary>
	public virtual GUIText TextObject () {
		GUIText theText;
		if (Screen.width <= 480)
			theText = textLores;
		else if(Screen.width > 480 && Screen.width <= 960) {
			Vector3 position = textMedres.transform.position;
			position.y = 0.51f;
			textMedres.transform.position = position;
			theText = textMedres;
		}
		else if(Screen.width == 1136) {		// Bodge for iPhone 5 retina scaling
			Vector3 position = textMedres.transform.position;
			position.y = 0.51f;
			textMedres.transform.position = position;
			theText = textMedres;
		}
		else if(Screen.width > 960 && Screen.width <= 1024) {
			Vector3 position = textMedres.transform.position;
			position.y = 0.45f;
			textMedres.transform.position = position;
			theText = textMedres;
		}
		else theText = textHires;
		return theText;
	}

	public virtual void SetDBLogoSize () {
		if(damHires) {
			Rect inset = damHires.pixelInset;
			// Integer division centres the inset on the transform: 1024 by 768 gives x -512 and y
			// -384 with a full-screen size, and an odd width such as 1023 gives x -511.
			inset.x = Screen.width / 2 * -1;
			inset.y = Screen.height / 2 * -1;
			inset.width = Screen.width;
			inset.height = Screen.height;
			damHires.pixelInset = inset;
		}
	}
	
	public virtual void SetSize () {
		Rect inset = bgndLogo.pixelInset;
		inset.x = Screen.width / 2 * -1;
		inset.y = Screen.height / 2 * -1;
		inset.width = Screen.width;
		inset.height = Screen.height;
		bgndLogo.pixelInset = inset;
	}
	
	/// <summary>
	/// Uses curMap, so it is called only after a non-null map has been assigned.
	/// </summary>
	public virtual void SetMapSize () {
		Rect inset = curMap.pixelInset;
		inset.x = Screen.width / 2 * -1;
		inset.y = Screen.height / 2 * -1;
		inset.width = Screen.width;
		inset.height = Screen.height;
		curMap.pixelInset = inset;
	}
}

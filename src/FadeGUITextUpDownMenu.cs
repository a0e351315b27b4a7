/*
 * Shows a title on one of two GUIText objects, picked by screen width. On start it shows a fixed
 * title at full opacity, holds it, fades it out and hides both texts. ShowNameOfLevelNumber
 * instead fades a level name in and leaves it visible. Fade reads the shared currentGUItext each
 * frame, so a title started mid-fade takes over that running fade.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FadeGUITextUpDownMenu : MonoBehaviour {

	public GUIText TextHires;
	public GUIText TextMedres;

	public float fadeDuration=1f;
	public float holdDuration=1f;

	public string[] levelNames={"GETTING THERE","MOHNE DAM","EDER DAM","SORPE DAM","HEADING HOME"};

	private GUIText currentGUItext;

	public void  Start (){
		StartCoroutine(StartLevelTitle("MISSION CONTROL"));
	}

	public IEnumerator  StartLevelTitle ( string levelName  ){
		AllOff();
		currentGUItext=TextObject();
		currentGUItext.text=levelName;
		currentGUItext.enabled=true;
		Color c=currentGUItext.material.color;c.a=1f;currentGUItext.material.color=c;

		yield return new WaitForSeconds (holdDuration);
		yield return StartCoroutine(Fade (1f,0,fadeDuration));


		AllOff();

	}


	public void ShowNameOfLevelNumber (int num) {
		// Numbers are offset by two: 2 shows levelNames[0] and 6 shows the last name. Any number
		// outside that range shows nothing.
		if(num-2>=0 && num-2<levelNames.Length){
		StartCoroutine ( EndLevelTitle(levelNames[num-2]) );
		}


	}

	public IEnumerator EndLevelTitle ( string levelName  ){
		AllOff();
		currentGUItext=TextObject();
		currentGUItext.text=levelName;
		currentGUItext.enabled=true;
		Color c=currentGUItext.material.color;c.a=0f;currentGUItext.material.color=c;
		yield return StartCoroutine(Fade (0,1f,fadeDuration));
		
	}

	public IEnumerator Fade ( float startLevel , float endLevel , float duration ){
		// t grows by deltaTime/duration, so a duration of 1 fades over about one second. The loop
		// ends before t reaches 1, so the last alpha set falls just short of endLevel.
		var speed= 1 / duration;
		float t=0f;
		
		while(t<1) {
			Color c=currentGUItext.material.color;c.a=Mathf.Lerp(startLevel, endLevel, t);currentGUItext.material.color=c;
			yield return null;
			t += Time.deltaTime*speed;		

		}
	}


	public GUIText TextObject (){
		// Widths 960, 1024 and 1136 use the medium text; every other width uses the high-res one.
		if(Screen.width==960){
			return TextMedres;
		}else if(Screen.width==1024){return TextMedres; }
		else if(Screen.width==1136){return TextMedres;} else {return TextHires;}
	}

	public void AllOff (){
		TextHires.enabled=false;
		TextMedres.enabled=false;
	}





}

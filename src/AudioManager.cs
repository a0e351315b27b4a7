/*
 * Plays the game's sound effects and radio chatter by finding named scene objects and playing the
 * audio source on each one. Start applies the master volume and fills the object fields through
 * LoadMessageObjects, and handlers such as BombGone, Splash and DamBreached each play one or two
 * clips. SetDifficulty sets the two flags that decide which startup messages play, and StartFlying
 * launches PlayStartRadio, which chains PlayMessage calls with random pauses between them.
 * EndRadioAtStart cuts that chatter off by stopping the clip held in curSoundObj, clearing radioOn
 * and stopping the coroutine. Both flags start false, so SetDifficulty has to run before
 * StartFlying or no startup radio plays.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class AudioManager : MonoBehaviour
{
	//AUDIOMANAGER SCRIPT
	public GameObject dambusterThemeObj;
	public GameObject damExplosionSoundObj;
	public GameObject startupMessageObj;
	public GameObject standbyToGoInObj;
	public GameObject youCanGoInNowObj;
	public GameObject allrightBoysObj;
	public GameObject itsYourTurnObj;
	public GameObject goodLuckObj;
	public GameObject okLeaderImAttackingObj;
	public GameObject okLeaderImGoingInObj;
	public GameObject flybyAudioObj;
	public GameObject bombsGoneSkipperObj;
	public GameObject bombsGoneObj;
	public GameObject wereTooHighSkipperObj;
	public GameObject wereTooHighObj;
	public GameObject downObj;
	public GameObject downALittleObj;
	public GameObject steadyObj;
	public GameObject thatsFineObj;
	public GameObject upALittleObj;
	public GameObject upObj;
	public GameObject pullUpObj;
	public GameObject itsTooLateSkipperObj;
	public GameObject weWontMakeItObj;
	public GameObject bonusPingObj;
	public GameObject planeExplosionObj;
	public GameObject splashObj;
	public GameObject directHitObj1;
	public GameObject directHitObj2;
	public GameObject directHitObj3;
	public GameObject itsGoneObj;
	public GameObject weveDoneItObj;
	public GameObject thatsOneDownTwoToGoObj;
	public GameObject thatsTheSecondOneObj;
	public GameObject weveGotThemAllObj;

	/// <summary>
	/// Volume given to whichever bombs-gone line is chosen in BombGone.
	/// </summary>
	float bombGoneVol = 1;

	int radioState = 0;
	/// <summary>
	/// Gate read by PlayStartRadio and PlayMessage before each step; BeginRadioAtStart sets it and
	/// EndRadioAtStart clears it, which stops the sequence at its next check.
	/// </summary>
	bool radioOn = true;
	float nextRadiomessage=1.0f;
	/// <summary>
	/// Applied to each clip that PlayMessage plays.
	/// </summary>
	float volume1=0.8f;
	float volume2=1.0f;

	//START SEGMENT-TIO
	int LevelOfDiff;
	/// <summary>
	/// Set by SetDifficulty; true only when difficulty is nonzero and the loaded level is one of
	/// the three named dams.
	/// </summary>
	private bool goingInMessageOn;
	private bool startupMessageOn;
	
	void Start () 
	{
		// The listener volume scales every clip below, so it is set before any sound can play.
		AudioListener.volume = INIT.masterVolume;
		LoadMessageObjects();
	}
	
	//LOAD TIO MESSAGES ONLY USED AT STARTUP		
	void LoadMessageObjects()
	{
		// Each name is searched once to test and again to assign; when an object is missing, its
		// field keeps its earlier value, which may be null.
		if (GameObject.Find("DambustersTheme"))
			dambusterThemeObj=GameObject.Find("DambustersTheme");				
		if (GameObject.Find("DamExplosionSound"))
			damExplosionSoundObj=GameObject.Find("DamExplosionSound");
		if (GameObject.Find("StartupMessage"))
			startupMessageObj=GameObject.Find("StartupMessage");								
		if (GameObject.Find("StandbyToGoIn"))
			standbyToGoInObj=GameObject.Find("StandbyToGoIn");
		if (GameObject.Find("YouCanGoInNow"))
			youCanGoInNowObj=GameObject.Find("YouCanGoInNow");
		if (GameObject.Find("AllrightBoys"))
			allrightBoysObj=GameObject.Find("AllrightBoys");
		if (GameObject.Find("ItsYourTurn"))
			itsYourTurnObj=GameObject.Find("ItsYourTurn");
		if (GameObject.Find("GoodLuck"))
			goodLuckObj=GameObject.Find("GoodLuck");
		if (GameObject.Find("OKleaderImAttacking"))
			okLeaderImAttackingObj=GameObject.Find("OKleaderImAttacking");
		if (GameObject.Find("OKleaderImGoingIn"))
			okLeaderImGoingInObj=GameObject.Find("OKleaderImGoingIn");
		if (GameObject.Find("LancFlypast"))
			flybyAudioObj=GameObject.Find("LancFlypast");						
		if (GameObject.Find("BombsGoneSkipper"))
			bombsGoneSkipperObj=GameObject.Find("BombsGoneSkipper");				
		if (GameObject.Find("BombsGone"))
			bombsGoneObj=GameObject.Find("BombsGone");					
		if (GameObject.Find("WereTooHighSkipper"))
			wereTooHighSkipperObj=GameObject.Find("WereTooHighSkipper");				
		if (GameObject.Find("WereTooHigh"))
			wereTooHighObj=GameObject.Find("WereTooHigh");																
		if (GameObject.Find("Down"))
			downObj=GameObject.Find("Down");					
		if (GameObject.Find("DownALittle"))
			downALittleObj=GameObject.Find("DownALittle");				
		if (GameObject.Find("Steady"))
			steadyObj=GameObject.Find("Steady");
		if (GameObject.Find("ThatsFine"))
			thatsFineObj=GameObject.Find("ThatsFine");
		if (GameObject.Find("UpaLittle"))
			upALittleObj=GameObject.Find("UpaLittle");
		if (GameObject.Find("Up"))
			upObj=GameObject.Find("Up");
		if (GameObject.Find("PullUp"))
			pullUpObj=GameObject.Find("PullUp");
		if (GameObject.Find("ItsTooLateSkipper"))
			itsTooLateSkipperObj=GameObject.Find("ItsTooLateSkipper");						
		if (GameObject.Find("WeWontMakeIt"))
			weWontMakeItObj=GameObject.Find("WeWontMakeIt");
		if (GameObject.Find("PlaneExplosion"))
			planeExplosionObj=GameObject.Find("PlaneExplosion");
		if (GameObject.Find("Splash"))
			splashObj=GameObject.Find("Splash");
		if (GameObject.Find("DirectHit1"))
			directHitObj1=GameObject.Find("DirectHit1");
		if (GameObject.Find("DirectHit2"))
			directHitObj2=GameObject.Find("DirectHit2");
		if (GameObject.Find("DirectHit3"))
			directHitObj3=GameObject.Find("DirectHit3");
		if (GameObject.Find("ItsGone"))
			itsGoneObj=GameObject.Find("ItsGone");						
		if (GameObject.Find("WeveDoneIt"))
			weveDoneItObj=GameObject.Find("WeveDoneIt");
		if (GameObject.Find("ThatsOneDownTwoToGo"))
			thatsOneDownTwoToGoObj=GameObject.Find("ThatsOneDownTwoToGo");
		if (GameObject.Find("ThatsTheSecondOne"))
			thatsTheSecondOneObj=GameObject.Find("ThatsTheSecondOne");
		if (GameObject.Find("AllrightBoysNiceWorkWeveGotThemAll"))
			weveGotThemAllObj=GameObject.Find("AllrightBoysNiceWorkWeveGotThemAll");
		if (dambusterThemeObj
		&& damExplosionSoundObj
		&& startupMessageObj
		&& standbyToGoInObj
		&& youCanGoInNowObj
		&& allrightBoysObj
		&& itsYourTurnObj
		&& goodLuckObj
		&& okLeaderImAttackingObj
		&& okLeaderImGoingInObj
		&& flybyAudioObj						
		&& bombsGoneSkipperObj				
		&& bombsGoneObj					
		&& wereTooHighSkipperObj
		&& wereTooHighObj																
		&& downObj					
		&& downALittleObj
		&& steadyObj
		&& thatsFineObj
		&& upALittleObj
		&& upObj
		&& pullUpObj
		&& itsTooLateSkipperObj						
		&& weWontMakeItObj
		&& planeExplosionObj
		&& splashObj
		&& directHitObj1
		&& directHitObj2
		&& directHitObj3
		&& itsGoneObj						
		&& weveDoneItObj
		&& thatsOneDownTwoToGoObj
		&& thatsTheSecondOneObj
		&& weveGotThemAllObj)
		{
		}
	}	
	//END SEGMENT-TIO

	//BombGone called from bd	
	void BombGone()
	{
		// Ends the startup chatter first, so a radio line still playing does not overlap the
		// bombs-gone callout.
		EndRadioAtStart();
		if (flybyAudioObj)
			flybyAudioObj.audio.Play ();
		// Random.value lies between 0 and 1, so each of the two bombs-gone variants plays about
		// half the time.
		if (UnityEngine.Random.value<0.5f)
		{
			if (bombsGoneSkipperObj)
			{
				bombsGoneSkipperObj.audio.volume = bombGoneVol;
				bombsGoneSkipperObj.audio.Play ();
			}
		}
		else
   		{
			if (bombsGoneObj)
			{
				bombsGoneObj.audio.volume = bombGoneVol;
				bombsGoneObj.audio.Play ();
			}
		}
    }			

	//PlaneExploded called from bd
	void PlaneExploded(float damage)
	{
	    planeExplosionObj.audio.Play ();
	}
		
	//Bonus called from bd		
	void Bonus(float points)
	{
		// bonusPingObj is not looked up in LoadMessageObjects, so only an Inspector assignment
		// makes this ping play.
		if (bonusPingObj)
		    bonusPingObj.audio.Play ();
	}		
	
	//Following "bombhit"es are ignored in this implementation
	//BombSunk called from bd
    void BombSunk(float targetDistance) 
	{
	}	
		
	//BombHitNet called from bd	
	void BombHitNet (float targetDistance)	
	{
	}		
  	
	//BombHitLand called from bd	
	void BombHitLand (float targetDistance)	
	{
   	}
	
	//BombHitSomething called from bd
	void BombHitSomething (float objectTag)	
	{
	}	

	//BombHitWaterTooHard called from bd
	void BombHitWaterTooHard (float targetDistance)	
	{
	}	
   	
	//BombHitDamTooHard called from bd
	void BombHitDamTooHard (float targetDistance)	
	{
   	}

	//BombBouncing called from bd	
	void BombBouncing()
	{
	}		
				
	//Called from bd	
	void BombHitDam(float targetDistance)	
	{
	}		


	//Splash called from bd	
	void Splash(float volLevel)	
	{
		// volLevel is written straight to the source, so a value of 0.3 plays the splash at 30
		// percent before the listener's master volume is applied.
		splashObj.audio.volume = volLevel;
	    splashObj.audio.Play ();
	}		
  				
	//DamBreached called from bd	
	void DamBreached()	
	{
		damExplosionSoundObj.audio.Play ();
		//stop music
		GameObject initObj = GameObject.Find("INIT");
		if (initObj)
			initObj.BroadcastMessage("StopMusic");
		dambusterThemeObj.audio.volume = 1f;
		// The two-second delay lets the explosion sound come first, and the theme then plays at
		// full source volume.
		dambusterThemeObj.audio.PlayDelayed(2f);
    }	
	
	//DamWeakened called from bd  	
	void DamWeakened()	
	{
		damExplosionSoundObj.audio.Play ();	
    }	
	
	//START SEGMENT-TIO	
	void SetDifficulty(float diff)
	{
		// A difficulty of zero disables both startup sequences, and any other value enables the
		// startup message.
		if (diff==0)
		{
			startupMessageOn = false;
			goingInMessageOn = false;
		}
		else
		{
		    startupMessageOn = true;
			// Level names are compared as exact strings, so the going-in chatter plays only in
			// scenes with these three names.
			if (Application.loadedLevelName == "Mohne Dam" ||
				Application.loadedLevelName == "Eder Dam"||
				Application.loadedLevelName == "Sorpe Dam")
				goingInMessageOn = true;
			else
				goingInMessageOn = false;
		}
	}
	
	void StartFlying()
	{
		BeginRadioAtStart();		
	}
	
		
	//called from TIO
	void BeginRadioAtStart(){
		// radioOn must be true before the coroutine starts, or its checks skip every message;
		// starting it by name lets StopCoroutine("PlayStartRadio") in EndRadioAtStart stop it.
		radioOn = true;
		StartCoroutine("PlayStartRadio");
	}	
	
	//called above and TIO
	void EndRadioAtStart(){
		// curSoundObj is null until PlayMessage has chosen a clip, so it is tested before Stop.
		if (curSoundObj && curSoundObj.audio)
			curSoundObj.audio.Stop();
		radioOn = false;
		StopCoroutine("PlayStartRadio");
	}	
		
	//called above
	IEnumerator PlayStartRadio(){
		if (startupMessageOn)
		{
			// The float overload of Random.Range gives a pause of between 2 and 3.5 seconds.
			yield return new WaitForSeconds(UnityEngine.Random.Range(2f,3.5f));
			if (radioOn)
				yield return StartCoroutine(PlayMessage(startupMessageObj, startupMessageObj));			
		}
		if (goingInMessageOn)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(1f,1.5f));
			// Each call plays one of two alternative lines at random, and the following pause
			// starts only after that line ends.
			if (radioOn)
				yield return StartCoroutine(PlayMessage(allrightBoysObj, itsYourTurnObj));
			yield return new WaitForSeconds(UnityEngine.Random.Range(1f,1.5f));
			if (radioOn)
				yield return StartCoroutine(PlayMessage(standbyToGoInObj, youCanGoInNowObj));
			yield return new WaitForSeconds(UnityEngine.Random.Range(1f,1.5f));
			if (radioOn)
				yield return StartCoroutine(PlayMessage(okLeaderImAttackingObj, okLeaderImGoingInObj));
		}
	}			

   /// <summary>
   /// Clip currently chosen by PlayMessage; EndRadioAtStart reads it so it can stop a line part-way
   /// through.
   /// </summary>
   GameObject curSoundObj;
   //called above and also DirectHitMessage below							
   IEnumerator PlayMessage(GameObject soundObj1, GameObject soundObj2)
   {
		// Nothing plays unless both objects and both audio sources exist; in that case the
		// coroutine only waits one frame.
		if (soundObj1 && soundObj2 && soundObj1.audio && soundObj2.audio)
		{
			if (UnityEngine.Random.value < 0.5f)
			    curSoundObj = soundObj1;
			else   
			    curSoundObj = soundObj2;
			curSoundObj.audio.volume = volume1;
			if (radioOn)	
			{			
				curSoundObj.audio.Play();
				// Waiting for the clip's length in seconds holds the caller's yield until the line
				// has finished.
				yield return new WaitForSeconds(curSoundObj.audio.clip.length);
			}			
		}
	yield return null;
    } 

	//Called from thisScript	
	IEnumerator DirectHitMessage (int num)		
	{
   		// After a 5-second delay, num 1 to 3 selects a hit callout, and any other value plays
   		// nothing.
   		yield return new WaitForSeconds(5f);
		switch(num)
		{
	   		case 1:
				if (directHitObj1)
					directHitObj1.audio.Play ();					
				break;
	   		case 2:
				if (directHitObj2)
					directHitObj2.audio.Play ();	
				break;				
	   		case 3:
				if (directHitObj3)
					directHitObj3.audio.Play ();
				break;				
		}
	}	

	//Called from thisScript	
	IEnumerator DamBreachedMessage (int num)		
	{
   		// The lines start 2, 4 and 6 seconds after the coroutine begins, whatever the length of
   		// each clip.
   		yield return new WaitForSeconds(2f);
		if (itsGoneObj)
			itsGoneObj.audio.Play ();				
		yield return new WaitForSeconds(2f);
		if (weveDoneItObj)
			weveDoneItObj.audio.Play ();
		yield return new WaitForSeconds(2f);
		// num picks the count line for the first, second or third breach, and values outside 1 to
		// 3 skip it.
		switch(num)
		{
	   		case 1:
				if (thatsOneDownTwoToGoObj)
					thatsOneDownTwoToGoObj.audio.Play ();					
				break;
	   		case 2:
				if (thatsTheSecondOneObj)
					thatsTheSecondOneObj.audio.Play ();	
				break;				
	   		case 3:
				if (weveGotThemAllObj)
					weveGotThemAllObj.audio.Play ();
				break;	
		}
	}	
	//END SEGMENT-TIO
}

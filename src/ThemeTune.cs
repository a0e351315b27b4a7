/*
 * Drives this object's AudioSource for the theme. StartMusic restarts at INIT.radioVolume, Fade
 * lowers the volume to zero and stops, and FadeToPrefVol ramps back to the preferred volume.
 * curVol records the level the fades start from, and aborted lets StopMusic end a running Fade
 * early.
 */
using UnityEngine;
using System.Collections;

public class ThemeTune : MonoBehaviour {

	public float curVol = 0.75f;

	bool aborted;
	
	public virtual IEnumerator StartMusic () {
		
		if (audio.isPlaying)
		{
			StopMusic();
			// Waiting two frames lets a running Fade see aborted and exit before aborted is
			// cleared below.
			yield return null;
			yield return null;
		}
		
		aborted = false;
		
		curVol = INIT.radioVolume;
		
		audio.volume = curVol;
		
		audio.Play();
	}
	
	public virtual void FadeMusic(float delay) {
		
		StartCoroutine(Fade(delay));
	}

	public virtual IEnumerator Fade(float duration) {
 
   		// For example, duration 2 gives speed 0.5, so t reaches 1 after about two seconds.
   		float speed = 1f / duration;
   
   		float startVol = curVol;
   
   		float t = 0.0f;
   
   		while (t < 1.0f) {
	    	curVol = Mathf.Lerp(startVol, 0.0f, t);
      		audio.volume = curVol;
			
		if (aborted)
			yield break;
		
      		yield return null; // Wait one frame
      
      		t += Time.deltaTime * speed;
   		}
   
   		audio.volume = 0.0f;
		curVol = 0;
		
   		audio.Stop();

	}

	public virtual IEnumerator FadeToPrefVol() {

   		float targetVol = INIT.radioVolume;
	   
   		float t = 0.0f;
   
   		while (t < 1.0f) {
      		audio.volume = Mathf.Lerp(curVol, targetVol, t);
      
      		yield return null; // Wait one frame
      
      		// A rate of 0.5 per second makes this ramp take about two seconds, from the curVol
      		// captured at its start; aborted does not stop it.
      		t += Time.deltaTime * 0.5f;
   		}
   
   		audio.volume = INIT.radioVolume;
		curVol = INIT.radioVolume;
	}	
	
	
	public virtual void StopMusic () {

		aborted = true;

		audio.Stop();
	}
	
	public virtual void RadioVol (float vol) {
		
		audio.volume = vol;
		curVol = vol;
	}
	
	public virtual void Main () {
	}
}

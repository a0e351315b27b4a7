/*
 * Picks a resolution variant of each logo by Screen.width. Start runs Display, which clears all
 * six logo objects, shows the Dambusters logo for titleVis seconds, then clears them again. AllOff
 * touches every field, so each must be assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class Logo : MonoBehaviour{
	public GameObject DamHires;
	public GameObject DamMedres;
	public GameObject DamLores;
	public GameObject HypHires;
	public GameObject HypMedres;
	public GameObject HypLores;
	public float hyperVis = 0.2f;
	public float titleVis = 2;

	public virtual void Start() {
		StartCoroutine(Display());
	}

	public virtual IEnumerator Display() {
		AllOff();
		DambustersLogo(true);
		yield return new WaitForSeconds(titleVis);
		AllOff();
	}

	public virtual void DambustersLogo(bool state) {
		// For example, width 480 gives low-res, 1136 gives medium and 1137 gives high.
		if(Screen.width <= 480){
			DamLores.SetActive(state);
		} else if(Screen.width <= 1136){
			DamMedres.SetActive(state);
		} else {
			DamHires.SetActive(state);
		}
	}

	public virtual void HyperspaceLogo(bool state) {
		// Only a width of exactly 480 selects low-res here; e.g. 320 falls through to the medium
		// variant.
		if(Screen.width == 480){
			HypLores.SetActive(state);
		} else if(Screen.width <= 1136){
			HypMedres.SetActive(state);
		} else {
			HypHires.SetActive(state);
		}
	}

	/// <summary>
	/// Started as a coroutine, it clears every logo after delay seconds.
	/// </summary>
	public virtual IEnumerator DelayedAllOff(float delay) {
		yield return new WaitForSeconds(delay);
		AllOff();
	}

	public virtual void AllOff() {
		HypHires.SetActive(false);
		HypMedres.SetActive(false);
		HypLores.SetActive(false);
		DamHires.SetActive(false);
		DamMedres.SetActive(false);
		DamLores.SetActive(false);
	}
	public virtual void Main() {
	}
}

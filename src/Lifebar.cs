/*
 * Drives a bar whose height and colour follow BlowupPlane.damage, which is read at most once every
 * pollDelay seconds while the bar is on. SetDifficulty must run before StartFlying for practice
 * mode to keep the bar hidden. StartFlying also stores the damage ceiling that Update scales
 * against. BombGone, Pause and Unpause hide or reshow the renderer, and the running methods move
 * the bar's local x to a per-device offset.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class Lifebar : MonoBehaviour{
	public Color MinCol;
	public Color MaxCol;
	public float pollDelay = 0.5f;
	public float heightScale = 8.5f;
	public float iPad3X=-0.9f;
	public float iPadX = -1.016962f;
	public float iP4X = -1.016962f;
	public float iP3GsX = -1.016962f;
	public float iP5X = -1.1f;
	private float timeout;
	private bool practice;
	private bool healthOn;
	private float maxDamage;
	private float health;

	public virtual void Update() {
		if(healthOn){
			// timeout holds the time of the next allowed read, so frames before it return without
			// work.
			if(timeout > Time.time){
				return;
			}
			health = BlowupPlane.damage;
			timeout = Time.time+pollDelay;
			// InverseLerp clamps to 0..1, so damage at or below 0.01 gives height 0 and damage at
			// or above maxDamage gives heightScale; e.g. maxDamage 10 and damage 5 give about
			// 0.4995*8.5 ≈ 4.25.
			float pcFac = Mathf.InverseLerp(0.01f,maxDamage,health)*heightScale;
			transform.localScale = new Vector3(transform.localScale.x,pcFac,transform.localScale.z);
			// Colour moves from MaxCol at zero damage to MinCol at maxDamage.
			gameObject.renderer.material.color = Color.Lerp(MaxCol,MinCol,Mathf.InverseLerp(0,maxDamage,health));
		}
	}

	public virtual void SetDifficulty(float lod) {
		// Only a level of exactly 0 sets practice, and nothing here clears it.
		if(lod==0){
			practice = true;
		}
	}

	public virtual void StartFlying(float maxDamageAllowed) {
		maxDamage = maxDamageAllowed;
		if(!practice){
			healthOn = true;
			renderer.enabled=true;
		}
	}

	public virtual void BombGone() {
		healthOn = false;
		renderer.enabled=false;
	}

	public virtual void Pause() {
		if(healthOn){
			renderer.enabled=false;
		}
	}

	/// <summary>
	/// healthOn is checked after the 1.5 second wait, so a BombGone during the wait keeps the bar
	/// hidden.
	/// </summary>
	public virtual IEnumerator Unpause() {
		yield return new WaitForSeconds(1.5f);
		if(healthOn){
			renderer.enabled=true;
		}
	}

	public virtual void runningiPad() {
		transform.localPosition = new Vector3(iPadX,transform.localPosition.y,transform.localPosition.z);
	}

	public virtual void runningiPhone4() {
		transform.localPosition = new Vector3(iP4X,transform.localPosition.y,transform.localPosition.z);
	}

	public virtual void runningiPhone4s() {
		transform.localPosition = new Vector3(iP4X,transform.localPosition.y,transform.localPosition.z);
	}

	public virtual void running3Gs() {
		transform.localPosition = new Vector3(iP3GsX,transform.localPosition.y,transform.localPosition.z);
	}

	public virtual void runningiPad3() {
		transform.localPosition = new Vector3(iPad3X,transform.localPosition.y,transform.localPosition.z);
	}

	public virtual void runningiPad4() {
		transform.localPosition = new Vector3(iPad3X,transform.localPosition.y,transform.localPosition.z);
	}

	public virtual void runningiPhone5() {
		transform.localPosition = new Vector3(iP5X,transform.localPosition.y,transform.localPosition.z);
	}

	public virtual void Main() {
	}
}

/*
 * Shows the same polled damage value as a UI Slider with a tinted fill Image. Awake needs a Slider
 * and an Image on this object and starts with the bar hidden. The start, bomb, pause and unpause
 * calls show or hide it through ShowHealthbar, following the same healthOn and practice rules.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class LifebarNew : MonoBehaviour{
	public Color MinCol;
	public Color MaxCol;
	public float pollDelay = 0.5f;
	public float heightScale = 8.5f;
	public Image healthBarImage;
	private float timeout;
	private bool practice;
	private bool healthOn;
	private float maxDamage;
	private float health;
	private Slider slider;
	private Image outline;

	public virtual void Awake() {
		slider = (Slider)GetComponent(typeof(Slider));
		outline = (Image)GetComponent(typeof(Image));
		slider.value = 0.1f;
		healthBarImage.color = MinCol;
		ShowHealthbar(false);
	}

	public virtual void Update() {
		if(healthOn){
			if(timeout > Time.time){
				return;
			}
			health = BlowupPlane.damage;
			timeout = Time.time+pollDelay;
			// Slider value is the clamped 0..1 damage fraction, e.g. maxDamage 10 and damage 10
			// fill it completely.
			slider.value = Mathf.InverseLerp(0.01f,maxDamage,health);
			// Here the colour runs from MinCol at zero damage to MaxCol at maxDamage.
			healthBarImage.color = Color.Lerp(MinCol,MaxCol,Mathf.InverseLerp(0,maxDamage,health));
		}
	}

	public virtual void SetDifficulty(float lod) {
		if(lod==0){
			practice = true;
		}
	}

	public virtual void StartFlying(float maxDamageAllowed) {
		maxDamage = maxDamageAllowed;
		if(!practice){
			healthOn = true;
			ShowHealthbar(true);
		}
	}

	public virtual void BombGone() {
		healthOn = false;
		ShowHealthbar(false);
	}

	public virtual void Pause() {
		if(healthOn){
			ShowHealthbar(false);
		}
	}

	public virtual IEnumerator Unpause() {
		yield return new WaitForSeconds(1.5f);
		if(healthOn){
			ShowHealthbar(true);
		}
	}

	/// <summary>
	/// The outline is hidden by disabling its component, while the fill is hidden by deactivating
	/// its GameObject.
	/// </summary>
	public virtual void ShowHealthbar(bool state) {
		outline.enabled = state;
		healthBarImage.gameObject.SetActive(state);
	}

	public virtual void Main() {
	}
}

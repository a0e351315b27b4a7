/*
 * Shows two logo variants chosen by screen width. After one second it hides one of them, starts
 * the device activity indicator, lets two frames pass and then loads scene index 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class Loader : MonoBehaviour{
	public GameObject DamVHires;
	public GameObject DamHires;
	public GameObject DamMedres;
	public GameObject HypVHires;
	public GameObject HypHires;
	public GameObject HypMedres;
	public virtual IEnumerator Start() {
		GameObject dbLogo = Db();
		GameObject hypLogo = Hyp();
		dbLogo.SetActive(true);
		hypLogo.SetActive(true);
		yield return new WaitForSeconds(1);
		hypLogo.SetActive(false);
		Handheld.StartActivityIndicator();
		yield return null;
		yield return null;
		Application.LoadLevel(1);
	}

	public virtual GameObject Hyp() {
		// Medium-res is returned only when HypVHires is assigned and width is at most 1024;
		// otherwise HypHires.
		return (HypVHires && Screen.width <= 1024)?HypMedres:HypHires;
	}

	public virtual GameObject Db() {
		// Same rule as Hyp: DamMedres only with DamVHires set and width ≤ 1024.
		return (DamVHires && Screen.width <= 1024)?DamMedres:DamHires;
	}

	public virtual void Main() {
	}
}

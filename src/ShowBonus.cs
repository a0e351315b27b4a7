/*
 * Shows a "BONUS" label in textColor for delay seconds each time BonusPoints runs as a coroutine.
 * It uses one of three GUIText objects chosen by screen width. Start hides all three and prepares
 * the chosen one, and after PlaneGone is called, later runs show nothing.
 */
using UnityEngine;
using System.Collections;

public class ShowBonus : MonoBehaviour {
	public GUIText textHires;
	public GUIText textMedres;
	public GUIText textLores;
	public Color textColor = Color.green;
	public float delay = 1.5f; 
	private GUIText currentGUItext;
	private bool aircraftExists = true;
	
	public virtual void Start () {
		AllOff();
		
		currentGUItext = TextObject();
		
		currentGUItext.text = "BONUS";
		currentGUItext.material.color = textColor;
	}
	
	public virtual IEnumerator BonusPoints () {
		
		// aircraftExists is checked only when the coroutine starts, so a label already showing
		// still hides after the delay.
		if (aircraftExists)
			{
			currentGUItext.enabled = true;
			
			yield return new WaitForSeconds(delay);
			
			currentGUItext.enabled = false;
			}
	}
	
	public virtual GUIText TextObject () {
		
		if (Screen.width <= 480)
			return textLores;
		
		if (Screen.width > 480 && Screen.width <= 960)
			return textMedres;
		
		if (Screen.width == 1136)
			return textMedres;
		
		if (Screen.width > 960 && Screen.width <= 1024)
			return textMedres;
		
		return textHires;
		
	}
	
	public virtual void PlaneGone () {
		
		aircraftExists = false;
	}

	
	public virtual void AllOff () {
		
		// The null checks let any of the three slots be left empty here.
		if (textHires)
			textHires.enabled = false;
		
		if (textMedres)
			textMedres.enabled = false;
		
		if (textLores)
			textLores.enabled = false;
		
	}
	
	public virtual void Main () {
	}
}

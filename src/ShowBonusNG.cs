/*
 * Single-text variant: each time BonusPoints runs as a coroutine, it shows textHires as "BONUS"
 * for delay seconds, and PlaneGone stops later displays.
 */
using UnityEngine;
using System.Collections;

public class ShowBonusNG : MonoBehaviour {
	public GUIText textHires;
	public Color textColor = Color.green;
	public float delay = 1.5f; 
	private GUIText currentGUItext;
	private bool aircraftExists = true;
	
	public virtual void Start () {
		
		currentGUItext = TextObject();
		
		currentGUItext.text = "BONUS";
		currentGUItext.material.color = textColor;
		
		// Runs after the text is set up so the label starts hidden. textHires must be assigned,
		// because it is used without a null check.
		AllOff();
	}
	
	public virtual IEnumerator BonusPoints () {
		
		if (aircraftExists)
			{
			currentGUItext.enabled = true;
			
			yield return new WaitForSeconds(delay);
			
			currentGUItext.enabled = false;
			}
	}
	
	public virtual GUIText TextObject () {
		
		return textHires;
		
	}
	
	public virtual void PlaneGone () {
		
		aircraftExists = false;
	}

	
	public virtual void AllOff () {
		
		textHires.enabled = false;
		
		}
	
	public virtual void Main () {
	}
}

/*
 * Writes the given string into this object's GUIText, but only if it has one.
 */
using UnityEngine;

public class velocityTest : MonoBehaviour {
	
	public virtual void ShowMessageOnScreen (string s){
		
		if (guiText)
			guiText.text = s;
		
	}
	
	public virtual void Main () {
	}
}

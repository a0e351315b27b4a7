/*
 * When selected in portrait orientation, asks the main camera to slide left or right according to
 * left.
 */
using UnityEngine;

public class SlidePage : MonoBehaviour {
	public bool left = true;
	
	public virtual void Selected () {
		
		if (INIT.inPortrait){
		if (left)
			Camera.main.SendMessage("SlideLeft");
		else
			Camera.main.SendMessage("SlideRight");
		}	
	}
	
	public virtual void Main () {
	}
}

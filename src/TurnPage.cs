/*
 * When selected, tells the parent to turn its page left or right. In portrait, it also asks the
 * main camera for a delayed slide in the opposite direction.
 */
using UnityEngine;

public class TurnPage : MonoBehaviour {
	public bool left = true;
	
	public virtual void Selected () {
		
		if (left) {
			transform.parent.SendMessage("pageL");
			
			if (INIT.inPortrait)
				Camera.main.SendMessage("SlideRightDelayed");
		}
		else {
			transform.parent.SendMessage("pageR");
			if (INIT.inPortrait)
			Camera.main.SendMessage("SlideLeftDelayed");
		}
		
	}
	
	public virtual void Main () {
	}
}

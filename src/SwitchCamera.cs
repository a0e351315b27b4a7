/*
 * Keeps one of two camera objects active, starting with Camera1. SelectCamera switches only for
 * index 0 or 1 and ignores any other value.
 */
using UnityEngine;

public class SwitchCamera : MonoBehaviour {
	
	public GameObject Camera1;
	public GameObject Camera2;
	
	public virtual void Start () {
		
	SelectCamera(0);	
		
	}

	public virtual void SelectCamera (int index){
		
		if (index == 0){
			Camera1.active = true;
			Camera2.active = false;
		}
		
		if (index == 1) {
			Camera1.active = false;
			Camera2.active = true;	
		}
	}
	
	public virtual void Main () {
	}
}

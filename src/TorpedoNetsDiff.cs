/*
 * Turns this object on only when the difficulty is at least LevelActivated. That threshold is
 * static, so it is shared by every instance, and it starts at -1.
 */
using UnityEngine;

public class TorpedoNetsDiff : MonoBehaviour {
	
	public TorpedoNetsDiff () {
	
	}
	
	public static float LevelActivated = -1.0f;
	
	public virtual void SetDifficulty (float difficulty){
	
		if (difficulty >= LevelActivated)
			gameObject.active = true;
		else
			gameObject.active = false;
		
	}
	
	public virtual void Main () {
	}
}

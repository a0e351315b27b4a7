/*
 * Turns this object and all its children on when the difficulty is at least visibleAboveLOD, and
 * off otherwise.
 */
using UnityEngine;

public class SetOnOffByDiff : MonoBehaviour {
	
	public float visibleAboveLOD = 0.45f;
	
	public virtual void SetDifficulty (float difficulty){
		
		if (difficulty >= visibleAboveLOD)
			gameObject.SetActiveRecursively(true);
		else
			gameObject.SetActiveRecursively(false);
		
	}
	
	public virtual void Main () {
	}
}

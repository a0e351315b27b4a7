/*
 * Turns this object and its children on when flying starts and off on BombGone.
 */
using System;
using UnityEngine;
[Serializable]
public class LightsOff : MonoBehaviour{
	public virtual void StartFlying() {
		gameObject.SetActiveRecursively(true);
	}

	public virtual void BombGone() {
		gameObject.SetActiveRecursively(false);
	}

	public virtual void Main() {
	}
}

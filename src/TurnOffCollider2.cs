/*
 * Works like the speed-checked collider but without the speed limit: after BombGone, any
 * Bomb-tagged hit sends BombUnderWater upward, removes this collider and sets the bomb falling at
 * one unit per second.
 */
using UnityEngine;

public class TurnOffCollider2 : MonoBehaviour {

public float sinkSpeed;
bool bombsAway;

public TurnOffCollider2 () {
	sinkSpeed = 8.0f;
	}

	
	public virtual void OnCollisionEnter (Collision collision) {

		if (bombsAway)
		if (collision.gameObject.tag == "Bomb") {
			SendMessageUpwards("BombUnderWater", 0, SendMessageOptions.DontRequireReceiver);
			Destroy (gameObject.collider);
			collision.gameObject.rigidbody.velocity = new Vector3(0,-1,0);
			}
	}
		
	public virtual void BombGone (float dropTime) {
	
	bombsAway = true;
	}
	
	public virtual void Main () {
	}
}

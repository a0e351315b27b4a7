/*
 * Once BombGone arrives, a Bomb-tagged object touching this collider below sinkSpeed triggers
 * BombUnderWater upward. This object's collider is then removed, and the bomb is set falling at
 * one unit per second.
 */
using UnityEngine;

public class TurnOffCollider : MonoBehaviour {

public float sinkSpeed;
bool bombsAway;

public TurnOffCollider () {
	sinkSpeed = 8.0f;
	}

/// <summary>
/// Checking on stay as well as on enter catches a bomb that hits fast and then slows below
/// sinkSpeed while still touching.
/// </summary>
public virtual void OnCollisionStay( Collision collision ) {

	if (bombsAway)
	if( collision.gameObject.tag == "Bomb" )
		if (collision.relativeVelocity.magnitude < sinkSpeed) {

			SendMessageUpwards("BombUnderWater", 0, SendMessageOptions.DontRequireReceiver);

			// With the collider gone, no further contact can send the message again.
			Destroy (gameObject.collider);
			collision.gameObject.rigidbody.velocity = new Vector3(0,-1,0);
			}
	}
	
	
	public virtual void OnCollisionEnter (Collision collision) {

		if (bombsAway)
		if (collision.gameObject.tag == "Bomb")
		if (collision.relativeVelocity.magnitude < sinkSpeed) {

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

/*
 * Decides when a plane is destroyed and announces it. Collisions must beat a speed threshold,
 * bullet hits wear down a damage counter shared by every instance, and the bomb's own contact is
 * ignored for a short fuse window after release; any other qualifying hit starts Blowup. Blowup
 * runs once, reports the cause to parent objects by message, spawns the explosion and removes the
 * plane. BombGone arms the fuse window and a timeout, and trigger volumes tagged DontShoot shift
 * the gunner aim point.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BlowupPlane : MonoBehaviour
{
	public Transform massiveExplosion;
	[System.NonSerialized]
	public static float damage = 400f; // plane and bomb hits
	public float Sensitivity = 0.01f; // impact speed
	public GameObject bulletHitSoundObj;
   	/// <summary>
   	/// Seconds after BombGone before Timeout sends BombTimeout, unless Blowup or Stop cancels it
   	/// first.
   	/// </summary>
   	public float ultimateTimeout = 20;
	[System.NonSerialized]
	public static bool collisionOn = true;

	float height;
	 bool bombsAway = false;
   	float bombActivationTime;
	float fuseDelay = 0.2f;
	bool planeGone = false;
	bool dontShootTrigger=true;
	GameObject gunnerAimObj;

	public void Start () {
		gunnerAimObj = GameObject.Find("GunnerAimPoint");
		SetLayer(8);
		collisionOn = true;
	}

	/// <summary>
	/// Only has effect when run with StartCoroutine; after five seconds it turns collision handling
	/// off for all planes, since collisionOn is static.
	/// </summary>
	public IEnumerator AutopilotOn () {
		yield return new WaitForSeconds(5);
		AircraftCollisionOff();
	}
	
	public void AircraftCollisionOff () {
		collisionOn = false;
		SetLayer(2);
	}

	public void SetLayer (int newLayer) {
		gameObject.layer = newLayer;
		// Only children tagged Player are moved to the new layer; other child objects keep theirs.
		Component[] children = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach (Transform trans in children) {
			if(trans.tag=="Player") trans.gameObject.layer = newLayer;
		}
	}

	/// <summary>
	/// Repeats each physics step while contact lasts and applies the same checks as
	/// OnCollisionEnter, so a lasting bullet contact keeps lowering damage without replaying the
	/// hit sound.
	/// </summary>
	public void OnCollisionStay(Collision collision) {
		if(!planeGone && collisionOn) {
		if(collision.relativeVelocity.magnitude <= Sensitivity) return; // ignore little bumps.
		if(collision.gameObject.tag=="Bullet") {
			damage -=1;  // Bullet dam lowering no longer necessary now that plane and bomb damage are independent 
			if(damage > 0)
				return; // didnt blow dude
		}
		// With a release at Time.time 10 and fuseDelay 0.2, bomb contacts before 10.2 are skipped.
		if(collision.gameObject.tag == "Bomb" & bombsAway & bombActivationTime > Time.time)
		{ // this collision immediately upon release
			return; 
		}
			StartCoroutine(Blowup(collision));
		}
	}
	
	public void OnCollisionEnter(Collision collision) {
		if(!planeGone && collisionOn) {
		if(collision.relativeVelocity.magnitude <= Sensitivity) return; // ignore little bumps.
		if(collision.gameObject.tag=="Bullet") {
			damage -=1;  // Bullet dam lowering no longer necessary now that plane and bomb damage are independent 
			bulletHitSoundObj.audio.Play();
			if(damage > 0)
				return; // didnt blow dude
		}
		if(collision.gameObject.tag == "Bomb" && bombsAway && bombActivationTime > Time.time)
		{ // this collision immediately upon release
			return; 
		}
			StartCoroutine(Blowup(collision));
		}
	}

	public IEnumerator Blowup(Collision collision)
	{
		// Both collision callbacks can start this in the same frame, so only the first run reports
		// and explodes.
		if(planeGone) yield break;
		planeGone = true;

		SendMessageUpwards("PlaneExploded",damage,SendMessageOptions.DontRequireReceiver);
		// A non-positive counter means bullets finished the plane; otherwise the colliding
		// object's tag picks which message is sent.
		if(damage <= 0) {
			SendMessageUpwards("PlaneDamaged",damage,SendMessageOptions.DontRequireReceiver);
		} else {
			if(collision.gameObject.tag == "Bomb") {
				SendMessageUpwards("BombBlewUpPlane",Time.time,SendMessageOptions.DontRequireReceiver);
			} else {
				SendMessageUpwards("PlaneHitSomething",collision.gameObject.tag,SendMessageOptions.DontRequireReceiver);
			}
		}
		if (!bombsAway && LevelController.planeHasBomb)
			SendMessageUpwards("BombBlewUpWithPlane",Time.time,SendMessageOptions.DontRequireReceiver);
		CancelInvoke("Timeout"); // cancel autodetonate

		ExplodingLanc.lastV = transform.rigidbody.velocity;
		Transform expl = (Transform)Instantiate(massiveExplosion, transform.position, Quaternion.identity);
		int lay = expl.gameObject.layer;
		// Children of the explosion are given its layer only after this one-frame wait.
		yield return null;  // one Update cycle for the actual sprite to be created...
		foreach (Transform child in expl) 
			child.gameObject.layer = lay;

		DestroyObject(gameObject);
	}

	public void BombGone () {
		 bombsAway = true;
		 bombActivationTime = Time.time + fuseDelay;
		 Invoke("Timeout",ultimateTimeout);
	 }

	public void StartFlying (float d) {
		 damage = d;
		 
	 }

	public void StopFlying () {
		 collisionOn = false;
	 }

	public void Timeout () {
		SendMessageUpwards("BombTimeout",0,SendMessageOptions.DontRequireReceiver);
	}
	public void Stop () {
		CancelInvoke("Timeout");
		
	}



	public void OnTriggerEnter (Collider collision)
	{
		if(gunnerAimObj) {
			dontShootTrigger=false;
			if(collision.gameObject.tag=="DontShoot")
				gunnerAimObj.SendMessage("MoveAimpointUp",2.5f); // moves up shoot point
		}
	}

	public void OnTriggerExit (Collider collision)
	{
		if(gunnerAimObj) {
			dontShootTrigger=true;
			if(collision.gameObject.tag=="DontShoot")
				gunnerAimObj.SendMessage("MoveAimpointUp",0); // moves up shoot point
			}
	}

}

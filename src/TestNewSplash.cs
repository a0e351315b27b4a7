/*
 * Gives the rigidbody a sideways impulse of 10 at start. On each collision, it spawns splashPrefab
 * at this object's position with no rotation and looks up its ParticleEmitter.
 */
using UnityEngine;

public class TestNewSplash : MonoBehaviour {
	
	public Transform splashPrefab;
	
	private float splashSize;

	public TestNewSplash () {
		splashSize = 200;
	}
	
	public virtual void Start () {
	
		transform.rigidbody.AddForce(new Vector3(10, 0, 0), ForceMode.Impulse);
	
	}
	
	
	public virtual void Update () {}
	
	public virtual void OnCollisionEnter (Collision collision) {
		
		// After any collision, splashSize holds that collision's relative speed, replacing the
		// constructor's 200.
		splashSize = collision.relativeVelocity.magnitude;
		makeSplash(splashSize);
		
	}
	
	public virtual void makeSplash (float theSplashSize) {

		Transform splashObject = (Transform)Instantiate(splashPrefab, gameObject.transform.position, Quaternion.identity);
		ParticleEmitter particles = splashObject.GetComponent("ParticleEmitter") as ParticleEmitter;
		
		if (particles) 
		{
		}
	}
	
	public virtual void Main () {
	}
}

/*
 * FireBurst moves this object to the given position and plays the particle system on particles,
 * which needs a ParticleSystem component.
 */
using UnityEngine;

public class TouchParticles : MonoBehaviour {
	
	public GameObject particles;
	
	public virtual void Start () {
	
	}
	
	
	public virtual void FireBurst (Vector3 pos) {
		
		transform.position = pos;
		
		ParticleSystem ps = particles.GetComponent(typeof(ParticleSystem)) as ParticleSystem;
		ps.Play();
	}
	
	
	public virtual void Main () {
	}
}

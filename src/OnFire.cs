/*
 * Drives fire and smoke particle effects from the static BlowupPlane.damage value. Start stops all
 * four systems and waits 2 s before Update begins turning that value into a 0 to 1 intensity that
 * sets size and emission of the local fire and smoke. PlaneGone ends that and plays the
 * world-space fire and smoke for 7 s, and ReduceParticles narrows the emission ranges.
 */
using UnityEngine;
using System.Collections;

public class OnFire : MonoBehaviour 
{
	public ParticleSystem fireParticles;
	public ParticleSystem smokeParticles;
	public ParticleSystem worldFireParticles;
	public ParticleSystem worldSmokeParticles;
	public bool onFire;
	
	public float damage;
	public float triggerLevel = 1;//level at which the plane is on fire
	
	private float minNumFireParticles = 2;
	private float maxNumFireParticles = 15;
	
	private float minNumSmokeParticles = 10;
	private float maxNumSmokeParticles = 20;
	
	private float fireStartLevel = 0.5f;//level at which damage/fire starts
	
	private float minFireSize = 0.2f;
	private float maxFireSize = 0.7f;
	
	private float minSmokeSize = 2;
	private float maxSmokeSize = 3;
	
	private bool planeIntact;
	
	float damageAllowed = 100;
	
	public void Start () 
	{
		// Each system not assigned in the inspector is looked up as a named child.
		if (!fireParticles)
			fireParticles = transform.FindChild("FireParticle System").GetComponent(typeof(ParticleSystem)) as ParticleSystem;
		if (!smokeParticles)
			smokeParticles = transform.FindChild("SmokeParticle System").GetComponent(typeof(ParticleSystem)) as ParticleSystem;
		if (!worldFireParticles)
			worldFireParticles = transform.FindChild("FireParticle Worldspace").GetComponent(typeof(ParticleSystem)) as ParticleSystem;
		if (!worldSmokeParticles)
			worldSmokeParticles = transform.FindChild("SmokeParticle Worldspace").GetComponent(typeof(ParticleSystem)) as ParticleSystem;
		
		fireParticles.Stop();
		smokeParticles.Stop();
		worldFireParticles.Stop();
		worldSmokeParticles.Stop();
		
		StartCoroutine(delayedStart(2));		
	}
	
	public IEnumerator delayedStart(float s)
	{
		yield return new WaitForSeconds(s);
		
		planeIntact = true;
	}
	

	public void Update () 
	{
		if (planeIntact)
		{
			// InverseLerp from 100 down to 0 inverts the value: with triggerLevel 1,
			// BlowupPlane.damage 25 gives (25 - 100) / (0 - 100) = 0.75, and 100 or more gives 0.
			damage = Mathf.InverseLerp(damageAllowed*triggerLevel, 0, BlowupPlane.damage);
			
			if (damage > 0)
			{
				// Below fireStartLevel the inner InverseLerp clamps to 0, keeping the minimum
				// size; at 0.75 it gives 0.5 and a size of 0.45.
				fireParticles.startSize = Mathf.Lerp(minFireSize, maxFireSize, Mathf.InverseLerp(fireStartLevel, 1, damage));
				
				// At 0.75 the rate is floor(Lerp(2, 15, 0.5)) = 8; at or below 0.5 the previous
				// rate is kept.
				if (damage > fireStartLevel)
					fireParticles.emissionRate =  Mathf.FloorToInt(Mathf.Lerp(minNumFireParticles, maxNumFireParticles, Mathf.InverseLerp(fireStartLevel, 1, damage)));
				
				// Smoke uses the intensity directly: 0.75 gives size 2.75 and rate floor(17.5) =
				// 17.
				smokeParticles.startSize = Mathf.Lerp(minSmokeSize, maxSmokeSize, damage);
				smokeParticles.emissionRate = Mathf.FloorToInt(Mathf.Lerp(minNumSmokeParticles, maxNumSmokeParticles, damage));
				
				if (!fireParticles.isPlaying)
					fireParticles.Play();
				
				if (!smokeParticles.isPlaying)
					smokeParticles.Play();
			}
			else
			{
				if (fireParticles.isPlaying)
					fireParticles.Stop();
				
				if (smokeParticles.isPlaying)
					smokeParticles.Stop();
			}
		}
	}
	
	public IEnumerator PlaneGone()
	{
		// Clearing planeIntact stops Update from restarting the local systems that are stopped and
		// cleared here.
		planeIntact = false;
		fireParticles.Stop();
		smokeParticles.Stop();
		fireParticles.Clear();
		smokeParticles.Clear();
		worldFireParticles.Play();
		worldSmokeParticles.Play();
		
		yield return new WaitForSeconds(7);
		worldFireParticles.Stop();
		worldSmokeParticles.Stop();
	}
	
	public void runningiPhone4()
	{
		ReduceParticles();
	}
	
	public void runningiPad3()
	{
		ReduceParticles();
	}
			
	/// <summary>
	/// Only emission ranges change, and Update applies them on its next frame.
	/// </summary>
	public void ReduceParticles()
	{
		minNumFireParticles = 2;
		maxNumFireParticles = 8;

		minNumSmokeParticles = 6;
		maxNumSmokeParticles = 12;
	}
}

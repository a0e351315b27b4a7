using UnityEngine;
using System.Collections;

/// <summary>
/// Anti-aircraft gunner that aims at the shared aim point and fires alternating rounds from a
/// pooled magazine.
/// </summary>
public class MachineGunner : MonoBehaviour
{
	public Transform target;
	public Transform leftGunPoint;
	public Transform rightGunPoint;
	public GameObject bullet;
	public GameObject AAsoundObj;
	public bool fire = true;
	/// <summary>
	/// These statics are shared by every gunner, so changing one value retunes all of them.
	/// </summary>
	[System.NonSerialized] public static float fireRate = 0.02f;
	[System.NonSerialized] public static float bulletSpeed = 1110;
	[System.NonSerialized] public static int maxShots = 10;
	[System.NonSerialized] public static int randExtraShots = 10;
	[System.NonSerialized] public static float reloadDelay = 1.5f;
	[System.NonSerialized] public static float minExtraTilt = 3;
	[System.NonSerialized] public static float maxExtraTilt;
	[System.NonSerialized] public static float distScale = 850;
	/// <summary>
	/// Computed at type initialisation; SetGuns sets it again with distScale.
	/// </summary>
	[System.NonSerialized] public static float distScaleSq = distScale * distScale;
	[System.NonSerialized] public static float bulletMass = 0.1f;

	public int maxMagazineSize = 40;

	private int reloadCount = 0;
	private float nextFire = 0;
	private bool gunfireOn;
	private float dist;
	private float mytilt;
	private GameObject blt;
	private int bltNum = 0;
	private float levelOfDiff;
	
	// Store rounds in an array
	public GameObject [] magazine;
	
	public void Awake()
	{
	}
	
	// Use this for initialization
	public IEnumerator  Start ()
	{
		// Creating magazine
		magazine = new GameObject[maxMagazineSize];

		// Without the aim point, fire stays false and LateUpdate never shoots. A bullet that fails
		// to load has the same effect.
		GameObject aimObj = GameObject.Find("GunnerAimPoint");
		if(aimObj)		target = aimObj.transform;
		else			fire = false;
		
		if(transform.Find("GunL"))		leftGunPoint = transform.Find("GunL").transform;
			
		if(transform.Find("GunR"))		rightGunPoint = transform.Find("GunR").transform;
			
		for(int i = 0; i < magazine.Length; i++)
		{
			magazine[i] = Instantiate(Resources.Load("Bullet")) as GameObject;
			if(magazine[i])		magazine[i].active = false;
			else				fire = false;
		}
		
		if(GameObject.Find("AAgun"))		AAsoundObj = GameObject.Find("AAgun");
		// Runs only if SetDifficulty gave a positive level before Start got here. It fires each
		// slot once, 0.1 s apart, which is 4 s for 40 rounds.
		if(levelOfDiff > 0)
		{
			for(int i = 0; i < magazine.Length; i++)
			{
				TestFire();
				yield return new WaitForSeconds(0.1f);
			}
		}
	}
	
	/// <summary>
	/// LateUpdate so the aim uses the target's position after this frame's movement.
	/// </summary>
	public void LateUpdate ()
	{
		if(fire && gunfireOn && target)
		{
			if (Time.time > nextFire)
			{
				// Scheduled before the range check, so an out-of-range target still uses up a fire
				// slot.
				nextFire = Time.time + fireRate;
				
				dist = (target.position - transform.position).sqrMagnitude;
				if(dist > distScaleSq)	return;
				// The range check keeps t within 0..1. At 425 units, 180625 / 722500 = 0.25 of the
				// way from min to max tilt.
				mytilt = Mathf.Lerp(minExtraTilt, maxExtraTilt, dist / distScaleSq);

				// The threshold is re-rolled every shot (10 to 19), so bursts vary in length, and
				// this frame's shot still fires. The reload pause is 1.5 to 3 s.
				if (reloadCount > maxShots + Random.Range(0, randExtraShots))
				{
					// Pause to reload after X shots
					nextFire = Time.time + reloadDelay + Random.Range(0, reloadDelay);
					reloadCount = 0;
				}
				else
				{
					// And then we'll set it up so that we fire between those reload events.
					reloadCount++;
				}
				
				if(AAsoundObj && !AAsoundObj.audio.isPlaying)
				{					
					// Starts somewhere past the first quarter of the clip, with a one-in-four
					// chance of starting from the beginning.
					AAsoundObj.audio.time = Mathf.Max(Random.Range(0, AAsoundObj.audio.clip.length), AAsoundObj.audio.clip.length/4.0f);
					if(Random.Range(0.0f, 4f) < 1)
					{
						AAsoundObj.audio.time = 0;
					}
					AAsoundObj.audio.Play();
				}
		
				// Turn chaingun accordingly
				transform.LookAt(target);
				
				// Tilt so they won't be alway shooting at the same point
				transform.Rotate(mytilt, 0, 0);

				// Check the current value of bltNum, select that round from the array magazine
				// See if that round is available for reuse, if not skip
				// If it is available, load it and fire it.
				blt = magazine[bltNum];
				// A round that is still active is skipped and bltNum stays put, so firing stalls
				// until that round is deactivated.
				if(!blt.active)
				{
					// If bltNum is an odd (or even) number, use the left gun,
					// Otherwise use the right
					if(bltNum % 2 == 0)
					{
						blt.transform.rotation = leftGunPoint.transform.rotation;
						blt.transform.position = leftGunPoint.transform.position;
					}
					else
					{
						blt.transform.rotation = rightGunPoint.transform.rotation;
						blt.transform.position = rightGunPoint.transform.position;
					}
					
					blt.rigidbody.mass = bulletMass;
					blt.rigidbody.velocity = blt.transform.up * bulletSpeed;
					
					blt.active = true;
					
					blt.SendMessage("Bang", 0);
					
					// And update bltNum, wrapping around if we need to.
					bltNum = (bltNum + 1) % magazine.Length;
				}
			}
			else
			{
				transform.LookAt(target);			
			}
		}
	}
	
	/// <summary>
	/// Same launch as LateUpdate but without aiming, range or reload checks.
	/// </summary>
	public void TestFire ()
	{
		blt = magazine[bltNum];
		if(!blt.active)
		{
			// If bltNum is an odd (or even) number, use the left gun,
			// Otherwise use the right
			if(bltNum % 2 == 0)
			{
				blt.transform.rotation = leftGunPoint.transform.rotation;
				blt.transform.position = leftGunPoint.transform.position;
			}
			else
			{
				blt.transform.rotation = rightGunPoint.transform.rotation;
				blt.transform.position = rightGunPoint.transform.position;
			}
			
			blt.rigidbody.mass = bulletMass;
			blt.rigidbody.velocity = blt.transform.up * bulletSpeed;
			
			blt.active = true;
			
			blt.SendMessage("Bang", 0);
			
			// And update bltNum, wrapping around if we need to.
			bltNum = (bltNum + 1) % magazine.Length;
		}
	}
	
    public void SetDifficulty(float difficulty) 
    {
    	levelOfDiff = difficulty;
    	if(difficulty > 0)		gunfireOn = true;
    }
}

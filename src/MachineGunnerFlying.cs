using UnityEngine;

/// <summary>
/// Variant that targets the player directly and only fires while the player is above minHeight.
/// </summary>
public class MachineGunnerFlying : MonoBehaviour
{
	public Transform target;
	public Transform leftGunPoint;
	public Transform rightGunPoint;
	public GameObject bullet;
	public GameObject AAsoundObj;
	public bool fire = true;
	[System.NonSerialized] public static float fireRate = 0.02f;
	[System.NonSerialized] public static float bulletSpeed = 1110;
	[System.NonSerialized] public static int maxShots = 10;
	[System.NonSerialized] public static int randExtraShots = 10;
	[System.NonSerialized] public static float reloadDelay = 1.5f; // Reload time
	[System.NonSerialized] public static float minExtraTilt = 3;
	[System.NonSerialized] public static float maxExtraTilt;
	[System.NonSerialized] public static float distScale = 850;
	[System.NonSerialized] public static float bulletMass = 0.1f;
	/// <summary>
	/// Static, so it reflects whichever flying gunner updated last.
	/// </summary>
	[System.NonSerialized] public static bool fireing;

	public int maxMagazineSize = 40;
	public float minHeight = 100;	// height where delay is the and shortest delay
	public float maxHeight = 300;	// heigth where the greatest delay is
	public float minDelay = 1.5f;
	public float maxDelay = 5.0f;

	private int reloadCount = 0;
	private float nextFire = 0;
	private bool gunfireOn;
	private float dist;
	private float mytilt;
	private GameObject blt;
	private int bltNum = 0;
	
	// Store rounds in an array
	public GameObject [] magazine;
	
	// Use this for initialization
	public void Start ()
	{
		// Creating magazine
		magazine = new GameObject[maxMagazineSize];

		if(GameObject.Find("NewPlayer"))target = GameObject.Find("NewPlayer").transform;
		else						fire = false;
		
		if(transform.Find("GunL"))		leftGunPoint = transform.Find("GunL").transform;
			
		if(transform.Find("GunR"))		rightGunPoint = transform.Find("GunR").transform;
			
		for(var i = 0; i < magazine.Length; i++)
		{
			magazine[i] = Instantiate(Resources.Load("Bullet")) as GameObject;
			if(magazine[i])		magazine[i].active = false;
			else				fire = false;
		}
		
		if(GameObject.Find("AAgun"))		AAsoundObj = GameObject.Find("AAgun");
	}
	
	public void LateUpdate ()
	{
	// Set again below in each frame the guns fire.
	fireing = false;
	if(target)
	{
		// Writes the static reloadDelay, so the last gunner to update sets it for all of them. At
		// y 200 with the defaults, InverseLerp gives 0.5 and the delay is 3.25 s; above maxHeight
		// it is clamped to 5 s.
		if(target.position.y > minHeight)
		{
		// fire is recomputed every frame from height, overriding the value set in Start.
		fire = true;
		reloadDelay = Mathf.Lerp(minDelay, maxDelay, Mathf.InverseLerp(minHeight, maxHeight, target.position.y));
		}
		else		fire = false;
	
		if(fire && gunfireOn && target)
		{
	
			if (Time.time > nextFire)
			{
				fireing = true;
				nextFire = Time.time + fireRate;
			
				// Turn chaingun accordingly
				transform.LookAt(target);
			
			
				dist = Vector3.Distance(target.position, transform.position);
				mytilt = Mathf.Lerp(minExtraTilt, maxExtraTilt, dist / distScale);

				// Same burst rule as the ground gunner: a threshold of 10 to 19 shots, then a
				// pause of reloadDelay to twice that.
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
					AAsoundObj.audio.Play();
				}
		
				
					transform.LookAt(target);
				// Tilt so they won't be alway shooting at the same point
				transform.Rotate(mytilt, 0, 0);

				// Check the current value of bltNum, select that round from the array magazine
				// See if that round is available for reuse, if not skip
				// If it is available, load it and fire it.
				blt = magazine[bltNum];
				// An occupied slot means no shot this frame and no advance of bltNum.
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
			fireing = false;
		}
	}
	}
	
    /// <summary>
    /// Only enables firing; zero or a negative value leaves the current state unchanged.
    /// </summary>
    public void SetDifficulty(float difficulty) 
    {
    	if(difficulty > 0)		gunfireOn = true;
    }
}

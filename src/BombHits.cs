/*
 * Drives a dropped bomb's flight and impacts. Once BombGone marks it released, FixedUpdate adds a
 * fading upward lift, and collisions are dispatched by the other object's tag into water skips,
 * dam hits or explosions. Each outcome is reported upward with the distance to targetObj. A
 * trigger tagged Sunk arms a delayed fuse that Update turns into the final explosion. Splash
 * effects come from a fixed ring of pooled SplashPrefab instances built in Awake, which FireSplash
 * repositions and re-emits in turn, while Splash plays the shared splash sound.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BombHits : MonoBehaviour
{
	public Transform explosionPrefab;

	public Transform targetObj;

	public float splashScale;

	public float sensitivity;

	public float damImpactDamping;

	/// <summary>
	/// Relative impact speed on water above which hitWater explodes the bomb instead of letting it
	/// skip.
	/// </summary>
	private float maxImpact;

	/// <summary>
	/// Y coordinate where Explode places the sinking explosion; the bomb's own x and z are kept.
	/// </summary>
	public float waterHeight;

	public float splashVolume;

	public float trailDelay;

	public float explosionDelay;

	public float blast;

	private float explosionTimer;

	private bool fuseTicking;

	private float trailTime;

	/// <summary>
	/// Relative speed of the latest collision. It is set on every OnCollisionEnter, even before
	/// release, and hitWater reads it.
	/// </summary>
	private float splashSize;

	private bool bombsAway;

	/// <summary>
	/// Starts at 9999.9 and is remeasured on each dispatched collision, so BombSunk reports the
	/// value from the last such collision.
	/// </summary>
	private float targetDist;

	/// <summary>
	/// Count of water hits. The first hit adds the upward boost, and any nonzero count makes
	/// FixedUpdate apply airFriction drag.
	/// </summary>
	private int hits;

	private GameObject plane;

	private bool canBlowupPlane;

	private bool bombTimeStarted;

	private float spinBoost;

	private float bombSpinDecay;

	private float magnusLiftScalar;

	private float bombTime;

	private float airFriction;

	private GameObject splashObj;

	public int maxMagazineSize;

	public GameObject[] magazine;

	public ParticleEmitter[] pSys;

	private bool loadedSplashes;

	/// <summary>
	/// Next magazine slot that FireSplash uses. It wraps to 0 after the last slot, so with the
	/// default 20 slots the 21st splash reuses slot 0.
	/// </summary>
	private int splNum;

	public BombHits()
	{
		this.splashScale = 0.05f;
		this.sensitivity = 42f;
		this.damImpactDamping = 0.2f;
		this.maxImpact = 105f;
		this.waterHeight = 10.5f;
		this.splashVolume = 0.7f;
		this.trailDelay = 0.2f;
		this.explosionDelay = 1f;
		this.blast = 1000f;
		this.splashSize = 200f;
		this.targetDist = 9999.9f;
		this.spinBoost = 2f;
		this.bombSpinDecay = 1f;
		this.magnusLiftScalar = 0.03f;
		this.airFriction = 0.18f;
		this.maxMagazineSize = 20;
		this.loadedSplashes = true;
	}

	public void Awake()
	{
		// Both arrays get maxMagazineSize slots, each holding an inactive SplashPrefab copy and
		// its ParticleEmitter. A failed load leaves that slot null and clears loadedSplashes,
		// which stops TestFire from starting.
		this.magazine = new GameObject[this.maxMagazineSize];
		this.pSys = new ParticleEmitter[this.maxMagazineSize];
		for (int i = 0; i < this.magazine.Length; i++)
		{
			this.magazine[i] = (UnityEngine.Object.Instantiate(Resources.Load("SplashPrefab")) as GameObject);
			if (this.magazine[i])
			{
				this.pSys[i] = (this.magazine[i].GetComponent("ParticleEmitter") as ParticleEmitter);
				this.magazine[i].active = false;
			}
			else
			{
				this.loadedSplashes = false;
			}
		}
		if (this.loadedSplashes)
		{
			base.StartCoroutine(this.TestFire());
		}
	}

	/// <summary>
	/// Fires one size-1 splash per slot, 0.1 s apart, so every pooled instance is cycled once and
	/// splNum ends back at 0.
	/// </summary>
	public IEnumerator TestFire()
	{
		for (int i = 0; i < this.magazine.Length; i++)
		{
			this.FireSplash(1f);
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Both lookups are optional; if no Splash object is found, Splash() skips the sound.
	/// </summary>
	public void Start()
	{
		if (GameObject.Find("NewPlayer"))
		{
			this.plane = GameObject.Find("NewPlayer");
		}
		if (GameObject.Find("Splash"))
		{
			this.splashObj = GameObject.Find("Splash");
		}
	}

	public void FixedUpdate()
	{
		if (this.bombsAway)
		{
			// bombTime is taken at the first physics step after release and is the zero point for
			// the lift decay.
			if (!this.bombTimeStarted)
			{
				this.bombTimeStarted = true;
				this.bombTime = Time.time;
			}
			// Drag is changed only after the first water hit.
			if (this.hits > 0)
			{
				base.transform.rigidbody.drag = this.airFriction;
			}
			// Lift is speed times a factor that Lerp moves from magnusLiftScalar to 0 as time
			// since release grows. Lerp clamps, so with bombSpinDecay 1 the lift is gone after one
			// second. Example: 50 units/s at 0.5 s gives 50 × 0.015 = 0.75 upward force.
			base.transform.rigidbody.AddForce(Vector3.up * base.transform.rigidbody.velocity.magnitude * Mathf.Lerp(this.magnusLiftScalar, 0f, (Time.time - this.bombTime) * this.bombSpinDecay));
		}
	}

	public void OnCollisionStay(Collision collision)
	{
		// Continuous water contact leaves silent trail splashes no more often than every
		// trailDelay seconds, each sized at half the relative speed.
		if (this.bombsAway && collision.gameObject.tag == "Water" && Time.time > this.trailTime)
		{
			this.trailTime = Time.time + this.trailDelay;
			this.makeSilentSplash(collision.relativeVelocity.magnitude / 2f);
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		base.audio.volume = 1f;
		base.audio.pitch = 1f;
		// Recorded before the release check, so even contacts before the drop overwrite
		// splashSize.
		this.splashSize = collision.relativeVelocity.magnitude;
		// Impacts count only after release and before the fuse is ticking, so once the bomb has
		// sunk, further collisions are ignored.
		if (this.bombsAway && !this.fuseTicking)
		{
			this.targetDist = Vector3.Distance(this.targetObj.position, base.transform.position);
			string tag = collision.gameObject.tag;
			if (tag == "Water")
			{
				base.StartCoroutine(this.hitWater(collision));
			}
			else if (tag == "OtherWater")
			{
				base.StartCoroutine(this.hitOtherWater(collision));
			}
			else if (tag == "Dam")
			{
				this.hitDam(collision);
			}
			else if (tag == "TorpedoNet")
			{
				base.SendMessageUpwards("BombHitNet", this.targetDist, SendMessageOptions.DontRequireReceiver);
				base.StartCoroutine(this.explodeBomb());
			}
			else if (tag == "Land")
			{
				base.SendMessageUpwards("BombHitLand", this.targetDist, SendMessageOptions.DontRequireReceiver);
				base.StartCoroutine(this.explodeBomb());
			}
			else if (tag == "Player")
			{
				if (this.canBlowupPlane)
				{
				}
			}
		}
	}

	public void OnTriggerEnter(Collider collider)
	{
		// Each entry restarts the countdown at explosionDelay seconds from now.
		if (collider.tag == "Sunk")
		{
			this.fuseTicking = true;
			this.explosionTimer = Time.time + this.explosionDelay;
		}
	}

	public void OnTriggerStay(Collider collider)
	{
		if (collider.tag == "Sunk")
		{
			this.fuseTicking = true;
		}
	}

	public void Update()
	{
		// Fires once: this script stops updating after reporting, exploding and splashing, since
		// OnTriggerStay keeps setting the flag while the bomb stays in the sunk zone.
		if (this.fuseTicking && Time.time > this.explosionTimer)
		{
			base.SendMessageUpwards("BombSunk", this.targetDist, SendMessageOptions.DontRequireReceiver);
			base.StartCoroutine(this.Explode());
			this.makeSplash(200f);
			this.enabled = false;
		}
	}

	public IEnumerator Explode()
	{
		base.SendMessageUpwards("ExpCamOn");
		yield return null;
		// The explosion is placed at the water surface above the bomb rather than at its sunk
		// depth.
		Transform exp = (Transform)UnityEngine.Object.Instantiate(this.explosionPrefab, new Vector3(base.transform.position.x, this.waterHeight, base.transform.position.z), Quaternion.identity);
		int lay = exp.gameObject.layer;
		yield return null;
		// Copies the explosion root's layer to its direct children only; deeper descendants keep
		// their own layers.
		foreach (Transform child in exp)
		{
			child.gameObject.layer = lay;
		}
		// Destroying the bomb also ends this coroutine, so this must be the last step.
		UnityEngine.Object.DestroyObject(base.gameObject);
	}

	/// <summary>
	/// Both receivers ignore the time argument and simply remove the bomb.
	/// </summary>
	public void BombBlewUpWithPlane(float timeOfImpact)
	{
		UnityEngine.Object.DestroyObject(base.gameObject);
	}

	public void BombBlewUpPlane(float timeOfImpact)
	{
		UnityEngine.Object.DestroyObject(base.gameObject);
	}

	/// <summary>
	/// Release enables lift and impact handling at once; canBlowupPlane follows 0.2 s later.
	/// </summary>
	public IEnumerator BombGone(float dropTime)
	{
		this.bombsAway = true;
		yield return new WaitForSeconds(0.2f);
		this.canBlowupPlane = true;
	}

	public void SetStartPos(Transform startPosObj)
	{
		base.transform.position = startPosObj.position;
		base.transform.rotation = Quaternion.Euler(startPosObj.eulerAngles);
	}

	public IEnumerator hitWater(Collision collision)
	{
		// An impact faster than maxImpact (105 by default) explodes the bomb and reports
		// BombHitWaterTooHard. For example, 110 units/s explodes and 90 skips.
		if (this.splashSize > this.maxImpact)
		{
			base.SendMessageUpwards("ExpCamOn");
			yield return null;
			Transform exp = (Transform)UnityEngine.Object.Instantiate(this.explosionPrefab, base.transform.position, Quaternion.identity);
			int lay = exp.gameObject.layer;
			yield return null;
			foreach (Transform child in exp)
			{
				child.gameObject.layer = lay;
			}
			base.SendMessageUpwards("BombHitWaterTooHard", this.targetDist, SendMessageOptions.DontRequireReceiver);
			UnityEngine.Object.DestroyObject(base.gameObject);
		}
		this.makeSplash(this.splashSize);
		this.hits++;
		// Only the first water hit adds the boost. VelocityChange makes it 2 units/s upward
		// whatever the bomb's mass.
		if (this.hits == 1)
		{
			base.transform.rigidbody.AddForce(Vector3.up * this.spinBoost, ForceMode.VelocityChange);
		}
	}

	/// <summary>
	/// Any contact with OtherWater explodes the bomb, whatever the speed, and reports the same
	/// message as a too-hard water hit.
	/// </summary>
	public IEnumerator hitOtherWater(Collision collision)
	{
		base.SendMessageUpwards("ExpCamOn");
		yield return null;
		Transform exp = (Transform)UnityEngine.Object.Instantiate(this.explosionPrefab, base.transform.position, Quaternion.identity);
		int lay = exp.gameObject.layer;
		yield return null;
		foreach (Transform child in exp)
		{
			child.gameObject.layer = lay;
		}
		base.SendMessageUpwards("BombHitWaterTooHard", this.targetDist, SendMessageOptions.DontRequireReceiver);
		UnityEngine.Object.DestroyObject(base.gameObject);
	}

	public void hitDam(Collision collision)
	{
		// Repeats the tag check already made by OnCollisionEnter, so calls for other objects do
		// nothing.
		if (collision.gameObject.tag == "Dam")
		{
			// Above sensitivity (42 by default) the bomb explodes. Below it, the bomb is reported
			// as a dam hit, slowed to damImpactDamping of its speed and stopped from spinning; for
			// example, 30 units/s becomes 6.
			if (collision.relativeVelocity.magnitude > this.sensitivity)
			{
				base.SendMessageUpwards("BombHitDamTooHard", this.targetDist, SendMessageOptions.DontRequireReceiver);
				base.StartCoroutine(this.explodeBomb());
			}
			else
			{
				base.SendMessageUpwards("BombHitDam", this.targetDist, SendMessageOptions.DontRequireReceiver);
				this.rigidbody.velocity = this.rigidbody.velocity * this.damImpactDamping;
				this.rigidbody.angularVelocity = new Vector3(0f, 0f, 0f);
			}
		}
	}

	public IEnumerator explodeBomb()
	{
		base.SendMessageUpwards("ExpCamOn");
		yield return null;
		Transform exp = (Transform)UnityEngine.Object.Instantiate(this.explosionPrefab, base.transform.position, Quaternion.identity);
		int lay = exp.gameObject.layer;
		yield return null;
		foreach (Transform child in exp)
		{
			child.gameObject.layer = lay;
		}
		UnityEngine.Object.DestroyObject(base.gameObject);
	}

	public void makeSplash(float theSplashSize)
	{
		this.FireSplash(theSplashSize);
		// Volume maps splash size 20..100 onto 0..1 with a floor of 0.3: size 60 gives 0.5, size
		// 10 gives 0.3 and size 200 gives 1.
		this.Splash(Mathf.Max(0.3f, Mathf.InverseLerp(20f, 100f, theSplashSize)));
	}

	public void FireSplash(float theSplashSize)
	{
		// An empty magazine skips everything, which also avoids the modulo by zero below.
		if (this.splNum < this.magazine.Length)
		{
			this.magazine[this.splNum].transform.position = base.gameObject.transform.position;
			this.magazine[this.splNum].transform.rotation = Quaternion.identity;
			this.magazine[this.splNum].active = true;
			ParticleEmitter particleEmitter = this.pSys[this.splNum];
			if (particleEmitter)
			{
				// Clears particles left over from this slot's previous use before emitting.
				particleEmitter.ClearParticles();
				// All emitter settings scale with size × splashScale. With the default 0.05 and
				// size 100 that factor is 5, giving random velocity (0.5, 15, 0.5), sizes 2.5 to
				// 15 and clamp(500, 5, 20) = 20 particles; size 1 gives 5 particles.
				particleEmitter.rndVelocity = new Vector3(theSplashSize * this.splashScale * 0.1f, theSplashSize * this.splashScale * 3f, theSplashSize * this.splashScale * 0.1f);
				particleEmitter.minSize = theSplashSize * this.splashScale * 0.5f;
				particleEmitter.maxSize = theSplashSize * this.splashScale * 3f;
				particleEmitter.Emit((int)Mathf.Clamp(theSplashSize * this.splashScale * 100f, 5f, 20f));
				// Splashes larger than 100 pass 2 instead of 1 to TurnOffSplashIn on the pooled
				// object.
				if (theSplashSize > 100f)
				{
					this.magazine[this.splNum].SendMessage("TurnOffSplashIn", 2);
				}
				else
				{
					this.magazine[this.splNum].SendMessage("TurnOffSplashIn", 1);
				}
			}
			// Advances even when the emitter is missing, so slots are used in strict rotation and
			// a still-active slot gets reused.
			this.splNum = (this.splNum + 1) % this.magazine.Length;
		}
	}

	public void makeSilentSplash(float theSplashSize)
	{
		this.FireSplash(theSplashSize);
	}

	public void Splash(float volLevel)
	{
		// A sound already playing is left alone rather than restarted, so overlapping splashes
		// give one sound at the first splash's volume.
		if (this.splashObj && !this.splashObj.audio.isPlaying)
		{
			this.splashObj.audio.volume = volLevel;
			this.splashObj.audio.Play();
		}
	}

	public void Main()
	{
		
	}
}

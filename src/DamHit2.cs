/*
 * Handles a bomb striking the dam: on collision it scores the hit, subtracts damage from
 * INIT.damDamage and starts a short timer. When the timer runs out, Update spawns the explosion
 * and splash and reports a breach or a weakened dam to parent objects. The static damBreach flag
 * carries the breach decision from the collision to the timed effects.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DamHit2 : MonoBehaviour
{

    public Transform explosionPrefab;
    public Transform splashPrefab;
    public float splashScale = 10.0f;
    public GameObject dam;
    public GameObject damBroken;
    public float explosionDelay = 1.0f;
    
    float explosionTimer;
    bool startExplosionTimer;
    /// <summary>
    /// Static, so shared by every instance; Start resets it whenever a DamHit2 starts.
    /// </summary>
    [System.NonSerialized]
    public static bool damBreach = false;
    float centreDistance = 99999.9f;
    Transform targetObj;
    RaycastHit hit;
    float hitForce = 1;
    float hitAccuracy;
    Vector3 hitPos;

    public virtual void Start()
    {
        damBreach = false;
        if (GameObject.Find("Target"))
            targetObj = GameObject.Find("Target").transform;
    }

    public virtual void Update()
    {
        // Effects run once, explosionDelay seconds after the last hit, and the flag is cleared at
        // the end.
        if (startExplosionTimer)
        {
            if (Time.time > explosionTimer)
            {
                if (damBreach)
                {
                    // dam reduced to a breached state
                    StartCoroutine("Explode");
                    if (dam)
                        dam.active = false;
                    if (damBroken)
                        damBroken.SetActiveRecursively(true);
                    makeSplash(splashScale);
                    if (damBroken)
                        damBroken.BroadcastMessage("BlowDam");
                    SendMessageUpwards("BombDistance", centreDistance, SendMessageOptions.DontRequireReceiver);
                    SendMessageUpwards("DamBreached", hitAccuracy, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    // dam weakened, but not broken
                    StartCoroutine("Explode");
                    makeSplash(splashScale);

                    SendMessageUpwards("BombDistance", centreDistance, SendMessageOptions.DontRequireReceiver);
                    SendMessageUpwards("DamWeakened", hitAccuracy, SendMessageOptions.DontRequireReceiver);
                }
                startExplosionTimer = false;
            }
        }
    }

    /// <summary>
    /// Spawns the explosion at the Target position, waits one frame, then copies its layer to each
    /// direct child only.
    /// </summary>
    public virtual IEnumerator Explode()
    {
        Transform expl = Object.Instantiate(explosionPrefab, targetObj.position, Quaternion.identity) as Transform;
        int lay = expl.gameObject.layer;
        // Give a chance for the explosion to instantiate
        yield return null;

        // Set all children to similar layer
        foreach (Transform child in expl)
        {
            child.gameObject.layer = lay;
        }
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Bomb")
        {
            hitPos = collision.transform.position;
            centreDistance = Vector3.Distance(targetObj.position, hitPos);
            // Destruction is deferred to the end of the frame, so collision.transform is still
            // usable below.
            Object.DestroyObject(collision.gameObject);
            SendMessageUpwards("ExpCamOn");
            Vector3 direction = transform.TransformDirection(Vector3.right);
            // The ray runs along this object's local right axis from the bomb. Outside level 5,
            // with ray distance 5 and centreDistance 10, accuracy is ((1 - 0.5) + (1 - 0.25)) / 2
            // = 0.625. With levelOfDiffFloat 1, the damage is 2^4 * 0.625 + 25 = 35. If the ray
            // hits nothing, no damage is taken.
            if (Physics.Raycast(collision.transform.position, direction, out hit))
            {
                if (INIT.currentGameLevel == 5)
                    hitAccuracy = Mathf.Clamp01((((1 - hit.distance / 20) + (1 - centreDistance / 40)) / 2.0f));
                else
                    hitAccuracy = Mathf.Clamp01((((1 - hit.distance / 10) + (1 - centreDistance / 40)) / 2.0f));
                hitForce = Mathf.Clamp((Mathf.Pow(((2 - INIT.levelOfDiffFloat) + 1), 4) * hitAccuracy) + 25, 25, 100);
                INIT.damDamage -= hitForce;
            }

            if (INIT.damDamage < 0)
            {
                damBreach = true;
            }

            // A second bomb before the delay ends pushes the timer back, so the effects fire once
            // for both.
            startExplosionTimer = true;
            explosionTimer = Time.time + explosionDelay;
        }
    }

    /// <summary>
    /// At the default size of 10, this gives random velocity (1, 100, 1), sizes 5 to 20, emission
    /// 100 and energy 4 to 7, at the last bomb hit position.
    /// </summary>
    public virtual void makeSplash(float splashSize)
    {
        Transform newSplash = Object.Instantiate(splashPrefab, hitPos, Quaternion.identity) as Transform;
        ParticleEmitter pEmitter = newSplash.GetComponent("ParticleEmitter") as ParticleEmitter;

        if(pEmitter)
        {
            pEmitter.rndVelocity = new Vector3(splashSize * 0.1f, splashSize * 10, splashSize * 0.1f);
            pEmitter.minSize = splashSize * 0.5f;
            pEmitter.maxSize = splashSize * 2;
            pEmitter.minEmission = splashSize * 10;
            pEmitter.maxEmission = splashSize * 10;
            pEmitter.minEnergy = splashSize * 0.4f;
            pEmitter.maxEnergy = splashSize * 0.7f;
        }
        
        SendMessageUpwards("Splash", splashSize, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Main()
    {
    }
}

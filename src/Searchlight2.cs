/*
 * Drives a searchlight that stays idle until FogDistanceIs switches it on, then fades its beams
 * with camera distance and aims it. Within activeDistance it shows its renderer; closer than
 * trackDistance it follows the SearchlightAimpoint object when that point is high enough and faces
 * away from the light's direction, and otherwise it sweeps a slowly changing pattern above itself.
 * Both the aim point and the rotation are smoothed, so switching between modes eases rather than
 * snaps. Start calls HalfBeam, so SetBeams normally updates only the main beam.
 */
using System;
using UnityEngine;

[Serializable]
public class Searchlight2 : MonoBehaviour
{
    public Transform target;

    private float spotlightFocusHeight = 100;

    private float aimpointDelta = 0.03f;

    private float slerpDelta = 0.03f;

    private Vector3 aimpointRaw;

    private bool rendererOn;

    private Quaternion newAng;

    private Quaternion lastAng;

    private float distToTarget;

    private float activeDistance = 3000.0f;

    private float trackDistance = 1600.0f;

    private Vector3 lastAimpoint;

    private float randomOffset;

    private Transform beamMain;

    private Transform beamSpill;

    private bool searchlightON;

    private float maxDot = 0.5f;

    private bool fullbeam = true;

    public virtual void Awake()
    {
        // Awake finds the aim target and both beam children by name before Start runs, because
        // Start needs beamSpill for SetBeams and HalfBeam.
        target = GameObject.Find("SearchlightAimpoint").transform;
        beamMain = transform.FindChild("BeamMain");
        beamSpill = transform.FindChild("BeamSpill");
    }

    public virtual void Start()
    {
        // Both aim points start 7000 units straight above the light, so the first smoothed aim
        // points upward.
        aimpointRaw = new Vector3(0, 7000, 0) + transform.position;
        lastAimpoint = new Vector3(0, 7000, 0) + transform.position;
        // A per-light offset that desynchronises the sweep phases and the drift of the sweep
        // parameters.
        randomOffset = UnityEngine.Random.Range(0f, 9999.9f);
        SetBeams(0);
        searchlightON = false;
        this.HalfBeam();
    }

    public virtual void FogDistanceIs(float d)
    {
        this.activeDistance = d;
        // FogDistanceIs is the only code shown that sets searchlightON to true.
        searchlightON = true;
    }

    public virtual void FixedUpdate()
    {
        if (this.searchlightON)
        {
            this.distToTarget = (Camera.mainCamera.transform.position - transform.position).magnitude;
            // InverseLerp gives 0 at activeDistance and beyond, rising to 1 at trackDistance or
            // closer; with the defaults, 2300 units lies halfway between 3000 and 1600, giving
            // brightness 0.5.
            SetBeams(Mathf.InverseLerp(activeDistance, trackDistance, distToTarget));
            if (!(this.distToTarget >= this.activeDistance))
            {
                // rendererOn caches the state, so the renderer is toggled only when it changes.
                if (!this.rendererOn)
                {
                    this.rendererOn = true;
                    gameObject.renderer.enabled = true;
                }
                // Tracking requires the target within trackDistance and above
                // spotlightFocusHeight, and a dot product of its forward with the light's forward
                // below maxDot 0.5, meaning more than 60 degrees apart.
                if (target && (this.distToTarget < this.trackDistance && (target.position.y > this.spotlightFocusHeight && Vector3.Dot(target.forward, transform.forward) < this.maxDot)))
                {
                    this.aimpointRaw = TrackAircraft();
                }
                else
                {
                    this.aimpointRaw = WanderingSpotlight();
                }
                // At 0.03 each physics step covers 3% of the remaining gap to the aim point, and
                // the Slerp below does the same for the rotation.
                this.lastAimpoint = Vector3.Lerp(this.lastAimpoint, this.aimpointRaw, this.aimpointDelta);
                this.newAng = Quaternion.LookRotation(this.lastAimpoint - transform.position);
                this.lastAng = Quaternion.Slerp(this.lastAng, this.newAng, this.slerpDelta);
                transform.rotation = this.lastAng;
            } 
            else if (this.rendererOn)
            {
                this.rendererOn = false;
                gameObject.renderer.enabled = false;
            }
        }
    }

    public virtual float osc(float f1, float f2, float a1, float a2)
    {
        // Builds a local rotation from two sine angles via getAngle and always returns 0.
        this.newAng = Quaternion.EulerAngles(this.getAngle(f1, a1), this.getAngle(f2, a2), 0);
        transform.localRotation = this.newAng;
        return 0.0f;
    }

    public virtual float getAngle(float freq, float ampl)
    {
        return Mathf.Sin(Time.time * freq) * ampl;
    }

    public virtual Vector3 WanderingSpotlight()
    {
        var minFreq = 0.01f;
        float height = 100;
        var minF1 = 0.6f;
        var maxF1 = 1.2f;
        var minF2 = 0.2f;
        var maxF2 = 0.5f;
        float minA1 = 30;
        float maxA1 = 60;
        float minA2 = 30;
        float maxA2 = 60;
        // Each PingPong runs 0 to 1 and back at a different slow rate; at minFreq 0.01, l1 takes
        // 100 seconds per leg, so the sweep's speeds and widths drift over minutes.
        float l1 = Mathf.PingPong(this.randomOffset + Time.time * minFreq, 1);
        float l2 = Mathf.PingPong(this.randomOffset + Time.time * 0.7f * minFreq, 1);
        float l3 = Mathf.PingPong(this.randomOffset + Time.time * 0.33f * minFreq, 1);
        float l4 = Mathf.PingPong(this.randomOffset + Time.time * 0.2f * minFreq, 1);
        return this.AimPoint(height, Mathf.Lerp(minF1, maxF1, l1), Mathf.Lerp(minF2, maxF2, l2), Mathf.Lerp(minA1, maxA1, l3), Mathf.Lerp(minA2, maxA2, l4));
    }

    public virtual Vector3 AimPoint(float height, float f1, float f2, float a1, float a2)
    {
        // The aim point stays at a fixed height above the light while x and z swing up to a1 and
        // a2 units at rates f1 and f2.
        return new Vector3(Mathf.Sin(this.randomOffset + Time.time * f1) * a1, height, Mathf.Cos(this.randomOffset + Time.time * f2) * a2) + transform.position;
    }

    public virtual Vector3 TrackAircraft()
    {
        return target.position;
    }

    public virtual void SetBeams(float brightness)
    {
        beamMain.renderer.material.SetFloat("_DistScale", brightness);
        if (this.fullbeam)
        {
            // The spill beam's brightness is updated only while fullbeam is true.
            beamSpill.renderer.material.SetFloat("_DistScale", brightness);
        }
    }

    public virtual void runningiPad3()
    {
        // runningiPad3, runningiPhone4 and HalfBeam all switch off the spill beam in the same way.
        fullbeam = false;
        beamSpill.gameObject.SetActive(false);
    }

    public virtual void runningiPhone4()
    {
        fullbeam = false;
        beamSpill.gameObject.SetActive(false);
    }

    public virtual void HalfBeam()
    {
        fullbeam = false;
        beamSpill.gameObject.SetActive(false);
    }
}

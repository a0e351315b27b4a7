/*
 * Sways a camera-facing beam in FixedUpdate, like a searchlight sweep with configurable amplitude
 * and frequency ranges. The amplitude and frequency ease toward random targets, and the resulting
 * roll angle is smoothed a second time before it is applied, so both target changes and the sine
 * motion ease in. The beam is shown only within closeDistance of the camera.
 */
using UnityEngine;

[System.Serializable]
public class Searchlight1 : MonoBehaviour
{
    public float minOscAmpl = 10;

    public float maxOscAmpl = 40;

    public float minOscF = 0.1f;

    public float maxOscF = 0.5f;

    public float lerpSpeed = 0.1f;

    public float angleLerpSpeed = 0.1f;

    public float triggerValue = 0.01f;

    /// <summary>
    /// Compared as a squared value, so the beam is visible within 40000 units of the camera.
    /// </summary>
    float closeDistance = 40000;

    float oscA = 40;

    float oscF = 1;

    float curOscA = 40;

    float curOscF = 1;

    float sqrLen;

    float offset;

    float ang;

    float angLerp;

    float rndOffset;

    public virtual void Start()
    {
        offset = Random.Range(0f, 100f);
        // A per-instance value between 0 and 1 that shifts this light's random trigger draws.
        rndOffset = Random.value;
        newRotation();
    }

    public virtual void FixedUpdate()
    {
        this.sqrLen = (Camera.mainCamera.transform.position - transform.position).sqrMagnitude;
        if (!(this.sqrLen >= this.closeDistance * this.closeDistance))
        {
            gameObject.renderer.enabled = true;
            this.curOscA = Mathf.Lerp(this.curOscA, this.oscA, this.lerpSpeed);
            this.curOscF = Mathf.Lerp(this.curOscF, this.oscF, this.lerpSpeed);
            this.ang = Mathf.Sin(Time.time * this.curOscF + this.offset) * this.curOscA;
            // Second smoothing stage: the applied roll moves toward the raw sine angle by
            // angleLerpSpeed each physics step.
            this.angLerp = Mathf.Lerp(this.angLerp, this.ang, this.angleLerpSpeed);
            transform.LookAt(Camera.mainCamera.transform);
            var angles = transform.eulerAngles;
            angles.x = 0;
            transform.eulerAngles = angles;
            transform.Rotate(0, 0, this.angLerp);
            // Adding rndOffset and wrapping with % 1 keeps the draw uniform in 0..1, so the chance
            // stays about triggerValue per step.
            if ((Random.value + rndOffset) % 1 < this.triggerValue)
            {
                this.newRotation();
            }
        } 
        else
        {
            gameObject.renderer.enabled = false;
        }
    }

    public virtual void newRotation()
    {
        oscA = Random.Range(minOscAmpl, maxOscAmpl);
        oscF = Random.Range(minOscF, maxOscF);
    }
}

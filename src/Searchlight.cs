/*
 * Sways a camera-facing beam from side to side, showing it only within closeDistance of the
 * camera. Each frame the sweep amplitude and frequency ease toward random targets, which
 * newRotation redraws at random moments.
 */
using UnityEngine;

[System.Serializable]
public class Searchlight : MonoBehaviour
{
    public float maxOsc = 40;

    public float minOscF = 0.25f;

    public float maxOscF = 2;

    public float lerpSpeed = 0.01f;

    public float triggerValue = 0.01f;

    float closeDistance = 3500;

    float oscA = 40;

    float oscF = 1;

    float curOscA = 40;

    float curOscF = 1;

    float sqrLen;

    float offset;

    public virtual void Start()
    {
        // The phase offset is drawn once, so a new sweep does not make the beam jump.
        offset = Random.Range(0f, 100f);
        newRotation();
    }

    public virtual void Update()
    {
        this.sqrLen = (Camera.mainCamera.transform.position - transform.position).sqrMagnitude;
        // Squared distances are compared to avoid a square root; 3500 squared is 12,250,000.
        if (!(this.sqrLen >= this.closeDistance * this.closeDistance))
        {
            gameObject.renderer.enabled = true;
            // At lerpSpeed 0.01 each frame covers 1% of the remaining gap, so a new sweep blends
            // in over many frames.
            this.curOscA = Mathf.Lerp(this.curOscA, this.oscA, this.lerpSpeed);
            this.curOscF = Mathf.Lerp(this.curOscF, this.oscF, this.lerpSpeed);
            transform.LookAt(Camera.mainCamera.transform);
            var angles = transform.eulerAngles;
            // Zeroing pitch leaves the beam turned toward the camera only about its vertical axis
            // before the sine roll is added.
            angles.x = 0;
            transform.eulerAngles = angles;
            transform.Rotate(0, 0, Mathf.Sin(Time.time * this.curOscF + this.offset) * this.curOscA);
            // With triggerValue 0.01, a new sweep is drawn on about one frame in a hundred.
            if (Random.value < this.triggerValue)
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
        // Amplitude falls between 10 and maxOsc degrees.
        oscA = Random.Range(10, maxOsc);
        oscF = Random.Range(minOscF, maxOscF);
    }


}

/*
 * Drags a knob between two child end stops while the slider is activated. Input comes from a
 * one-finger touch move on iOS and Android, or from a held left mouse button elsewhere. A raycast
 * must hit the slider itself. The hit point's distance from the left stop becomes a value from 0
 * to 1, and that value places the knob along local x.
 */
using UnityEngine;

[System.Serializable]
public class SelectSlider : MonoBehaviour {
    public float scaleFactor;
    public Transform endstopL;
    public Transform endstopR;
    public Transform knob;
    /// <summary>
    /// Fraction of the track that is stretched past each end, so touches near an end snap to 0 or
    /// 1.
    /// </summary>
    public float endPad;
    /// <summary>
    /// Largest change in value a single drag step may make; bigger jumps are ignored, so the drag
    /// has to start near the knob.
    /// </summary>
    public float tolMargin;
    Ray ray;
    RaycastHit hit;
    float sliderValue;
    float rawValue;
    float dist;
    bool activated;
    public SelectSlider () {
        scaleFactor = 5;
        endPad = 0.1f;
        tolMargin = 0.2f;
        sliderValue = 0.5f;
        dist = 1;
    }

    public virtual void Start () {
        knob = transform.FindChild("Knob");
        endstopL = transform.FindChild("LeftStop");
        endstopR = transform.FindChild("RightStop");
        if(endstopL && endstopR && knob) {
            // The lower bound avoids division by zero when both stops share a position.
            dist = Mathf.Max(0.000001f, Vector3.Magnitude(endstopR.position - endstopL.position));
            SetSlider(sliderValue);
        }
    }
    public virtual void Update () {
        if(activated) {
            if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
				if(Input.touchCount == 1)if(Input.GetTouch(0).phase == TouchPhase.Moved) {
						ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
						if(Physics.Raycast(ray, out hit) && hit.transform == transform) {
							// Example with endPad 0.1: a hit at 50% of the track gives 0.5*1.2-0.1
							// = 0.5; a hit at 5% gives -0.04, which is clamped to 0.
							rawValue = Mathf.Clamp(Mathf.Max(0.000001f, Vector3.Magnitude(endstopL.position - hit.point)) / dist *(1 + 2 * endPad) - endPad, 0 , 1);
							if(Mathf.Abs(rawValue - sliderValue) < tolMargin) {
								// Value 0 puts the knob at +dist/2 and value 1 at -dist/2, so the
								// value rises toward negative local x.
								float xValue = Mathf.Lerp(dist / 2, -dist / 2, rawValue);
								Vector3 pos = knob.localPosition;
								knob.localPosition = new Vector3(xValue, pos.y, pos.z);
								sliderValue = rawValue;
							}
						}
					}
			} else if (Input.GetMouseButton(0)) {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if(Physics.Raycast(ray, out hit) && hit.transform == transform) {
					rawValue = Mathf.Clamp(Mathf.Max(0.000001f, Vector3.Magnitude(endstopL.position - hit.point)) / dist *(1 + 2 * endPad) - endPad, 0 , 1);
					if(Mathf.Abs(rawValue - sliderValue) < tolMargin) {
						float xValue = Mathf.Lerp(dist / 2, -dist / 2, rawValue);
						Vector3 pos = knob.localPosition;
						knob.localPosition = new Vector3(xValue, pos.y, pos.z);
						sliderValue = rawValue;
					}
                }
			}
        }
    }
    /// <summary>
    /// Unlike SetSlider, this also stores the value, so the tolerance check in later drags measures
    /// from the new position.
    /// </summary>
    public virtual void InitSlider (float sValue) {
        float xValue = Mathf.Lerp(dist / 2, -dist / 2, sValue);
        Vector3 pos = knob.localPosition;
        knob.localPosition = new Vector3(xValue, pos.y, pos.z);
        sliderValue = sValue;
    }
    /// <summary>
    /// Moves the knob only; sliderValue keeps its old value.
    /// </summary>
    public virtual void SetSlider (float sValue) {
        float xValue = Mathf.Lerp(dist / 2, -dist / 2, sValue);
        Vector3 pos = knob.localPosition;
        knob.localPosition = new Vector3(xValue, pos.y, pos.z);
    }
    public virtual void Activate () {
        activated = true;
    }
    public virtual void Deactivate () {
        activated = false;
    }
}

/*
 * Turns a dragged knob into a radio volume from 0 to 1. Start sets the knob angle from the shared
 * INIT.radioVolume and finds the object named "INIT". Each frame while activated, a one-finger
 * touch drag on mobile or a held left mouse button elsewhere ray-casts onto this object. It aims
 * the knob at the hit, clamps its local Y angle to minR..maxR and maps that to 0–1. The result is
 * stored in INIT.radioVolume and broadcast as "RadioVol". Activate and Deactivate gate this input,
 * and SetKnob turns the knob without storing a value.
 */
using System;
using UnityEngine;

[Serializable]
public class VolumeControl : MonoBehaviour
{
	public float minR;

	public float maxR;

	public Transform knob;

	public Transform touchPoint;

	public float tolMargin;

	private Ray ray;

	private RaycastHit hit;

	private bool activated;

	private float knobValue;

	private float rot;

	private GameObject INITobj;

	public VolumeControl()
	{
		minR = 30f;
		maxR = 330f;
		tolMargin = 0.2f;
		activated = true;
	}

	public virtual void Start()
	{
		InitKnob(INIT.radioVolume);
		INITobj = GameObject.Find("INIT");
	}

	public virtual void OnLevelWasLoaded(int level)
	{
		// Rerunning Start when "Mission Control" loads resets the knob from the current shared
		// volume and looks up INITobj again in the new scene.
		if (Application.loadedLevelName == "Mission Control")
		{
			Start();
		}
	}

	public virtual void Update()
	{
		if (activated)
		{
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				// Only a single moving touch turns the knob; taps and multi-finger touches are
				// ignored.
				if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
					// Only rays that hit this object's own collider count, so drags elsewhere on
					// screen leave the knob alone.
					if (Physics.Raycast(ray, out hit) && hit.transform == transform)
					{
						touchPoint.position = hit.point;
						// Zeroing the touch point's local height keeps the aim point in its
						// parent's plane before the knob is turned toward it.
						Vector3 localPosition = touchPoint.localPosition;
						localPosition.y = 0f;
						touchPoint.localPosition = localPosition;
						knob.LookAt(touchPoint, knob.up);
						// Read-back Euler angles lie in 0–360, so with the defaults the band
						// around 0 is a dead zone: below 30 snaps to 30, above 330 snaps to 330.
						if (!(knob.localEulerAngles.y >= minR))
						{
							Vector3 localEulerAngles = knob.localEulerAngles;
							localEulerAngles.y = minR;
							knob.localEulerAngles = localEulerAngles;
						}
						if (!(knob.localEulerAngles.y <= maxR))
						{
							Vector3 localEulerAngles = knob.localEulerAngles;
							localEulerAngles.y = maxR;
							knob.localEulerAngles = localEulerAngles;
						}
						rot = knob.localEulerAngles.y;
						// With the defaults, an angle of 180 gives (180 - 30) / 300 = 0.5.
						knobValue = Mathf.InverseLerp(minR, maxR, rot);
						INIT.radioVolume = knobValue;
						if (INITobj)
						{
							INITobj.BroadcastMessage("RadioVol", knobValue);
						}
					}
				}
			}
			else if (Input.GetMouseButton(0))
			{
				// Mouse input follows the same steps as the touch branch, for as long as the
				// button is held.
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit) && hit.transform == transform)
				{
					touchPoint.position = hit.point;
					Vector3 localPosition = touchPoint.localPosition;
					localPosition.y = 0f;
					touchPoint.localPosition = localPosition;
					knob.LookAt(touchPoint, knob.up);
					if (!(knob.localEulerAngles.y >= minR))
					{
						Vector3 localEulerAngles = knob.localEulerAngles;
						localEulerAngles.y = minR;
						knob.localEulerAngles = localEulerAngles;
					}
					if (!(knob.localEulerAngles.y <= maxR))
					{
						Vector3 localEulerAngles = knob.localEulerAngles;
						localEulerAngles.y = maxR;
						knob.localEulerAngles = localEulerAngles;
					}
					rot = knob.localEulerAngles.y;
					knobValue = Mathf.InverseLerp(minR, maxR, rot);
					INIT.radioVolume = knobValue;
					if (INITobj)
					{
						INITobj.BroadcastMessage("RadioVol", knobValue);
					}
				}
			}
		}
	}

	/// <summary>
	/// Inverse of the drag mapping: Lerp clamps kValue to 0–1, so 0.5 gives 180 degrees with the
	/// defaults. It also records knobValue.
	/// </summary>
	public virtual void InitKnob(float kValue)
	{
		Vector3 localEulerAngles = knob.localEulerAngles;
		localEulerAngles.y = Mathf.Lerp(minR, maxR, kValue);
		knob.localEulerAngles = localEulerAngles;
		knobValue = kValue;
	}

	/// <summary>
	/// Only rotates the knob; knobValue and INIT.radioVolume keep their values.
	/// </summary>
	public virtual void SetKnob(float kValue)
	{
		Vector3 localEulerAngles = knob.localEulerAngles;
		localEulerAngles.y = Mathf.Lerp(minR, maxR, kValue);
		knob.localEulerAngles = localEulerAngles;
	}

	public virtual void Activate()
	{
		activated = true;
	}

	public virtual void Deactivate()
	{
		activated = false;
	}

	public virtual void Main()
	{
	}
}

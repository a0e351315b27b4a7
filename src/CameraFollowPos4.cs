/*
 * Drives a camera that follows a plane, a released bomb or a fixed overview point. curView chooses
 * the target, and FixedUpdate applies it each physics step either by snapping (SetView) or by
 * easing (LerpView). Public event methods such as BombGone, PlaneExploded and WatchDam only switch
 * curView and curStyle, and most also call StartTimer, which holds the camera still until the
 * delay passes. aimpoint and eyepoint carry over between steps, so each eased view starts from
 * wherever the previous view left the camera. WatchPlaneNow seeds a curved move through StartAnim,
 * which LerpView plays before handing over to the plain plane view.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class CameraFollowPos4 : MonoBehaviour
{
	public Transform plane;
	public Transform bomb;
	public Transform overview;
	public Transform overviewAnimObj;
	public Transform bombCamAngleObj;
	public Transform aimMidObj;
	public Transform eyeMidObj;

	public float jumpBackDistance = 70.0F;
	public float planeDistance = 5.0f;
	public float bombDistance = 10.0f;
	public float defaultDistance = 40.0f;
	public float jumpBackSpeed = 4.0f;
	public float heightOffsetMin;
	public float heightOffsetMax = 1.0f;
	public float planeMin = 60.0f;
	public float planeMax = 120.0f;
	public float minCamLevel = 11.0f;

	public float CamPosSlewRate = 20.0f;
	public float aimpointSlewRate = 4.0f;
	public float aimpointSlewRateDam = 0.001f;
	public float slowTime = 0.001f;
	public float zoomSpeed = 0.3f;

	/// <summary>
	/// These are static, so one value is shared by every instance of this class. blowupDelay is the
	/// hold the event methods pass to StartTimer, and overViewDelay is the wait before the orbit
	/// clip starts.
	/// </summary>
	[NonSerialized] public static float blowupDelay = 2.0f;
	[NonSerialized] public static float overViewDelay = 1.0f;
	[NonSerialized] public static float trackSpeedPlane = 3.5f;
	[NonSerialized] public static float trackSpeedBomb = 4.0f;
	[NonSerialized] public static float trackSpeedDam = 1.0f;

	/// <summary>
	/// Current look-at and camera positions. They persist across steps, so the Lerp calls in
	/// LerpView ease from the previous step's values.
	/// </summary>
	private Vector3 aimpoint;
	private Vector3 eyepoint;

	/// <summary>
	/// Blended positions actually applied during the ThePlaneFirstPos curve. StartAnim seeds them
	/// with the current aimpoint and eyepoint.
	/// </summary>
	private Vector3 targetAimpoint;
	private Vector3 targetEyepoint;
	
	/// <summary>
	/// While true, FixedUpdate skips all view updates until Time.time passes timeDelay, so the
	/// camera holds its last pose.
	/// </summary>
	private bool waiting;
	private float timeDelay;

	private float view = 0;

	private int curView = (int)CameraLookAt.TheDam;
	private int curStyle = (int)CameraStyle.LerpView;
	private bool bombsAway = false;
	private bool bombAlive = true;

	private float curDistance = 10f;
	private RaycastHit hit;

	/// <summary>
	/// Set by PlayAnimAfterDelay and never cleared here, so the orbit clip starts at most once per
	/// instance even though TheDamAnim asks for it every step.
	/// </summary>
	private bool orbiting = false;
	
	private float rateOfZoom;

	private bool paused = false;
	private bool moving = false;
	
	private Vector3 startPoint = new Vector3 (0,0,0);
	private Vector3 midPoint =new Vector3 (0,0,0);
	private Vector3 endPoint =new Vector3 (0,0,0);
	
	private Vector3 startPointEye = new Vector3 (0,0,0);
	private Vector3 midPointEye =new Vector3 (0,0,0);
	private Vector3 endPointEye =new Vector3 (0,0,0);

	/// <summary>
	/// Progress through the StartAnim curve, advanced by zoomSpeed per second; with 0.3 the move
	/// takes about 3.3 seconds.
	/// </summary>
	private float animPtr = 0;

	public CameraFollowPos4 ()
	{
		// Uses zoomSpeed's value at construction time; the default of 0.3 gives about 3.33.
		rateOfZoom = 1/zoomSpeed;
	}
	
	public void Start ()
	{
		// Starts on the eased overview with the aim at (0, 20, 0), so the first steps pan from
		// there toward the overview point.
		curView = (int)CameraLookAt.TheDam;
		curStyle = (int)CameraStyle.LerpView;
		aimpoint = new Vector3 (0, 20f, 0);
	}
	
	public void FixedUpdate ()
	{
		if (waiting) {
			if (Time.time > timeDelay)
					waiting = false;
		} else {
			if (curStyle == (int)CameraStyle.LerpView) {
				LerpView ((CameraLookAt)curView);
			} else {
				SetView ((CameraLookAt)curView);
			}
		}
	}

	public void StartTimer (float delay)
	{
		// Based on Time.time, so a delay of 2 holds the camera for 2 seconds of game time.
		timeDelay = Time.time + delay;
		waiting = true;
	}

	public void SetView (CameraLookAt view)
	{
		switch (view) {
		case CameraLookAt.ThePlane:
			// Without a plane (or a bomb, below) the method returns before moving the camera, so
			// the camera keeps its previous pose.
			if (!plane)
				return;
			aimpoint = plane.position;
			eyepoint = aimpoint + plane.transform.forward * -planeDistance;
			// The height offset grows as the plane descends. With planeMax 120 and planeMin 60, a
			// plane at y 90 gives a fraction of 0.5 and an offset halfway between heightOffsetMin
			// and heightOffsetMax. At or above 120 the offset is the minimum, and at or below 60
			// it is the maximum.
			eyepoint.y += Mathf.Lerp (heightOffsetMin, heightOffsetMax, Mathf.InverseLerp (planeMax, planeMin, plane.transform.position.y));
			break;
		case CameraLookAt.TheBomb:
			if (!bomb)
				return;
			aimpoint = bomb.position;
			eyepoint = aimpoint + bombCamAngleObj.transform.forward * -bombDistance;
			break;
		case CameraLookAt.TheDam:
			aimpoint = overview.position;
			// Unlike the plane and bomb views, the eye sits on the positive forward side of the
			// overview transform, and overview is not null-checked.
			eyepoint = aimpoint + overview.transform.forward * defaultDistance;
			break;
		case CameraLookAt.TheDamAnim:
			aimpoint = overview.position;
			eyepoint = aimpoint + overview.transform.forward * defaultDistance;
			// The coroutine sets orbiting before its first wait, so later steps see it as true and
			// start no second coroutine.
			if (!orbiting) {
				StartCoroutine (PlayAnimAfterDelay (overViewDelay));
			}
			break;
		default:
			break;		
		}
		// Keeps the camera at or above minCamLevel (11 by default), whatever the view computed.
		eyepoint = new Vector3 (eyepoint.x, Mathf.Max (minCamLevel, eyepoint.y), eyepoint.z);
		transform.position = eyepoint;
		transform.LookAt (aimpoint);
	}

	public void Pause() {
		paused = true;
	}

	public void Unpause() {
		paused = false;
	}


	public float EaseInOutExp (float timeVal, float startValue, float offsetValue, float duration)
	{
		// Exponential ease over duration, with time rescaled so that 1 is the midpoint. For
		// example, start 0, offset 10 and duration 2 give about 0.005 at time 0, 5 at time 1 and
		// about 9.995 at time 2.
		timeVal /= duration / 2;
		
		if (timeVal < 1) {
			return offsetValue / 2 * Mathf.Pow (2, 10 * (timeVal - 1)) + startValue;
		} else {
			timeVal--;
			return offsetValue / 2 * (-Mathf.Pow (2, -10 * timeVal) + 2) + startValue;
		}
	}

	public float EaseInOutSigmoid (float x, float a)
	{
		// S-curve on x in 0..1 that passes through 0.5 at x = 0.5. a is clamped just inside 0..1
		// so the exponent 1/a stays finite. With a = 0.8 the exponent is about 5, so x = 0.25
		// gives about 0.016 and x = 0.75 gives about 0.984.
		float epsilon = 0.00001f;
		float min_param_a = 0.0f + epsilon;
		float max_param_a = 1.0f - epsilon;
		a = Mathf.Min (max_param_a, Mathf.Max (min_param_a, a));
		a = 1.0f - a; // for sensible results
		float y = 0;
		if (x <= 0.5f) {
			y = (Mathf.Pow (2.0f * (x), 1.0f / a)) / (2.0f);
		} else {
			y = 1.0f - ((Mathf.Pow (2 * (1.0f - x), 1.0f / a)) / (2.0f));
		}
		return y;
	}

	public void LerpView (CameraLookAt view)
	{
		switch (view) {
		case CameraLookAt.ThePlaneFirstPos:
			if (!plane)
					return;
			// Runs only while the StartAnim move is active and not paused; while paused, the
			// camera is left where it was.
			if (animPtr < 1.0f && moving && !paused) {
				animPtr += Time.deltaTime * zoomSpeed;
				// aimpoint and eyepoint keep tracking the plane exactly as in the ThePlane case.
				// The curve therefore ends on a live target, and the hand-over to ThePlane does
				// not jump.
				aimpoint = Vector3.Lerp (aimpoint, plane.position, Time.deltaTime * aimpointSlewRate);
				eyepoint = Vector3.Lerp (eyepoint, aimpoint + plane.transform.forward * -planeDistance, Time.deltaTime * CamPosSlewRate);
				eyepoint = aimpoint + (eyepoint - aimpoint).normalized * planeDistance;
				eyepoint.y += Mathf.Lerp (heightOffsetMin, heightOffsetMax, Mathf.InverseLerp (planeMax, planeMin, plane.transform.position.y));
				
				// Each point blends two straight-line interpolations at animPtr, weighted by the
				// eased value, so the path bows toward midPoint. The path ends at the live
				// aimpoint rather than at endPoint.
				targetAimpoint = Vector3.Lerp(
					Vector3.Lerp(startPoint, midPoint, animPtr),
					Vector3.Lerp(midPoint, aimpoint, animPtr),
					EaseInOutSigmoid(animPtr, 0.8f)
					);
				
				targetEyepoint = Vector3.Lerp(
						Vector3.Lerp(startPointEye, midPointEye, animPtr),
						Vector3.Lerp(midPointEye, eyepoint, animPtr),
						EaseInOutSigmoid(animPtr, 0.8f)
						);
				
				// Written here because the shared tail at the end is skipped for this view, which
				// also means minCamLevel is not applied during the curve.
				transform.position = targetEyepoint;
				transform.LookAt (targetAimpoint);
				
				// animPtr can pass 1 on the last step; that final pose is still applied before
				// switching to ThePlane.
				if (animPtr > 1f) {
					moving = false;
					curView = (int)CameraLookAt.ThePlane;
				}
			}
			
			break;
		case CameraLookAt.ThePlane:
			if (!plane)
					return;
			// The aim slews toward the plane at aimpointSlewRate per second. The eye slews toward
			// the point behind the plane and is then renormalised to exactly planeDistance from
			// the aim, so only its direction is smoothed before the height offset is added.
			aimpoint = Vector3.Lerp (aimpoint, plane.position, Time.deltaTime * aimpointSlewRate);
			eyepoint = Vector3.Lerp (eyepoint, aimpoint + plane.transform.forward * -planeDistance, Time.deltaTime * CamPosSlewRate);
			eyepoint = aimpoint + (eyepoint - aimpoint).normalized * planeDistance;
			eyepoint.y += Mathf.Lerp (heightOffsetMin, heightOffsetMax, Mathf.InverseLerp (planeMax, planeMin, plane.transform.position.y));
			break;
		case CameraLookAt.TheBomb:
			if (!bomb)
					return;
			aimpoint = Vector3.Lerp (aimpoint, bomb.position, trackSpeedBomb * Time.deltaTime);
			// curDistance eases toward bombDistance, so a MoveBack during the bomb view pulls the
			// camera back gradually.
			curDistance = Mathf.Lerp (curDistance, bombDistance, Time.deltaTime * jumpBackSpeed);
			eyepoint = aimpoint + bombCamAngleObj.transform.forward * -curDistance;

			break;
		case CameraLookAt.TheDam:
			aimpoint = Vector3.Lerp (aimpoint, overview.position, trackSpeedDam * Time.deltaTime);
			eyepoint = aimpoint + overview.transform.forward * defaultDistance;
			break;
		case CameraLookAt.TheDamAnim:
			aimpoint = Vector3.Lerp (aimpoint, overview.position, trackSpeedDam * Time.deltaTime);
			eyepoint = aimpoint + overview.transform.forward * defaultDistance;
			if (!orbiting) {
				StartCoroutine (PlayAnimAfterDelay (overViewDelay));
			}
			break;
		default:
			break;		
		}
		
		if (view != CameraLookAt.ThePlaneFirstPos) {
			
			eyepoint = new Vector3 (eyepoint.x, Mathf.Max (minCamLevel, eyepoint.y), eyepoint.z);
			transform.position = eyepoint;
			transform.LookAt (aimpoint);
		}
	}

	
	public IEnumerator PlayAnimAfterDelay(float delay) {
		orbiting = true;
		yield return new WaitForSeconds(delay);
		// If overviewAnimObj is unset, the wait still happens and orbiting stays true, but no clip
		// plays.
		if (overviewAnimObj) {
			playAnimation("CameraOrbitAtEnd", 0.3f);
		}
	}

	public void playAnimation(string name,float AnimSpeed) {
		// A positive speed plays the clip from its start; zero or a negative speed starts from its
		// end so the clip can run backward.
		if (AnimSpeed > 0) {
			overviewAnimObj.animation[name].time = 0;
		} else {
			overviewAnimObj.animation[name].time = overviewAnimObj.animation[name].length;
		}
		overviewAnimObj.animation[name].speed = AnimSpeed;
		overviewAnimObj.animation.Play (name);
	}

	public void BombGone(float dropTime)
	{
		bombsAway = true;
		curView = (int)CameraLookAt.TheBomb;
		curStyle = (int)CameraStyle.LerpView;
	}

	public void PlaneExploded (float damage)
	{
		// If a bomb is in flight and still followed, the camera stays on it. Otherwise it holds
		// for blowupDelay and then eases to the overview, here without the orbit clip.
		if (bombsAway && bombAlive) {
			curView = (int)CameraLookAt.TheBomb;
			curStyle = (int)CameraStyle.LerpView;
		} else {
			curView = (int)CameraLookAt.TheDam;
			curStyle = (int)CameraStyle.LerpView;
			StartTimer (blowupDelay);
		}
	}

	public void BombBlewUpWithPlane (float timeOfImpact)
	{
		curView = (int)CameraLookAt.TheDamAnim;
		curStyle = (int)CameraStyle.LerpView;
		StartTimer (blowupDelay);
	}

	public void BombBlewUpPlane (float timeOfImpact)
	{
		curView = (int)CameraLookAt.TheDamAnim;
		curStyle = (int)CameraStyle.LerpView;
		StartTimer (blowupDelay);
	}

	public void PlaneHitSomething(string objectTag) 
	{

		if (bombsAway && bombAlive) {
			curView = (int)CameraLookAt.TheBomb;
			curStyle = (int)CameraStyle.LerpView;
		} else {
			curView = (int)CameraLookAt.TheDamAnim;
			curStyle = (int)CameraStyle.LerpView;
			StartTimer (blowupDelay);
		}
	}

	public void PlaneDamaged (float timeOfImpact)
	{
		if (bombsAway && bombAlive) {
			curView = (int)CameraLookAt.TheBomb;
			curStyle = (int)CameraStyle.LerpView;
		} else {
			curView = (int)CameraLookAt.TheDamAnim;
			curStyle = (int)CameraStyle.LerpView;
			StartTimer (blowupDelay);
		}
	}

	public void MoveBack ()
	{
		// Each call adds jumpBackDistance again, so the distances accumulate. Only the bomb view
		// eases to its new distance; the plane and overview views jump straight to theirs.
		bombDistance += jumpBackDistance;
		defaultDistance += jumpBackDistance;
		planeDistance += jumpBackDistance;

	}
		
	public void WatchDam (float targetDistance)
	{
		// Clearing bombAlive makes later plane events fall through to the overview instead of the
		// bomb.
		bombAlive = false;
		curView = (int)CameraLookAt.TheDamAnim;
		curStyle = (int)CameraStyle.LerpView;
		StartTimer (blowupDelay);
	}

	public void WatchDamNow ()
	{
		curView = (int)CameraLookAt.TheDamAnim;
		curStyle = (int)CameraStyle.LerpView;

	}

	public void WatchPlane(float targetDistance)
	{
		bombAlive = false;
		curView = (int)CameraLookAt.ThePlane;
		curStyle = (int)CameraStyle.LerpView;
		StartTimer (blowupDelay);
	}

	public void WatchPlaneNow ()
	{
		curView = (int)CameraLookAt.ThePlaneFirstPos;
		curStyle = (int)CameraStyle.LerpView;
		// Aim curves from defaultDistance ahead of the camera via aimMidObj to the plane; eye curves
		// from the current position via eyeMidObj to defaultDistance along the plane's forward.
		// Needs aimMidObj, eyeMidObj and plane set.
		StartAnim(transform.position+transform.forward*defaultDistance, aimMidObj.position, plane.position, new Vector3(0,0,0), transform.position, eyeMidObj.position, plane.position + plane.transform.forward*defaultDistance, new Vector3(0,0,0));

		
	}
	
	public void StartAnim(Vector3 startP, Vector3 midP, Vector3 endP, Vector3 offset, Vector3 startPEye, Vector3 midPEye, Vector3 endPEye, Vector3 eyeOffset) {
		

		startPoint = startP;
		endPoint = endP;
		midPoint = midP;

		startPointEye = startPEye;
		endPointEye = endPEye;
		midPointEye = midPEye;

		// Resetting animPtr and setting moving are what let the ThePlaneFirstPos branch run.
		animPtr = 0;
		
		moving = true;
		targetAimpoint = aimpoint;
		targetEyepoint = eyepoint;
	}

}

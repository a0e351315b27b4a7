/*
 * Drives a camera that follows a plane, a falling bomb or overview points. FixedUpdate updates it
 * each physics step through either SetView (snap) or LerpView (ease), depending on curStyle. Start
 * first snaps to initialCamPos, then after a short wait eases at camSartPosObj, unless an event
 * has already changed the view. Event methods switch curView and curStyle, and some call
 * StartTimer to hold the camera still for blowupDelay. WatchPlaneNow and MoveBack hand over
 * through the transition views ThePlaneFirstPos and Jumpback, and StopFlying parks the camera in a
 * frozen snap view.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class CameraFollowPos5 : MonoBehaviour
{
	public Transform plane;
	public Transform bomb;
	public Transform overview;
	public Transform overviewAnimObj;
	public Transform bombCamAngleObj;
	public Transform camSartPosObj;
	public Transform initialCamPos;

	public float jumpBackDistance = 70.0F;
	public float planeDistance = 5.0f;
	public float bombDistance = 10.0f;
	public float defaultDistance = 40.0f;
	public float jumpBackSpeed = 4.0f;
	public float trackSpeedStart = 0.2f;
	public float heightOffsetMin;
	public float heightOffsetMax = 1.0f;
	public float planeMin = 60.0f;
	public float planeMax = 120.0f;
	public float minCamLevel = 11.0f;
	
	public float CamPosSlewRate = 20.0f;
	public float aimpointSlewRate = 4.0f;
	public float aimpointSlewRateDam = 0.001f;
	public float slowTime = 0.001f;

	[NonSerialized] public static float blowupDelay = 2.0f;
	[NonSerialized] public static float overViewDelay = 1.0f;
	[NonSerialized] public static float trackSpeedPlane = 3.5f;
	[NonSerialized] public static float trackSpeedBomb = 4.0f;
	[NonSerialized] public static float trackSpeedDam = 1.0f;

	private Vector3 aimpoint;
	private Vector3 eyepoint;
	
	private bool waiting;
	private float timeDelay;

	private float view = 0;

	private int curView = (int)CameraLookAt.TheDam;
	private int curStyle = (int)CameraStyle.LerpView;
	private bool bombsAway = false;
	private bool bombAlive = true;

	private float curDistance = 10f;
	private RaycastHit hit;

	private bool orbiting = false;
	
	private Vector3 aimVelocity = new Vector3 (0,0,0);
	/// <summary>
	/// SmoothDamp velocity for slowTime. WatchPlaneNow zeroes it so each ramp starts from rest.
	/// </summary>
	private float timeVelocity;
	
	public IEnumerator Start ()
	{
		// Start runs as a coroutine, so at least one SetView step places the camera at
		// initialCamPos before the wait ends.
		curView = (int)CameraLookAt.InitialCamPos;
		curStyle = (int)CameraStyle.SetView;

		yield return new WaitForSeconds (0.1f);
		// Switches only if no event changed curView during the 0.1 second wait. Seeding aimpoint
		// with the start object's position means StartingPos begins on that framing instead of
		// easing in from the initial pose.
		if (curView == (int)CameraLookAt.InitialCamPos) {
						curView = (int)CameraLookAt.StartingPos;
						curStyle = (int)CameraStyle.LerpView;
						aimpoint = camSartPosObj.position;		
						
		}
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
		timeDelay = Time.time + delay;
		waiting = true;
	}

	public void SetView (CameraLookAt view)
	{
		switch (view) {
		case CameraLookAt.ThePlane:
			if (!plane)
					return;
			aimpoint = plane.position;
			eyepoint = aimpoint + plane.transform.forward * -planeDistance;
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
			eyepoint = aimpoint + overview.transform.forward * defaultDistance;
			break;
		case CameraLookAt.TheDamAnim:
			aimpoint = overview.position;
			eyepoint = aimpoint + overview.transform.forward * defaultDistance;
			if (!orbiting) {
				StartCoroutine (PlayAnimAfterDelay (overViewDelay));
			}
			break;
		case CameraLookAt.InitialCamPos:
			aimpoint = initialCamPos.position;
			eyepoint = aimpoint + initialCamPos.transform.forward * defaultDistance;
			break;
		// Freeze leaves aimpoint and eyepoint as they were, so the tail below re-applies the last
		// pose on every step.
		case CameraLookAt.Freeze:
			break;
		default:
			break;		
		}
		eyepoint = new Vector3 (eyepoint.x, Mathf.Max (minCamLevel, eyepoint.y), eyepoint.z);
		transform.position = eyepoint;
		transform.LookAt (aimpoint);
	}
	
	public void LerpView (CameraLookAt view)
	{
		switch (view) {
		case CameraLookAt.ThePlaneFirstPos:
			if (!plane)
					return;

			// slowTime ramps toward 1 over roughly three seconds and scales both slew rates, so
			// tracking starts almost still and speeds up. Once slowTime is above 0.99, the next
			// step uses ThePlane. WatchPlaneNow does not reset slowTime, so a repeat call finds it
			// already near 1 and hands over at once.
			slowTime = Mathf.SmoothDamp (slowTime, 1f, ref timeVelocity, 3.0f);
			aimpoint = Vector3.Lerp (aimpoint, plane.position, Time.deltaTime * aimpointSlewRate*slowTime);
			if (slowTime > 0.99f)
				curView = (int)CameraLookAt.ThePlane;
			eyepoint = Vector3.Lerp (eyepoint, aimpoint + plane.transform.forward * -planeDistance, Time.deltaTime * CamPosSlewRate * slowTime);
			eyepoint = aimpoint + (eyepoint - aimpoint).normalized * planeDistance;
			// SmoothStep softens the height fraction. A plane at y 105 gives 0.25 from InverseLerp
			// and about 0.16 after SmoothStep, so the offset changes slowly near both limits.
			eyepoint.y += Mathf.Lerp (heightOffsetMin, heightOffsetMax, Mathf.SmoothStep (0, 1.0f, Mathf.InverseLerp (planeMax, planeMin, plane.transform.position.y)));
			break;
		case CameraLookAt.ThePlane:
			if (!plane)
					return;
			aimpoint = Vector3.Lerp (aimpoint, plane.position, Time.deltaTime * aimpointSlewRate);
			eyepoint = Vector3.Lerp (eyepoint, aimpoint + plane.transform.forward * -planeDistance, Time.deltaTime * CamPosSlewRate);
			eyepoint = aimpoint + (eyepoint - aimpoint).normalized * planeDistance;
			eyepoint.y += Mathf.Lerp (heightOffsetMin, heightOffsetMax, Mathf.SmoothStep (0, 1.0f, Mathf.InverseLerp (planeMax, planeMin, plane.transform.position.y)));
			break;
		case CameraLookAt.TheBomb:
			// Unlike the plane views, this uses break, so with no bomb the tail still re-applies
			// the last aimpoint and eyepoint.
			if (!bomb)
					break;
			aimpoint = Vector3.Lerp (aimpoint, bomb.position, trackSpeedBomb * Time.deltaTime);
			curDistance = Mathf.Lerp (curDistance, bombDistance, Time.deltaTime * jumpBackSpeed);
			eyepoint = aimpoint + bombCamAngleObj.transform.forward * -curDistance;
			
			break;
		case CameraLookAt.Jumpback:
			// Holds the aim point and only eases the distance out toward the bombDistance that
			// MoveBack just raised; bombCamAngleObj must be set.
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
		case CameraLookAt.StartingPos:
			// Follows camSartPosObj at trackSpeedStart (0.2 per second by default), so any
			// movement of that object is trailed slowly.
			aimpoint = Vector3.Lerp (aimpoint, camSartPosObj.position, trackSpeedStart * Time.deltaTime);
			eyepoint = aimpoint + camSartPosObj.transform.forward * defaultDistance;
			break;
		default:
			break;
		}
		
		// Unlike SetView, this tail applies no minCamLevel clamp, so eased views can go below that
		// level.
		transform.position = eyepoint;
		transform.LookAt (aimpoint);
	}

	
	public IEnumerator PlayAnimAfterDelay(float delay) {
		orbiting = true;
		yield return new WaitForSeconds(delay);
		if (overviewAnimObj) {
			// Plays the orbit at 0.4 speed, at most once per instance, since orbiting is never
			// cleared here.
			playAnimation("CameraOrbitAtEnd", 0.4f);
		}
	}

	public void playAnimation(string name,float AnimSpeed) {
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

	public void MoveBack ()
	{
		// Only the bomb distance grows here. curStyle is left unchanged, so Jumpback takes effect
		// only while the camera is easing; under SetView it falls to the default case and the
		// camera holds.
		bombDistance += jumpBackDistance;
		
		curView = (int)CameraLookAt.Jumpback;
	}
		
	public void WatchDam (float targetDistance)
	{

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

	/// <summary>
	/// Must be started with StartCoroutine. After one second it switches to the ramped plane view
	/// and clears the ramp's velocity state.
	/// </summary>
	public IEnumerator WatchPlaneNow ()
	{
	
	
		yield return new WaitForSeconds (1);
		curView = (int)CameraLookAt.ThePlaneFirstPos;
		curStyle = (int)CameraStyle.LerpView;
		aimVelocity = new Vector3 (0,0,0);
		timeVelocity = 0;

	}
	
	public void StopFlying() {

		// SetView with Freeze holds the current pose. A later event that sets curStyle back to
		// LerpView, such as BombGone, resumes tracking.
		curView = (int)CameraLookAt.Freeze;
		curStyle = (int)CameraStyle.SetView;
	}



}

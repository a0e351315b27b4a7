/*
 * Drives a mission camera that follows the plane, a dropped bomb or a dam overview, chosen by
 * curView. FixedUpdate applies the chosen view each step, either snapping with SetView or easing
 * with LerpView, unless StartTimer has frozen it for a delay. Event methods such as BombGone,
 * PlaneExploded and WatchDam switch the view and often start that delay. The bombsAway and
 * bombAlive flags decide whether plane events hand the camera to the bomb, and the dam animation
 * view also queues a one-time orbit animation on overviewAnimObj.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraFollowPos3 : MonoBehaviour 
{

	#region Variables
	public Transform plane;
	public Transform bomb; 
	public Transform overview;
	public Transform overviewAnimObj;
	public Transform bombCamAngleObj;
	public float jumpBackDistance = 70f;
	public float planeDistance = 5f;
	public float bombDistance = 10f;
	public float defaultDistance = 40f;
	public float jumpBackSpeed = 4f;

	public float heightOffsetMin;
	public float heightOffsetMax = 1f;
	public float planeMin = 60f;
	public float planeMax = 120f;

	public float minCamLevel = 11f;

	public float CamPosSlewRate = 20f;
	public float aimpointSlewRate = 4f;
	public float aimpointSlewRateDam = .001f;
	public float slowTime = .001f;
	[System.NonSerialized]
	public static float blowupDelay = 2f;
	[System.NonSerialized]
	public static float overViewDelay = 1f;

	[System.NonSerialized]
	public static float trackSpeedPlane = 3.5f;
	[System.NonSerialized]
	public static float trackSpeedBomb = 4f;
	[System.NonSerialized]
	public static float trackSpeedDam = 1f;

	private Vector3 aimpoint;
	private Vector3 eyepoint;

	private bool waiting;
	private float timeDelay;
	
	private float view;
	
	private int curView;
	private int curStyle;

	private bool bombsAway;
	private bool bombAlive = true;

	private float curDistance = 10f;

	private RaycastHit hit;

	/// <summary>
	/// Set as soon as the orbit coroutine starts and not cleared in this class, so the orbit is
	/// queued only once even though the dam animation view runs every step.
	/// </summary>
	private bool orbiting;
	#endregion

	void Start () 
	{
		curView = (int)CameraLookAt.TheDam;
		curStyle = (int)CameraStyle.LerpView;
		aimpoint = new Vector3(0,20f,0);
	}	
	
	void FixedUpdate () 
	{
		// While waiting, the transform is left untouched, so the camera holds its last pose until
		// the deadline passes.
		if (waiting)
		{
			if (timeDelay < Time.time) waiting = false; 
		}
		
		else
		{
			if (curStyle == (int)CameraStyle.LerpView) LerpView ((CameraLookAt)curView);
			else SetView ((CameraLookAt)curView);
		}
	}

	public void StartTimer(float delay) 
	{
		// Each call replaces the previous deadline rather than adding to it.
		timeDelay = Time.time + delay;
		waiting = true;
	}
	
	public void SetView(CameraLookAt view)
	{
		switch(view)
		{
		case CameraLookAt.ThePlane:
		{
			if(!plane) return;
			
			aimpoint = plane.position;
			
			eyepoint = aimpoint + plane.forward*-planeDistance;
			// Lifts the eye more the lower the plane flies. InverseLerp(120,60,y) is 0 at or above
			// 120 and 1 at or below 60, so at y=90 with offsets 0 and 1 the lift is 0.5.
			eyepoint.y += Mathf.Lerp(heightOffsetMin, heightOffsetMax, Mathf.InverseLerp(planeMax, planeMin, plane.transform.position.y));
			
			break;
		}
		case CameraLookAt.TheBomb:
		{
			if(!bomb) return;
			
			aimpoint = bomb.position;
			
			eyepoint = aimpoint + bombCamAngleObj.forward*-bombDistance;
			
			
			break;
		}
		case CameraLookAt.TheDam:
		{

				aimpoint = overview.position;
			
			// Dam views sit defaultDistance out along overview's forward axis, looking back at it.
			eyepoint = aimpoint + overview.forward*defaultDistance;
			
			break;
		}
		case CameraLookAt.TheDamAnim:
		{
			
			aimpoint = overview.position;
			
			eyepoint = aimpoint + overview.forward*defaultDistance;
			if(!orbiting) StartCoroutine(PlayAnimAfterDelay(overViewDelay));
			break;
		}
		default : break;
		}
		
		// Keeps the eye at least minCamLevel high. The clamp runs after the view is chosen, so it
		// can move the eye off its ideal offset.
		eyepoint = new Vector3(eyepoint.x, Mathf.Max(minCamLevel, eyepoint.y), eyepoint.z);
		transform.position = eyepoint;
		
		transform.LookAt(aimpoint);
	}
	
	public void LerpView(CameraLookAt view)
	{
		switch(view)
		{
		case CameraLookAt.ThePlaneFirstPos:
		{
			if(!plane) return;
			
			// Ramp-in for the first plane view. slowTime creeps toward 1 and scales both how fast
			// the aim slew rate grows and how quickly the eye moves. From 0.001 at 0.1 per second,
			// slowTime passes 0.99 after roughly 46 seconds, and the view then becomes ThePlane.
			// These values are not reset here, so a later ThePlaneFirstPos switches at once.
			slowTime = Mathf.Lerp(slowTime, 1f, Time.deltaTime*.1f);
			aimpointSlewRateDam = Mathf.Lerp(aimpointSlewRateDam, aimpointSlewRate, Time.deltaTime*slowTime);
			aimpoint = Vector3.Lerp (aimpoint, plane.position, aimpointSlewRateDam*Time.deltaTime);
			
			
			if(slowTime > .99f) { curView = (int)CameraLookAt.ThePlane; }
			
			
			eyepoint = Vector3.Lerp (eyepoint, aimpoint + plane.forward*-planeDistance, Time.deltaTime*CamPosSlewRate*slowTime);
			// Renormalizing pins the eye at exactly planeDistance from the aim, so the lerp only
			// turns its direction.
			eyepoint = aimpoint + (eyepoint-aimpoint).normalized*planeDistance;
			eyepoint.y += Mathf.Lerp(heightOffsetMin, heightOffsetMax, Mathf.InverseLerp(planeMax, planeMin, plane.transform.position.y));
			
			
			break;
		}
		case CameraLookAt.ThePlane:
		{
			if(!plane) return;
			
			aimpoint = Vector3.Lerp (aimpoint, plane.position, aimpointSlewRate*Time.deltaTime);
			
			
			eyepoint = Vector3.Lerp (eyepoint, aimpoint + plane.forward*-planeDistance, Time.deltaTime*CamPosSlewRate);
			eyepoint = aimpoint + (eyepoint-aimpoint).normalized*planeDistance;
			eyepoint.y += Mathf.Lerp(heightOffsetMin, heightOffsetMax, Mathf.InverseLerp(planeMax, planeMin, plane.transform.position.y));
			
			
			break;
		}
		case CameraLookAt.TheBomb:
		{
			if(!bomb) return;
			
			aimpoint = Vector3.Lerp (aimpoint, bomb.position, trackSpeedBomb*Time.deltaTime);
			
			// curDistance eases toward bombDistance, so a MoveBack pulls the bomb camera back
			// smoothly instead of jumping.
			curDistance = Mathf.Lerp (curDistance, bombDistance, Time.deltaTime*jumpBackSpeed);
			eyepoint = aimpoint + bombCamAngleObj.forward*-curDistance;
			
			break;
		}
		case CameraLookAt.TheDam:
		{

				// Only the aim eases here; the eye keeps a fixed offset from it.
				aimpoint = Vector3.Lerp (aimpoint, overview.position, trackSpeedDam*Time.deltaTime);
			
			eyepoint = aimpoint + overview.forward*defaultDistance;
			
			break;
		}
		case CameraLookAt.TheDamAnim:
		{

			aimpoint = Vector3.Lerp (aimpoint, overview.position, trackSpeedDam*Time.deltaTime);
			
			eyepoint = aimpoint + overview.forward*defaultDistance;
			if(!orbiting)StartCoroutine(PlayAnimAfterDelay(overViewDelay));
			break;
		}
		default : break;
		}
		
		eyepoint = new Vector3(eyepoint.x, Mathf.Max(minCamLevel, eyepoint.y), eyepoint.z);
		transform.position = eyepoint;
		transform.LookAt(aimpoint);
	}

	public IEnumerator PlayAnimAfterDelay(float delay)
	{
		// Set before the wait, so calls in later steps do not start more coroutines.
		orbiting = true;
		yield return new WaitForSeconds(delay);
		if (overviewAnimObj) playAnimation("CameraOrbitAtEnd", .3f);
	}

	public void playAnimation(string name, float AnimSpeed)
	{
		// A positive speed plays from the start. Zero or a negative speed starts at the end, so a
		// negative speed runs the clip backwards.
		if(AnimSpeed > 0)
			overviewAnimObj.animation[name].time = 0f;
		else  overviewAnimObj.animation[name].time = overviewAnimObj.animation[name].length;
		overviewAnimObj.animation[name].speed = AnimSpeed;	
		
		overviewAnimObj.animation.Play(name);
	}

	public void BombGone(float dropTime)
	{
		// From here, plane events follow the bomb for as long as bombAlive stays true.
		bombsAway = true;
		curView = (int)CameraLookAt.TheBomb;
		curStyle = (int)CameraStyle.LerpView;
	}
	
	public void PlaneExploded(float damage)
	{
		// While a live bomb is falling, the camera stays on it with no delay. Otherwise it freezes
		// for blowupDelay and then shows the dam, here without the orbit.
		if(bombsAway && bombAlive)
		{
			curView = (int)CameraLookAt.TheBomb;
			curStyle = (int)CameraStyle.LerpView;	
		}
		else
		{
		curView = (int)CameraLookAt.TheDam;
		curStyle = (int)CameraStyle.LerpView;
		StartTimer(blowupDelay);
		}
	}	

	public void BombBlewUpWithPlane(float timeOfImpact)
	{
		curView = (int)CameraLookAt.TheDamAnim;
		curStyle = (int)CameraStyle.LerpView;
		StartTimer(blowupDelay);
	}
	
	public void BombBlewUpPlane(float timeOfImpact)
	{
		curView = (int)CameraLookAt.TheDamAnim;
		curStyle = (int)CameraStyle.LerpView;
		StartTimer(blowupDelay);
	}	

	public void PlaneHitSomething(string objectTag)
	{
		if(bombsAway && bombAlive)
		{
			curView = (int)CameraLookAt.TheBomb;
			curStyle = (int)CameraStyle.LerpView;	
		}
		else
		{
			curView = (int)CameraLookAt.TheDamAnim;
			curStyle = (int)CameraStyle.LerpView;
			StartTimer(blowupDelay);
		}
	}	

	public void PlaneDamaged(float timeOfImpact)
	{
		if(bombsAway && bombAlive)
		{
			curView = (int)CameraLookAt.TheBomb;
			curStyle = (int)CameraStyle.LerpView;
		}
		else
		{
			curView = (int)CameraLookAt.TheDamAnim;
			curStyle = (int)CameraStyle.LerpView;
			StartTimer(blowupDelay);
		}
	}
	
	public void MoveBack()
	{
		// Cumulative: each call adds jumpBackDistance again, so planeDistance 5 becomes 75, then
		// 145.
		bombDistance += jumpBackDistance;
		defaultDistance += jumpBackDistance;
		planeDistance += jumpBackDistance;
	}
	
	public void WatchDam(float targetDistance)
	{
		// Clearing bombAlive stops later plane events from redirecting the camera to the bomb.
		bombAlive = false;
		curView = (int)CameraLookAt.TheDamAnim;
		curStyle = (int)CameraStyle.LerpView;
		StartTimer(blowupDelay);
	}

	public void WatchDamNow()
	{
		curView = (int)CameraLookAt.TheDamAnim;
		curStyle = (int)CameraStyle.LerpView;
	}


	public void WatchPlane(float targetDistance)
	{
		bombAlive = false;
		curView = (int)CameraLookAt.ThePlane;
		curStyle = (int)CameraStyle.LerpView;
		StartTimer(blowupDelay);
	}

	public void WatchPlaneNow()
	{
		// Starts the gradual plane view with no freeze.
		curView = (int)CameraLookAt.ThePlaneFirstPos;
		curStyle = (int)CameraStyle.LerpView;
	}
}

/*
 * Moves a camera between objects in a scene. LookAtMe picks a target, or that target's
 * CameraTarget child, and records start and end eye and aim points. Update then eases the camera
 * along them over about 1/rate seconds, with touch input switched off during the move. After the
 * move, on iOS and Android the camera either follows device tilt around the aim point when
 * unlocked, or, in portrait, drifts its aim toward a page offset set by SlideLeft and SlideRight.
 * Refocus, RunningMission and LeavePortrait replay the move toward the last target, and static
 * fields publish the current focus for other scripts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraFocus : MonoBehaviour 
{
	public float defaultDistance = 100f;
	public float cameraSpeed = 1f;
	public float tiltSpeed = 1f;
	public float rate = 1f;
	public GameObject helpBookObj;

	/// <summary>
	/// The point the camera looks at; eyepoint is where it sits, and Update rewrites both on every
	/// frame that it moves the camera.
	/// </summary>
	private Vector3 aimpoint= new Vector3(0,0,0);
	private Vector3 eyepoint= new Vector3(0,100f,0);

	private float curDist = 10.0f;
	private float reqDist = 10.0f;
	private bool tilt = true;
	private bool cameraLock = true;
	/// <summary>
	/// camLock is the lock Update actually checks. LookAtMe copies it from cameraLock, except for
	/// Desk, which always unlocks tilt.
	/// </summary>
	private bool camLock = true;

	private Vector3 eyePointStart = new Vector3(0,100f,0);
	private Vector3 eyePointEnd = new Vector3(0,100f,0);
	private Vector3 aimPointStart = new Vector3(0,0, 0);
	private Vector3 aimPointEnd = new Vector3(0,0,0);
	private bool moving = true;
	/// <summary>
	/// Runs from 0 to 1 across one move. It starts at 1, so no move plays and touch input stays off
	/// until LookAtMe or Refocus resets it to 0.
	/// </summary>
	private float animPtr = 1.0f;

	private Transform targetT;
	private Vector3 tiltVec = new Vector3(0,0,1);
	private Vector3 curVec = new Vector3(0,0,1);
	private Vector3 rotatedTiltVec;

	private bool masterLock = true;

	private Vector3 zeroTiltVectorMenu = new Vector3(0,-.5f, -.5f).normalized;
	private Transform lastTarget;
	private Matrix4x4 targetRotMatrix = new Matrix4x4();
	private Matrix4x4 offsetRotationMatrix = new Matrix4x4();

	private float xPan = 0;
	private float yPan = 0;

	private float panXscale = 3.5f;
	private float panYscale = 2;
	private Vector3 panAimpoint = new Vector3(0,0,0);
	private Vector3 oldAimpoint = new Vector3(0,0,0);

	private Vector3 accRaw;

	private Matrix4x4 localTiltMatrix = new Matrix4x4();

	private float distAdjusted;
	private float distZoom;
	private float oldDist;
	/// <summary>
	/// Dead zone for zoomIn: tilt components at or below this magnitude count as level.
	/// </summary>
	private float nullSpot = .2f;

	private float lastX;
	[System.NonSerialized]
	public static bool leftPage = true;
	[System.NonSerialized]
	public static string currentFocusName="nobody";
	[System.NonSerialized]
	public static GameObject currentFocusObject;
	[System.NonSerialized]
	public static cameraFocusIs currentCameraFocus = cameraFocusIs.nothing;

	
	
	void Awake () 
	{
		curDist = defaultDistance;
		targetRotMatrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1, 1, 1));
		// Rotation that turns the -Z axis toward zeroTiltVectorMenu.
		offsetRotationMatrix = Matrix4x4.TRS (Vector3.zero, Quaternion.FromToRotation (new Vector3 (0, 0, -1), zeroTiltVectorMenu.normalized), new Vector3 (1, 1, 1));
	}	
	
	 void Start () 
	{
		// Touch input stays off until the first camera move finishes.
		DesktopTouch.inputON= false;
	}

	void Update ()
	{
		// Eases along the current move. The weight (cos(t*pi+pi)+1)/2 equals (1-cos(t*pi))/2, so
		// the move starts and ends slowly: t=0.25 gives about 0.15 and t=0.5 gives 0.5.
		if (animPtr < 1 && moving) 
		{
			animPtr += Time.deltaTime*rate;
			DesktopTouch.inputON= false;
			// Once past 1, the camera snaps to the exact end points and input is handed back.
			if (animPtr > 1) 
			{
				moving = false;
				eyepoint = eyePointEnd;
				aimpoint = aimPointEnd;
				DesktopTouch.inputON = true;
			} 
			else 
			{
				eyepoint = Vector3.Lerp(eyePointStart, eyePointEnd, (Mathf.Cos(animPtr * Mathf.PI + Mathf.PI) + 1) * 0.5f);
				aimpoint = Vector3.Lerp(aimPointStart, aimPointEnd, (Mathf.Cos(animPtr * Mathf.PI + Mathf.PI) + 1) * 0.5f);
			}
			transform.position = eyepoint;
			transform.LookAt(aimpoint);
			// Syncs the tilt and pan state to the move so both continue from here after it ends
			// instead of jumping.
			curVec = Vector3.Normalize (eyepoint - aimpoint);
			panAimpoint = aimpoint;
			oldAimpoint = aimpoint;
			oldDist = curDist;
		} 
		else if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		if (!camLock) 
		{
			// Unlocked on mobile: the normalized accelerometer vector, with its axes swapped and
			// negated, becomes the direction from aim to eye. It is smoothed by tiltSpeed and
			// placed at distance curDist.
			tiltVec = Input.acceleration.normalized;

			rotatedTiltVec =  new Vector3(-tiltVec.x, -tiltVec.z, -tiltVec.y);
			
			curVec = Vector3.Lerp (curVec, rotatedTiltVec , Time.deltaTime * tiltSpeed);
			eyepoint = aimpoint + curVec * curDist;
			transform.position = eyepoint;
			transform.LookAt(aimpoint);
			oldAimpoint = aimpoint;
			oldDist = curDist;
		}

		else
		{
			// The enclosing else pairs with the camLock test, so other platforms do nothing once a
			// move ends. When locked and in portrait, the aim slides toward panAimpoint five times
			// faster than tilt, keeping the current view direction.
			if(INIT.inPortrait)
			{
				aimpoint = Vector3.Lerp(aimpoint, panAimpoint, Time.deltaTime*tiltSpeed*5);
				eyepoint = aimpoint + curVec * curDist;
				transform.position = eyepoint;
				transform.LookAt(aimpoint);
			}
		}
	}

		
	/// <summary>
	/// Applies the same pan as SlideLeft after 0.8 s. Both delayed methods use the targetT that
	/// LookAtMe set.
	/// </summary>
	public IEnumerator SlideLeftDelayed()
	{
		yield return new WaitForSeconds(.8f);
		leftPage = true;
		panAimpoint = aimPointEnd + targetT.TransformDirection(new Vector3(panXscale,0,0));
	}

	public IEnumerator SlideRightDelayed()
	{
		yield return new WaitForSeconds(.8f);
		leftPage = false;
		panAimpoint = aimPointEnd - targetT.TransformDirection(new Vector3(panXscale,0,0));
	}
	
	/// <summary>
	/// Offsets the pan target by panXscale along the target's local X from the move's end aim
	/// point, and SlideRight offsets it the other way. Update follows the pan target only in
	/// portrait while locked.
	/// </summary>
	public void SlideLeft()
	{
		leftPage = true;
		panAimpoint = aimPointEnd + targetT.TransformDirection(new Vector3(panXscale,0,0));
	}
	
	public void SlideRight()
	{
		leftPage = false;
		panAimpoint = aimPointEnd - targetT.TransformDirection(new Vector3(panXscale,0,0));
	}
	
	public void EnterPortrait()
	{
		SlideLeft();
	}

	public void LeavePortrait()
	{
		// Resets the aim before Refocus replays the move from the current transform.
		aimpoint =  aimPointEnd;
		Refocus();
	}

	/// <summary>
	/// Steps xPan and yPan from the last tilt. From zero, a tilt past nullSpot sets xPan to its
	/// sign. Tilting the opposite way resets both, and otherwise yPan follows the z sign with the
	/// same dead zone. Mathf.Sign(0) is 1, so with xPan -1 and x 0 the sum is 0 and both reset.
	/// </summary>
	public void zoomIn()
	{		if(xPan == 0)
		{
			if (Mathf.Abs(rotatedTiltVec.x) > nullSpot)
				xPan = Mathf.Sign(rotatedTiltVec.x);
		}
		else if(xPan+Mathf.Sign(rotatedTiltVec.x) == 0)
		{
			xPan = 0;
			yPan = 0;
		}
		else 
		{
			if(Mathf.Abs(rotatedTiltVec.z) < nullSpot)
			   yPan = 0;
			else yPan = Mathf.Sign(rotatedTiltVec.z);
		}

	}
	
	public void ZeroLocalHelpBookTilt()
	{
		accRaw = Input.acceleration;

		// INIT.orientation flips the sign of the x term. The stored matrix is the inverse of the
		// rotation taking straight down onto this vector.
		rotatedTiltVec = new Vector3(0, accRaw.z, -accRaw.x*INIT.orientation).normalized;
		Quaternion lTR = Quaternion.FromToRotation (new Vector3 (0, -1, 0), rotatedTiltVec);
		localTiltMatrix = Matrix4x4.TRS (Vector3.zero, lTR,new Vector3 (1, 1, 1)).inverse;
	}
		

	public void RunningMission()
	{
		Refocus();
		// Set after Refocus, which resets curDist to reqDist. The move therefore ends at reqDist,
		// while later tilt and pan placement use four times that distance.
		curDist = reqDist * 4.0f;
		
	}

	public void SetDistance(float dist)
	{
		// Takes effect on the next LookAtMe or Refocus.
		reqDist = dist;
	}

	public void Refocus()
	{
		// Does nothing before the first LookAtMe. aimPointStart is the point curDist ahead of the
		// camera, so the move begins from the current view.
		if (lastTarget)
		{
			
			
			eyePointStart = transform.position;
			aimPointStart = eyePointStart + transform.forward * curDist;
			
			aimPointEnd = targetT.position;
			// The move ends looking back down the target's up axis from reqDist away.
			eyePointEnd = aimPointEnd + targetT.up * reqDist;			
			
			targetRotMatrix = Matrix4x4.TRS(Vector3.zero, targetT.rotation, new Vector3(1,1,1));
			curDist = reqDist;
			animPtr = 0;
			moving = true;
		}
	}
	
	
	public void LookAtMe (Transform target)
	{
		

		currentFocusName = target.name;
		currentFocusObject = target.gameObject;
		
		switch (currentFocusName)
		{
			// Names not listed leave currentCameraFocus unchanged. All three folders map to photo.
			case "Desk" : currentCameraFocus = cameraFocusIs.desk; break;
			case "pagesLeft" : currentCameraFocus = cameraFocusIs.run; break;
			case "HelpBook" : if(INIT.inPortrait) currentCameraFocus = cameraFocusIs.help2; else currentCameraFocus = cameraFocusIs.help; break;
			case "Logbook" : currentCameraFocus = cameraFocusIs.log; break;
			case "PilotList" : currentCameraFocus = cameraFocusIs.pilot; break;
			case "Horizon" : currentCameraFocus = cameraFocusIs.horizon; break;
			case "Radio" : currentCameraFocus = cameraFocusIs.radio; break;
			case "MapGroup" : currentCameraFocus = cameraFocusIs.mapgroup; break;
			case "Map" : currentCameraFocus = cameraFocusIs.map; break;
			case "MohneFolder" : currentCameraFocus = cameraFocusIs.photo; break;
			case "EderFolder" : currentCameraFocus = cameraFocusIs.photo; break;
			case "SorpeFolder" : currentCameraFocus = cameraFocusIs.photo;break;
			case "ResetBox" : currentCameraFocus = cameraFocusIs.reset; break;
			default: break;
		}
		
		// Focusing anything other than the help book tells it to stop rotating its text.
		if((currentFocusName != "HelpBook") && helpBookObj) helpBookObj.BroadcastMessage("StopRotateText");

		// A child named CameraTarget overrides the object's own transform as the point to frame.
		if(target.FindChild("CameraTarget"))
			targetT = target.FindChild("CameraTarget");
		else targetT = target;
		lastTarget = targetT;
		eyePointStart = transform.position;
		aimPointStart = eyePointStart + transform.forward * curDist;
		
		aimPointEnd = targetT.position;
		eyePointEnd = aimPointEnd + targetT.up * reqDist;
		
		
		targetRotMatrix = Matrix4x4.TRS (Vector3.zero, targetT.rotation,new Vector3(1,1,1));
		curDist = reqDist;
		// The LookingAt message reaches the whole hierarchy under the target's root 0.1 s later.
		StartCoroutine(delayedSend(target));
		animPtr = 0;
		moving = true;
		if(target.name == "Desk")camLock = false;
		else camLock = cameraLock;
	}

	public IEnumerator delayedSend(Transform target)
	{
		yield return new WaitForSeconds(.1f);
		target.root.BroadcastMessage("LookingAt",target.name);
	}
	
	public void DisableLock(bool isActive)
	{
		// masterLock does not change cameraLock directly; when false, SetLock forces cameraLock
		// off whatever it is passed.
		masterLock = !isActive;
	}
	
	public void SetLock(bool locked)
	{
		if (masterLock) cameraLock = locked;
		else cameraLock = false;
	}

	public void MenuTiltON()
	{
		tilt = true;
	}

	public void MenuTiltOFF()
	{
		tilt = false;
	}
}

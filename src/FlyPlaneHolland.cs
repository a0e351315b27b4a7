/*
 * Flies a rigidbody aircraft on each physics step from one of three input sources: fixed autopilot
 * values, an on-screen stick or a calibrated accelerometer on mobile, or the Horizontal/Vertical
 * axes elsewhere. A timed turnaround mode set by startTurn takes priority over normal steering and
 * thrusts while rotating toward a target rotation. The static flags flying and autoPilot gate that
 * steering. StartFlying unfreezes the body and StopFlying freezes it again. Start waits one second
 * before fetching the joystick components and setting the platform flag.
 */
using UnityEngine;

[System.Serializable]
public class FlyPlaneHolland : UnityEngine.MonoBehaviour {
	public float startVel = 98.3f;
	public float yScale = 5;
	public float xScale = 2000;
	public float pitch = 500;
	public float roll = 3000;
	public float upDamping = 1.2f;
	public float staticUpDamp = 0.2f;
	public float volEngine = 0.5f;
	public float engine = 1000;
	public float JSX = 0.5f; //Joystick sensivity horizontal
	public float JSY = 1.0f; //Joystick sensivity vertical
	public float tiltSensX = 1.0f;//How wide are the accelerometer range X
	public float tiltSensY = 2.0f;//How wide are the accelerometer range Y
	public float pitchSens = 0.1f;//How much does the engine peak/dip affect the pitch
	/// <summary>
	/// Accelerometer multipliers, replaced by SetTiltSensitivity.
	/// </summary>
	float tiltXoff = 1.0f;	float tiltYoff = 2.0f;

	[System.NonSerialized]
	public static bool flying;
	[System.NonSerialized]
	public static bool autoPilot;
	float xMove, yMove;
	float curPitch = 1.0f;

	bool fuseTicking;
	float fuseTime;

	Vector3 accRaw;
	Vector3 tiltVec;
	Vector3 rotatedTiltVec;
	Vector3 projV;
	float tiltValue;

	bool joystickOn;
	float joystickSensitivity = 0.5f;

	public float minVel = 50.0f;
	public float maxVel = 120.0f;
	/// <summary>
	/// Speed cap applied on every flying step; SetDifficulty replaces it.
	/// </summary>
	float Tvel = 98.3f;

	public float autoTurnRate = 0.5f;
	public float autoTurnTimeout = 20.0f;
	Quaternion turnaroundRot = Quaternion.identity;
	bool autoTurn;
	float turnTime;

	private bool inIOS;

	public GameObject joystickObjL, joystickObjR;
	private JoystickNG joystickScrL, joystickScrR;

	Vector2 stickXY = Vector2.zero;
	bool leftStickSelected = true;

	// Use this for initialization
	public System.Collections.IEnumerator Start () {
		yield return new WaitForSeconds(1);
		joystickScrL = (JoystickNG)joystickObjL.GetComponent("JoystickNG");
		joystickScrR = (JoystickNG)joystickObjR.GetComponent("JoystickNG");
		audio.pitch = 1.0f;
		curPitch = 1.0f;
		autoPilot = false;
		flying = false;
		inIOS = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
	}
	
	public void FixedUpdate () {
		if(autoTurn){
			// Turns at most autoTurnRate degrees per physics step.
			transform.rotation = Quaternion.RotateTowards(transform.rotation, turnaroundRot, autoTurnRate);
			rigidbody.AddRelativeForce(0,0,engine);
			// Below height 50, an extra upward push keeps the turn off the ground.
			if(transform.position.y < 50){
				rigidbody.AddRelativeForce(0,100,0);
			}
			// The timeout ends the turn even if endTurn is never called.
			if(Time.time > turnTime){
				autoTurn = false;
			}
		}
		else if(flying){
			if(autoPilot)
			{
				// Constant inputs: a slight yaw and roll, a negative pitch, and a small upward
				// force through the yScale term.
				xMove = -0.01f;
				yMove = -0.1f;
			}
			else
			{
				if(inIOS)
				{
					if(joystickOn)
					{
						stickXY = leftStickSelected ? joystickScrL.stickPosition : joystickScrR.stickPosition;
						// Horizontal stick travel is halved relative to vertical: a stick x of 1
						// at sensitivity 0.5 gives 0.25.
						xMove = Mathf.Clamp(stickXY.x * joystickSensitivity * 0.5f, -1.0f, 1.0f);
						yMove = Mathf.Clamp(-stickXY.y * joystickSensitivity, -1.0f, 1.0f);
					}
					else
					{
						accRaw = Input.acceleration;
						// Clamping happens before the multiplier, so yMove can reach ±tiltYoff,
						// beyond ±1.
						rotatedTiltVec = INIT.calibrationMatrix.MultiplyVector(accRaw);
						xMove = Mathf.Clamp(rotatedTiltVec.x, -1.0f, 1.0f) * tiltXoff;
						yMove = Mathf.Clamp(rotatedTiltVec.y, -1.0f, 1.0f) * tiltYoff;
					}
				} 
				else
				{
					xMove = Mathf.Clamp (Input.GetAxis("Horizontal"),-1,1)*JSX;
					yMove = Mathf.Clamp (Input.GetAxis("Vertical"),-1,1)*JSY;
				}
			}

			// yMove drives pitch; xMove drives both yaw and an opposite-signed roll.
			rigidbody.AddRelativeTorque(yMove*pitch, xMove*xScale, xMove*-roll);
			rigidbody.AddRelativeForce(0, yMove*-yScale, engine);
			
			// Engine pitch eases toward 1 minus yMove times pitchSens, so yMove 1 with pitchSens
			// 0.1 aims for 0.9.
			curPitch = Mathf.Lerp(curPitch, 1.0f-yMove*pitchSens, Time.deltaTime);
			audio.pitch = curPitch;
			if(rigidbody.velocity.magnitude > Tvel){
				rigidbody.velocity = rigidbody.velocity.normalized * Tvel;
			}
			
			// Levels the plane toward its flattened heading. The blend weakens as |yMove| grows:
			// with the defaults, yMove 0 gives 1.44·dt and yMove 1 gives 0.24·dt.
			Vector3 lookHoriz = transform.forward;
			lookHoriz.y = 0;
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(lookHoriz), upDamping * Time.deltaTime * (staticUpDamp + (1-Mathf.Abs(yMove))));
		}
	}

	public void StartFlying (){
		audio.Play();
		rigidbody.constraints = RigidbodyConstraints.None;
		flying = true;
		// Launches at 80 along the current forward direction.
		rigidbody.velocity = rigidbody.transform.forward * 80.0f;
	}

	public void StopFlying (){
		flying = false;
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
	}

	public void BombGone (){
		autoPilot = true;
	}

	public void AutopilotOn (){
		autoPilot = true;
	}

	public void SetStartPos (Transform startPosObj){
		transform.position = startPosObj.position;
		transform.rotation = Quaternion.Euler(startPosObj.eulerAngles);
	}

	public void ActivateOnscreenJoystick (JoystickSide side){
		joystickOn = true;
		leftStickSelected = side == JoystickSide.Left;
	}
	
	public void ActivateTilt (){
		joystickOn = false;
	}
	
	public void SetJoystickSensitivity (float sens){
		// Sensitivity never drops below 0.1.
		joystickSensitivity = Mathf.Max(sens, 0.1f);
	}
	
	public void SetTiltSensitivity (float sens){
		// sens 0.5 gives 1.0 and 2.0 with the default ranges.
		tiltXoff = tiltSensX*(sens + 0.5f);
		tiltYoff = tiltSensY*(sens + 0.5f);
	}
	
	public void SetDifficulty (float lod){
		// Mathf.Lerp clamps lod to 0..1, so the cap stays within 50..120 by default.
		Tvel = Mathf.Lerp(minVel, maxVel, lod);
	}
	
	public void startTurn (Quaternion rot){
		// Turn requests are ignored under autopilot.
		if(!autoPilot){
			turnaroundRot = rot;
			autoTurn = true;
			turnTime = Time.time + autoTurnTimeout;
		}
	}
	
	public void endTurn (){
		if(!autoPilot){
			autoTurn = false;
		}
	}
}

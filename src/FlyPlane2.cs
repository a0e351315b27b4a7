/*
 * Drives a rigidbody plane with physics forces on every fixed step. Steering comes from autopilot,
 * from an on-screen joystick or tilt on mobile, or from input axes elsewhere. The body stays
 * frozen until StartFlying, and an auto-turn begun by startTurn overrides all steering until
 * endTurn or its timeout. The static flying and autoPilot flags are shared by all instances, and
 * the engine sound's pitch follows the vertical input.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

//Better plane controls

public class FlyPlane2 : MonoBehaviour
{

    public
    float startVel = 98.3f;
    public
    float yScale = 5;
    public
    float xScale = 2000;
    public
    float pitch = 500;
    public
    float roll = 3500;
    public
    float upDamping = 1.2f;
    public
    float staticUpDamp = 0.2f;
    public
    float volEngine = 1f;
    private
    float engine = 3000;
    public
    float JSX = 0.5f;
    public
    float JSY = 1f;
    public
    float tiltSensX = 0.8f;
    public
    float tiltSensY = 1.3f;
    public
    float pitchSens = 0.1f;
    public
    float autoTurnRate = 0.5f;
    public
    float autoTurnTimeout = 20.0f;

    private
    float tiltXoff;
    private
    float tiltYoff;

    [System.NonSerialized]
    public static bool flying;
    [System.NonSerialized]
    public static bool autoPilot;

    private float xMove;
    private float yMove;
    private float curPitch= 1f;

    private bool fuseTicking = false;
    private float fuseTime = 0f;

    private Vector3 accRaw;
    private Vector3 tiltVec;
    private Vector3 rotatedTiltVec;

    private Vector3 projV;
    private float tiltValue;
    private bool joystickOn;
    private float joystickSensitivity = 0.5f;
    private Quaternion turnaroundRot = Quaternion.identity;
    private bool autoTurn = false;
    private float turnTime;

    private float autoTime;
    private bool autoTimeStarted = false;
    private float autoClimbDelay = 0.8f;

    private float tempT;
    private bool inIOS;

    public GameObject joystickObjL;
    public GameObject joystickObjR;

    private JoystickNG joystickScrL;
    private JoystickNG joystickScrR;

    private Vector2 stickXY = Vector2.zero;

    private bool leftStickSelected = true;

    public FlyPlane2()
    {
        // The default tilt scale equals what SetTiltSensitivity(0.5) would give.
        tiltXoff = tiltSensX;
        tiltYoff = tiltSensY;
    }

    public IEnumerator Start()
    {
        // Waits a second before fetching the joystick components and resetting the flight state.
        yield return new WaitForSeconds(1);
        joystickScrL = joystickObjL.GetComponent("JoystickNG") as JoystickNG;
        joystickScrR = joystickObjR.GetComponent("JoystickNG") as JoystickNG;

        audio.pitch = 1.0f;
        curPitch = 1f;
        autoPilot = false;
        flying = false;
        autoTurn = false;
        autoTimeStarted = false;

        // Android also counts here, so it uses joystick or tilt input as well.
        inIOS = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;

        // Frozen so physics cannot move the plane before StartFlying.
        rigidbody.constraints = RigidbodyConstraints.FreezeAll;
    }


    public void    FixedUpdate()
    {
        //Rotation towards new direction when turning
        if (autoTurn) {
            // Turns at most autoTurnRate degrees per physics step while thrusting forward, and
            // pushes up when below height 50.
            transform.rotation = Quaternion.RotateTowards( transform.rotation, turnaroundRot, autoTurnRate);
            rigidbody.AddRelativeForce(0,0,engine);

            if (transform.position.y < 50)
                rigidbody.AddRelativeForce(0,100,0);

            if (Time.time > turnTime)
                autoTurn = false;
        }

        else if (flying) {

            if (autoPilot) {
                if (!autoTimeStarted) {
                    autoTimeStarted = true;
                    // Starting the clock one second early makes Clamp01 already 1, so yMove stays
                    // at Lerp(0,-0.7,0.8) = -0.56, a steady nose-up input, while xMove gives a
                    // slight turn.
                    autoTime = Time.time-1;
                }
                xMove = -0.01f;
                yMove = Mathf.Lerp( 0, -0.7f, Mathf.Clamp01( Time.time - autoTime ) * autoClimbDelay );
            }
            else {

                if (inIOS) {
                    if (joystickOn) {
                        // The horizontal stick is halved and the vertical stick inverted, and both
                        // are clamped to ±1.
                        stickXY = leftStickSelected ? joystickScrL.stickPosition : joystickScrR.stickPosition;
                        xMove = Mathf.Clamp(stickXY.x * joystickSensitivity * 0.5f,-1,1);
                        yMove = Mathf.Clamp(-stickXY.y * joystickSensitivity,-1,1);
                    }
                    else {
                        accRaw = Input.acceleration;
                        // The raw accelerometer vector is rotated by INIT.calibrationMatrix before
                        // it is clamped and scaled.
                        rotatedTiltVec = INIT.calibrationMatrix.MultiplyVector(accRaw);
                        xMove = Mathf.Clamp(rotatedTiltVec.x, -1, 1) * tiltXoff;
                        yMove = Mathf.Clamp(rotatedTiltVec.y, -1, 1) * tiltYoff;
                    }
                }
                else {
                    xMove = Mathf.Clamp( Input.GetAxis("Horizontal"), -1, 1) * JSX;
                    yMove = Mathf.Clamp( Input.GetAxis("Vertical"), -1, 1) * JSY;
                }
            }

            // yMove pitches about x, while xMove yaws about y and banks the opposite way about z.
            // Negative yMove pitches the nose up, and the force term then lifts: with yScale 5, a
            // yMove of -0.5 gives 2.5 upward.
            rigidbody.AddRelativeTorque(yMove * pitch, xMove * xScale, xMove * -roll);
            rigidbody.AddRelativeForce(0, yMove * -yScale, engine);

            // Engine pitch eases toward 1 - yMove*pitchSens, so full nose-up input (-1) aims at
            // 1.1.
            curPitch = Mathf.Lerp( curPitch, 1f - yMove*pitchSens, Time.deltaTime );
            audio.pitch = curPitch;

            var lookHoriz = transform.forward;
            lookHoriz.y = 0;
            // Pulls the nose toward level flight. The rate factor staticUpDamp + 1 - |yMove| is
            // 1.2 with no input and 0.2 at full input, so steering outweighs the leveling.
            transform.rotation = Quaternion.Lerp( transform.rotation, Quaternion.LookRotation(lookHoriz), upDamping * Time.deltaTime * (staticUpDamp + (1-Mathf.Abs(yMove)) ));
        }
    }


    public void    StartFlying()
    {
        audio.Play();
        rigidbody.constraints = RigidbodyConstraints.None;
        flying = true;

        // Launch speed is 80 along the nose.
        rigidbody.velocity = rigidbody.transform.forward * 80.0f;
    }

    //Switches off flying mode when the game is terminated or something
    public void    StopFlying()
    {
        flying = false;
        rigidbody.constraints = RigidbodyConstraints.FreezeAll;
    }

    //Activates autopilot, is activated directly if a bomb is dropped
    public void    BombGone()
    {
        autoPilot = true;
    }

    public void    AutopilotOn()
    {
        autoPilot = true;
    }

    public void    SetStartPos( Transform startPosObj)
    {
        transform.position = startPosObj.position;
        transform.rotation = Quaternion.Euler(startPosObj.eulerAngles);
    }

    public void    ActivateOnscreenJoystick( JoystickSide side )
    {
        joystickOn = true;
        leftStickSelected = side == JoystickSide.Left;
    }

    public void    ActivateTilt()
    {
        joystickOn = false;
    }

    public void    SetJoystickSensitivity( float sens)
    {
        // The floor of 0.1 keeps the stick from going dead.
        joystickSensitivity = Mathf.Max(sens, 0.1f);
    }

    public void    SetTiltSensitivity( float sens)
    {
        // A sens of 0 gives half the base tilt scale, 0.5 gives the base scale, and 1 gives one
        // and a half times it.
        tiltXoff = tiltSensX * (sens + 0.5f);
        tiltYoff = tiltSensY * (sens + 0.5f);
    }

    public void    startTurn( Quaternion rot )
    {
        // Ignored under autopilot; the turn lasts at most autoTurnTimeout seconds.
        if (!autoPilot) {
            turnaroundRot = rot;
            autoTurn = true;
            turnTime = Time.time + autoTurnTimeout;
        }
    }

    public void    endTurn()
    {
        if (!autoPilot)
            autoTurn = false;
    }


}

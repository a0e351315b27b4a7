/*
 * Drives a camera that, every physics step, either snaps to or eases toward one of several views:
 * behind the plane, facing an overview point, at an initial position, or frozen. curView holds the
 * view and curStyle the snap-or-ease choice, both as ints. The public handlers only change these
 * two fields, and FixedUpdate acts on them. StartTimer pauses all movement, so a handler can
 * choose a view that takes effect only after the delay.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class CameraFollowPosLevel1 : MonoBehaviour
{
    public Transform plane;

    public Transform overview;
    public Transform initialCamPos;

    public float jumpBackDistance = 70.0f;
    public float minDistance = 28.0f;
    public float maxDistance = 20.0f;
    public float planeDistance = 5.0f;
    public float bombDistance = 10.0f;
    public float defaultDistance = 30.0f;
    public float jumpBackSpeed = 4.0f;
    public float minCamLevel = 1.0f;
    public float verticalOffset = 2.0f;
    public float CamPosSlewRate = 10.0f;
    public float aimpointSlewRate = 8.0f;
    public float aimpointSlewRateDam = 0.001f;
    public float slowTime = 0.001f;
    public float minHaltSpeed = 0.1f;
    public float stoppingSpeed = 0.25f;

    /// <summary>
    /// Static, so every instance shares it; blowupDelay is the pause the handlers pass to
    /// StartTimer before the dam view starts moving.
    /// </summary>
    [System.NonSerialized]
    public static float blowupDelay = 5.0f;
    [System.NonSerialized]
    public static float overViewDelay = 1.0f;
    [System.NonSerialized]
    public static float trackSpeedPlane = 3.5f;
    [System.NonSerialized]
    public static float trackSpeedBomb = 4f;
    [System.NonSerialized]
    public static float trackSpeedDam = 1f;

    Vector3 aimpoint;
    Vector3 eyepoint;

    bool waiting;
    float timeDelay;
    Vector3 curAimpoint;
    float view;
    int curView;
    int curStyle;
    bool bombsAway;
    /// <summary>
    /// Cleared by WatchDam and WatchPlane; together with bombsAway it decides whether the plane
    /// handlers keep following the plane or switch to the dam.
    /// </summary>
    bool bombAlive = true;
    float curDistance = 10.0f;
    Vector3 velocityV = new Vector3(0, 0, 0);
    Vector3 lastPos = new Vector3(0, 0, 0);

    /// <summary>
    /// Default matches no case in SetView, so for the first 0.1 s the camera sits at the current
    /// eyepoint, raised to minCamLevel. It then switches to the slow ThePlaneFirstPos approach,
    /// unless a handler has picked another view in the meantime.
    /// </summary>
    IEnumerator Start()
    {
        curView = (int)CameraLookAt.Default;
        curStyle = (int)CameraStyle.SetView;
        yield return new WaitForSeconds(0.1f);
        if (curView == (int)CameraLookAt.Default)
        {
            curView = (int)CameraLookAt.ThePlaneFirstPos;
            curStyle = (int)CameraStyle.LerpView;
        }
    }

    public virtual void FixedUpdate()
    {
        // During a StartTimer pause the camera holds its last pose even though curView may already
        // name a new view.
        if (waiting)
        {
            if (Time.time >= timeDelay)
            {
                waiting = false;
            }
        }
        else
        {
            if (curStyle == (int)CameraStyle.LerpView)
                LerpView((CameraLookAt)curView);
            else // Set View
                SetView((CameraLookAt)curView);
        }
    }

    /// <summary>
    /// A second call restarts the pause from now rather than adding to it.
    /// </summary>
    public virtual void StartTimer(float delay)
    {
        timeDelay = Time.time + delay;
        waiting = true;
    }

    /// <summary>
    /// Snaps with no easing: planeDistance behind the plane along its forward axis, or
    /// defaultDistance along the forward axis of the overview or initial transform. Freeze and a
    /// missing plane return before placement, so the camera stays put.
    /// </summary>
    public virtual void SetView(CameraLookAt view)
    {
        switch (view)
        {
            case CameraLookAt.ThePlane:
                if (!plane)
                    return;
                aimpoint = plane.position;
                eyepoint = (aimpoint + plane.transform.forward * -planeDistance);
                break;

            case CameraLookAt.TheDam:
                aimpoint = overview.position;
                eyepoint = (aimpoint + overview.transform.forward * defaultDistance);
                break;

            case CameraLookAt.TheDamAnim:
                aimpoint = overview.position;
                eyepoint = (aimpoint + overview.transform.forward * defaultDistance);
                break;

            case CameraLookAt.InitialCamPos:
                aimpoint = initialCamPos.position;
                eyepoint = (aimpoint + initialCamPos.transform.forward * defaultDistance);
                break;

            case CameraLookAt.Freeze:
                // The camera stays where it is.
                return;
        }

        // Place camera (higher than minCamLevel)
        eyepoint = new Vector3(eyepoint.x, Mathf.Max(minCamLevel, eyepoint.y), eyepoint.z);
        transform.position = eyepoint;
        transform.LookAt(aimpoint);
    }

    /// <summary>
    /// Views with no case here, such as TheBomb, leave the camera where it is.
    /// </summary>
    public virtual void LerpView(CameraLookAt view)
    {
        switch (view)
        {
            case CameraLookAt.ThePlaneFirstPos:
                if (!plane)
                    return;
                // slowTime closes 0.1*deltaTime of its gap to 1 each step, which is 0.2% at a 0.02
                // s step. Going from 0.001 to past 0.99 therefore takes about 2300 steps, roughly
                // 46 s, so the approach starts almost still. These public fields are overwritten
                // in place, so the ramp does not restart from their Inspector values.
                slowTime = Mathf.Lerp(slowTime, 1.0f, Time.deltaTime * 0.1f);
                aimpointSlewRateDam = Mathf.Lerp(aimpointSlewRateDam, aimpointSlewRate, Time.deltaTime * slowTime);
                aimpoint = Vector3.Lerp(aimpoint, plane.position, Time.deltaTime * aimpointSlewRateDam);

                if (slowTime > 0.99f)
                    curView = (int)CameraLookAt.ThePlane;

                eyepoint = Vector3.Lerp(eyepoint, (aimpoint + plane.transform.forward * -planeDistance), Time.deltaTime * CamPosSlewRate * slowTime);
                // The lerp only picks a direction, and this resets the eye to exactly
                // planeDistance from aimpoint. If the two points coincide, normalized is zero and
                // the eye lands on the aimpoint.
                eyepoint = aimpoint + (eyepoint - aimpoint).normalized * planeDistance;

                // Place camera (higher than minCamLevel)
                eyepoint = new Vector3(eyepoint.x, Mathf.Max(minCamLevel, eyepoint.y), eyepoint.z);
                // The offset is added after the clamp, so with defaults the camera never sits
                // below 1 + 2 = 3. The stored eyepoint excludes the offset, so the next lerp
                // starts from the unraised point.
                transform.position = eyepoint + new Vector3(0, verticalOffset, 0);
                transform.LookAt(aimpoint);
                break;

            case CameraLookAt.ThePlane:
                if (!plane)
                    return;
                aimpoint = Vector3.Lerp(aimpoint, plane.position, Time.deltaTime * aimpointSlewRate);
                eyepoint = Vector3.Lerp(eyepoint, (aimpoint + plane.transform.forward * -planeDistance), Time.deltaTime * CamPosSlewRate);
                eyepoint = aimpoint + (eyepoint - aimpoint).normalized * planeDistance;

                // Place camera (higher than minCamLevel)
                eyepoint = new Vector3(eyepoint.x, Mathf.Max(minCamLevel, eyepoint.y), eyepoint.z);
                transform.position = eyepoint + new Vector3(0, verticalOffset, 0);
                transform.LookAt(aimpoint);
                break;

            case CameraLookAt.TheDam:
                // Only the aimpoint eases; the eye stays rigidly defaultDistance ahead along the
                // overview's forward axis, whereas the plane views sit behind their target.
                aimpoint = Vector3.Lerp(aimpoint, overview.position, trackSpeedDam * Time.deltaTime);
                eyepoint = aimpoint + overview.transform.forward * defaultDistance;
                // Place camera (higher than minCamLevel)
                eyepoint = new Vector3(eyepoint.x, Mathf.Max(minCamLevel, eyepoint.y), eyepoint.z);
                transform.position = eyepoint + new Vector3(0, verticalOffset, 0);
                transform.LookAt(aimpoint);
                break;

            case CameraLookAt.TheDamAnim:
                aimpoint = Vector3.Lerp(aimpoint, overview.position, trackSpeedDam * Time.deltaTime);
                eyepoint = aimpoint + overview.transform.forward * defaultDistance;
                // Place camera (higher than minCamLevel)
                eyepoint = new Vector3(eyepoint.x, Mathf.Max(minCamLevel, eyepoint.y), eyepoint.z);
                transform.position = eyepoint + new Vector3(0, verticalOffset, 0);
                transform.LookAt(aimpoint);
                break;

            // Glides toward the point ahead that AutopilotOn stored, until the camera is within
            // minHaltSpeed of it.
            case CameraLookAt.Freeze:
                // Each step covers the fraction stoppingSpeed*deltaTime of the remaining gap, so
                // the glide slows near lastPos; rotation is not touched.
                transform.position = Vector3.Lerp(transform.position, lastPos, stoppingSpeed * Time.deltaTime);

                if ((transform.position - lastPos).magnitude < minHaltSpeed)
                {
                    // SetView's Freeze case leaves the camera where it is from here.
                    curStyle = (int)CameraStyle.SetView;
                }
                break;
        }
    }

    /// <summary>
    /// TheBomb has no case in SetView or LerpView, so the camera holds its pose until another
    /// handler changes the view.
    /// </summary>
    public virtual void BombGone(float dropTime)
    {
        bombsAway = true;
        curView = (int)CameraLookAt.TheBomb;
        curStyle = (int)CameraStyle.LerpView;
    }

    /// <summary>
    /// While a dropped bomb is still alive, the camera keeps following the plane at once. Otherwise
    /// it targets the dam but first holds still for blowupDelay. PlaneHitSomething and PlaneDamaged
    /// apply the same rule.
    /// </summary>
    public virtual void PlaneExploded(float damage)
    {
        if (bombsAway && bombAlive)
        {
            curView = (int)CameraLookAt.ThePlane;
            curStyle = (int)CameraStyle.LerpView;
        }
        else
        {
            curView = (int)CameraLookAt.TheDam;
            curStyle = (int)CameraStyle.LerpView;
            StartTimer(blowupDelay);
        }
    }

    public virtual void BombBlewUpWithPlane(float timeOfImpact)
    {
        curView = (int)CameraLookAt.TheDam;
        curStyle = (int)CameraStyle.LerpView;
        StartTimer(blowupDelay);
    }

    public virtual void BombBlewUpPlane(float timeOfImpact)
    {
        curView = (int)CameraLookAt.TheDam;
        curStyle = (int)CameraStyle.LerpView;
        StartTimer(blowupDelay);
    }

    public virtual void PlaneHitSomething(string objectTag)
    {
        if (bombsAway && bombAlive)
        {
            curView = (int)CameraLookAt.ThePlane;
            curStyle = (int)CameraStyle.LerpView;
        }
        else
        {
            curView = (int)CameraLookAt.TheDam;
            curStyle = (int)CameraStyle.LerpView;
            StartTimer(blowupDelay);
        }
    }

    public virtual void PlaneDamaged(float timeOfImpact)
    {
        if (bombsAway && bombAlive)
        {
            curView = (int)CameraLookAt.ThePlane;
            curStyle = (int)CameraStyle.LerpView;
        }
        else
        {
            curView = (int)CameraLookAt.TheDam;
            curStyle = (int)CameraStyle.LerpView;
            StartTimer(blowupDelay);
        }
    }

    /// <summary>
    /// Each call adds jumpBackDistance again, so with defaults planeDistance goes 5, 75, 145 over
    /// two calls.
    /// </summary>
    public virtual void MoveBack()
    {
        bombDistance += jumpBackDistance;
        defaultDistance += jumpBackDistance;
        planeDistance += jumpBackDistance;
    }

    /// <summary>
    /// The Now variants switch view without the blowupDelay pause and leave bombAlive alone.
    /// </summary>
    public virtual void WatchDam(float targetDistance)
    {
        bombAlive = false;
        curView = (int)CameraLookAt.TheDam;
        curStyle = (int)CameraStyle.LerpView;
        StartTimer(blowupDelay);
    }

    public virtual void WatchDamNow()
    {
        curView = (int)CameraLookAt.TheDam;
        curStyle = (int)CameraStyle.LerpView;
    }

    public virtual void WatchPlane(float targetDistance)
    {
        bombAlive = false;
        curView = (int)CameraLookAt.ThePlane;
        curStyle = (int)CameraStyle.LerpView;
        StartTimer(blowupDelay);
    }

    public virtual void WatchPlaneNow()
    {
        curView = (int)CameraLookAt.ThePlane;
        curStyle = (int)CameraStyle.LerpView;
    }

    /// <summary>
    /// curView is unchanged, so the next unpaused step moves the camera again according to the
    /// current view.
    /// </summary>
    public virtual void SetUpBehindPlane()
    {
        transform.position = overview.position;
        transform.LookAt(plane.position);
    }

    /// <summary>
    /// From (0, 10, 0) facing (0, 0.6, 0.8), the target is (0, 130, 160), and resetting y gives (0,
    /// 10, 160); LerpView's Freeze case then glides there.
    /// </summary>
    public virtual void AutopilotOn()
    {
        lastPos = transform.position + transform.forward * 200.0f;
        lastPos.y = transform.position.y;
        curView = (int)CameraLookAt.Freeze;
        curStyle = (int)CameraStyle.LerpView;
    }

    /// <summary>
    /// Mathf.Lerp clamps lod to 0..1, so lod 0 gives 28, lod 1 gives 20 and lod 0.5 gives 24.
    /// </summary>
    public virtual void SetDifficulty(float lod)
    {
        planeDistance = Mathf.Lerp(minDistance, maxDistance, lod);
    }

    /// <summary>
    /// This uses SetView's Freeze case, which stops the camera in place immediately instead of
    /// gliding.
    /// </summary>
    public virtual void StopFlying()
    {
        curView = (int)CameraLookAt.Freeze;
        curStyle = (int)CameraStyle.SetView;
    }

    public virtual void Main()
    {
    }
}

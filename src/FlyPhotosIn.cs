/*
 * Animates a photo object along eased, optionally arched paths between its saved home pose, two
 * targets under the main camera and folder targets, and lets one photo at a time be featured. Each
 * move calls StartAnim, which only records the endpoints and resets progress; FixedUpdate then
 * advances progress and applies the pose each physics step. The static someoneMoving flag is set
 * by any StartAnim or Abort and cleared when a move finishes, and while it is set Selected does
 * nothing on every instance. Returning home needs the home pose saved first, through InitPhotos or
 * SavePos.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

//Moves the photo around

public class FlyPhotosIn : MonoBehaviour
{
    /// <summary>
    /// Seconds FlyPhoto holds the photo at the second camera target before its second leg; SetDelay
    /// overrides it.
    /// </summary>
    private float delay = 3.0f;

    private
    float flySpeed = 0.3f;

    private Transform target1;
    private Transform target2;

    private Vector3 curPos = new Vector3( 0,  0,  0);

    /// <summary>
    /// Animation progress from 0 to 1; FixedUpdate moves the photo only while it is below 1.
    /// </summary>
    private float animPtr;

    private bool moving;
    private float rate;

    private Vector3 startPoint = new Vector3( 0,  0,  0);
    private Vector3 endPoint   = new Vector3( 0,  0,  0);
    private Vector3 midPoint   = new Vector3( 0,  0,  0);

    private Quaternion fromRot;
    private Quaternion toRot;
    private Quaternion curAng;

    private bool moved;
    private bool aborted;

    private Vector3 posHome;
    private Quaternion rotHome;

    private bool storedHome;

    /// <summary>
    /// Chooses whether FixedUpdate writes the world pose or the parent-local pose; Abort does not
    /// set it, so it keeps whatever the previous StartAnim chose.
    /// </summary>
    private bool global = true;

    private bool paused;

    private Vector3 curLocation;
    private Quaternion curRotation;

    /// <summary>
    /// True while this photo sits at the featured target; Selected toggles on it.
    /// </summary>
    private bool featured;

    /// <summary>
    /// Shared by all instances, so one photo's move blocks selection on every photo.
    /// </summary>
    [System.NonSerialized]
    public static bool someoneMoving;

    public FlyPhotosIn()
    {
        // Progress per second: 1/0.3 is about 3.33, so each move lasts roughly 0.3 seconds.
        rate = 1f/flySpeed;
    }

    public void Start()
    {
        // Both targets are looked up by name among the main camera's children.
        target1 = Camera.main.transform.Find("PhotoTarget1");
        target2 = Camera.main.transform.Find("PhotoTarget2");
    }

    public void    SetDelay( float d) { delay = d; }

    public void    Selected()
    {
        // Ignored outside photo display mode and while this or any other photo is animating.
        if (FocusPhotos.displayPhotoMode && !moving && !someoneMoving) {
            // Reaches every photo under the same parent, this one included, so any other featured
            // photo flies back before this one toggles.
            transform.parent.BroadcastMessage("MyTurnNow", transform );

            if (featured) WasDeselected();
            else WasSelected();
        }
    }

    public void    MyTurnNow( Transform trans )
    {
        if (trans != transform && featured) WasDeselected();
    }

    public void    WasSelected()
    {
        // Remembers the pose that WasDeselected flies back to.
        curLocation = transform.position;
        curRotation = transform.rotation;

        MovePhoto(target2);

        featured = true;
    }

    public void    WasDeselected()
    {
        moved = true;
        aborted = false;
        StartAnim( transform.position, curLocation, new Vector3( 0,  0,  0), transform.rotation, curRotation, true);

        featured = false;
    }

    /// <summary>
    /// Only runs once the photo has moved. It heads toward the folder's photoTarget, snaps to the
    /// saved home pose after two seconds, and closes the folder two seconds later. Setting aborted
    /// stops a FlyPhoto that is still waiting from starting its second leg.
    /// </summary>
    public IEnumerator Abort ( Transform folder )
    {
        if (moved) {
            Transform locTarget = folder.Find("photoTarget");
            folder.SendMessage("Open");

            aborted = true;
            animPtr = 0;
            moving = true;
            someoneMoving = true;

            startPoint = transform.position;
            endPoint   = locTarget.position;
            midPoint   = Vector3.Lerp( startPoint, endPoint, 0.5f );
            fromRot    = transform.rotation;
            toRot      = locTarget.rotation;

            yield return new WaitForSeconds(2);

            ResetPos();

            yield return new WaitForSeconds(2);

            moved = false;
            folder.SendMessage("Close");
        }
    }

    public void    MovePhoto( Transform target )
    {
        moved = true;
        aborted = false;

        StartAnim( transform.position, target.position, new Vector3( 0,  0,  0), transform.rotation, target.rotation, true);
    }

    public void    ReplacePhoto()
    {
        aborted = false;
        StartAnim( transform.position, posHome, new Vector3( 0,  0,  0), transform.rotation, rotHome, true);

        moved = false;

        featured = false;
    }

    /// <summary>
    /// Shows the photo and flies it from the first camera target to the second. After waiting delay
    /// seconds it flies on to target3, unless Abort ran during the wait.
    /// </summary>
    public IEnumerator FlyPhoto( Transform target3 )
    {
        renderer.enabled = true;
        moved = true;
        aborted = false;

        StartAnim( target1.position, target2.position, new Vector3( 0,  0,  0), target1.rotation, target2.rotation, true);
        if (aborted) yield break;

        if (!aborted) yield return new WaitForSeconds(delay);
        if (aborted) yield break;
        if (!aborted)
        StartAnim( target2.position,  target3.position, new Vector3( 0,  0,  0),  target2.rotation,  target3.rotation, true);

    }

    /// <summary>
    /// The midpoint is halfway plus offset, and the curve passes halfway between the straight
    /// midpoint and that point. For example, (0,15,0) lifts the middle of the path by 7.5 units.
    /// </summary>
    public void    StartAnim( Vector3 startP, Vector3 endP, Vector3 offset, Quaternion startR, Quaternion endR, bool useGlobal)
    {
        startPoint = startP;
        endPoint   = endP;
        midPoint   = Vector3.Lerp( startPoint, endPoint, 0.5f ) + offset;

        fromRot    = startR;
        toRot      = endR;

        animPtr = 0;

        global  = useGlobal;

        moving  = true;
        someoneMoving = true;
    }

    public void    FlyPhotoIn()
    {
        renderer.enabled = true;
        moved = true;
        aborted = false;

        // The z offset of 2 bows the path by 1 unit along world z at its middle.
        if (!aborted)
        StartAnim( target1.position, target2.position, new Vector3( 0,  0,  2), target1.rotation, target2.rotation, true);
    }

    public void    FlyPhotoOut( Transform folder)
    {
        Transform locTarget = folder.Find("photoTarget");

        if (moved) {
            // Home is stored in local space, so both the start pose and the animation use local
            // values; the offset raises the return path.
            StartAnim( transform.localPosition, posHome, new Vector3( 0,  15,  0), transform.localRotation, rotHome, false);
            moved = false;
        }
    }

    public void    StorePhotos( Transform folder)
    {
        Transform locTarget = folder.Find("photoTarget");
        folder.SendMessage("Open");

        if (moved) {
            StartAnim( transform.localPosition, posHome, new Vector3( 0,  15,  0), transform.localRotation, rotHome, false);
            moved = false;
        }
    }

    /// <summary>
    /// Places the photo on the folder's photoTarget and records that pose as its home.
    /// </summary>
    public void    InitPhotos( Transform folder)
    {
        Transform locTarget = folder.Find("photoTarget");
        transform.position = locTarget.position;
        transform.rotation = locTarget.rotation;

        SavePos();
    }

    public void    FixedUpdate()
    {
        if (animPtr < 1) {
            if (moving && !paused) {
                // Inside FixedUpdate, Time.deltaTime is the fixed step length.
                animPtr += Time.deltaTime * rate;

                if (animPtr > 1) {
                    moving = false;
                    someoneMoving = false;
                }

                else {
                    // The eased factor (cos(πt+π)+1)/2 is 0, 0.5 and 1 at t = 0, 0.5 and 1, so
                    // motion is slow at both ends. It blends two lerps through the midpoint to
                    // trace a curve, and rotation uses the same easing.
                    curPos = Vector3.Lerp( Vector3.Lerp( startPoint, midPoint, animPtr ), Vector3.Lerp( midPoint, endPoint, animPtr ), (Mathf.Cos(animPtr * Mathf.PI + Mathf.PI)+1) * 0.5f );
                    curAng = Quaternion.Lerp( fromRot, toRot, (Mathf.Cos(animPtr * Mathf.PI + Mathf.PI)+1) * 0.5f);
                }

                if (global) {
                    transform.position = curPos;
                    transform.rotation = curAng;
                    // Scale is reset to one on every animated step.
                    transform.localScale = Vector3.one;
                }
                else {
                    transform.localPosition = curPos;
                    transform.localRotation = curAng;
                    transform.localScale = Vector3.one;
                }
            }
        }
    }

    public void    SavePos()
    {
        posHome = transform.localPosition;
        rotHome = transform.localRotation;

        storedHome = true;
    }

    public void   ResetPos()
    {
        // Does nothing until a home pose has been saved; ForcedResetPos skips this check.
        if (storedHome) {
            transform.localPosition = posHome;
            transform.localRotation = rotHome;
        }

    }

    public void    ForcedResetPos()
    {
        transform.localPosition = posHome;
        transform.localRotation = rotHome;
    }

    /// <summary>
    /// Freezes progress without clearing moving, so someoneMoving stays set while paused.
    /// </summary>
    public void    Pause()
    {
        paused = true;
    }

    public void    Resume()
    {
        paused = false;
    }

    public void    Hide()
    {
        renderer.enabled = false;
    }

    public void    UnHide()
    {
        renderer.enabled = true;
    }

}

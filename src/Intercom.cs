/*
 * Plays spoken altitude and lateness callouts while this object stays inside trigger volumes
 * tagged LineupBox or TooLateBox. Start derives six height thresholds from targetHeight and the
 * shared gap, looks up each clip's GameObject by scene name, and takes the parent transform as the
 * plane. OnTriggerStay is rate-limited by nextMessage and falls silent for good once BombGone sets
 * bombsAway. Within a callout, alternateMessage or firstLate picks between two phrasings.
 */
using UnityEngine;

[System.Serializable]
public class Intercom : MonoBehaviour
{
	public GameObject wereTooHighSkipperObj;
	public GameObject wereTooHighObj;
	public GameObject downObj;
	public GameObject downALittleObj;
	public GameObject steadyObj;
	public GameObject thatsFineObj;
	public GameObject upALittleObj;
	public GameObject upObj;
	public GameObject pullUpObj;
	public GameObject itsTooLateSkipperObj;
	public GameObject weWontMakeItObj;
	private float minTimeDelay = 2.0f;
	private float maxTimeDelay = 3.0f;
	/// <summary>
	/// Static, so every Intercom shares one gap; a change only reaches thresholds computed by a
	/// later Start.
	/// </summary>
	[System.NonSerialized] public static float gap = 1.20f;
	public float targetHeight = 27.5F;
	public float headingTarget = 142;
	public float headingDev = 20;
	public float vol = 0.8F;
	public float pitchThreshold = 4;
	private float nextMessage;
	private float h1;
	private float h2;
	private float h3;
	private float h4;
	private float h5;
	private float h6;
	private float playerHeight;
	private float playerVSpeed;
	private bool firstLate = true;
	private Transform plane;
	private bool bombsAway = false;
	private bool alternateMessage = false;
 
	public virtual void  Start (){
		// With the defaults 27.5 and 1.2 this gives h1 34.7, h2 29.9, h3 28.7, h4 26.3, h5 25.1,
		// h6 20.3.
		h1 = targetHeight + gap*6;
		h2 = targetHeight + gap*2;
		h3 = targetHeight + gap;
		h4 = targetHeight - gap;
		h5 = targetHeight - gap*2;
		h6 = targetHeight - gap*6;
		
		LoadMessageObjects();
		// The parent must carry a Rigidbody, since OnTriggerStay reads its vertical velocity.
		plane = transform.parent;
	}

    public virtual void BombGone(float dropTime)
    {
        // bombsAway is never reset here, so every later callout of both kinds stops.
        bombsAway = true;
    }

	
	/// <summary>
	/// A name not found leaves that field as set in the Inspector.
	/// </summary>
	public virtual void  LoadMessageObjects (){
		if(GameObject.Find("WereTooHighSkipper"))
			wereTooHighSkipperObj = GameObject.Find("WereTooHighSkipper");

		if(GameObject.Find("WereTooHigh"))
			wereTooHighObj = GameObject.Find("WereTooHigh");

		if(GameObject.Find("Down"))
			downObj = GameObject.Find("Down");

		if(GameObject.Find("DownALittle"))
			downALittleObj = GameObject.Find("DownALittle");

		if(GameObject.Find("Steady"))
			steadyObj = GameObject.Find("Steady");

		if(GameObject.Find("ThatsFine"))
			thatsFineObj = GameObject.Find("ThatsFine");

		if(GameObject.Find("UpaLittle"))
			upALittleObj = GameObject.Find("UpaLittle");

		if(GameObject.Find("Up"))
			upObj = GameObject.Find("Up");

		if(GameObject.Find("PullUp"))
			pullUpObj = GameObject.Find("PullUp");

		if(GameObject.Find("ItsTooLateSkipper"))
			itsTooLateSkipperObj = GameObject.Find("ItsTooLateSkipper");

		if(GameObject.Find("WeWontMakeIt"))
			weWontMakeItObj = GameObject.Find("WeWontMakeIt");
	}
 
	public virtual void  OnTriggerStay ( Collider collision  ){
		if((Time.time > nextMessage) && !bombsAway)
		{
			//Report height
			if(collision.gameObject.tag == "LineupBox") //LineupBox is trigger volume positioned above bombsight
			{			
				audio.pitch = 1;
				
				// Flips with roughly 70% chance, so the phrasing varies without strictly
				// alternating.
				if(Random.value > 0.3F)
					alternateMessage = !alternateMessage;
				//only communicate when bombsite roughly on target
				if(Mathf.Abs(transform.eulerAngles.y - headingTarget)+360 < (headingDev+360) && 
				Mathf.Abs(transform.eulerAngles.x - 180)-180 > -pitchThreshold){
				
					// Reaching here needs the yaw within headingDev of headingTarget (the added
					// 360s cancel) and the pitch within pitchThreshold of level: x of 2 or 358
					// gives |x-180| of 178, above 176, but x of 10 gives 170 and stays silent.
					playerHeight = transform.position.y;
					playerVSpeed = plane.rigidbody.velocity.y;
					
					// Bands are tested top down, so order matters: each branch assumes the ones
					// above failed. Middle bands also need a vertical speed sign, so a band can be
					// skipped and a lower branch or none may speak; below h2 only, so above it a
					// plane that is not climbing hears nothing.
					if(playerHeight > h1)
					{
						if(alternateMessage)
						{
							// Each clip gets pitch 1 and the shared vol before playing.
							wereTooHighSkipperObj.audio.pitch = 1;
							wereTooHighSkipperObj.audio.volume = vol;
							wereTooHighSkipperObj.audio.Play();
						}
						else
						{
							wereTooHighObj.audio.pitch = 1;
							wereTooHighObj.audio.volume = vol;
							wereTooHighObj.audio.Play();
						}
					}
					
						
					else if(playerHeight > h2 && playerVSpeed > 0)
					{

						// Covers heights above h2 up to h1, but only while climbing.
						if(alternateMessage)
						{
							downObj.audio.pitch = 1;
							downObj.audio.volume = vol;
							downObj.audio.Play();
						}
						else
						{
							wereTooHighObj.audio.pitch = 1;
							wereTooHighObj.audio.volume = vol;
							wereTooHighObj.audio.Play();
						}
					}
					
					else if(playerHeight > h3 && playerVSpeed > 0)
					{

						if(alternateMessage)
						{
							downObj.audio.pitch = 1;
							downObj.audio.volume = vol;
							downObj.audio.Play();
						}
						else
						{
							downALittleObj.audio.pitch = 1;
							downALittleObj.audio.volume = vol;
							downALittleObj.audio.Play();
						}
					}
					else if(playerHeight > h4 && playerHeight < h2 && Mathf.Abs(playerVSpeed) < 2)
					{

						// Reached only when the climbing branches above failed: at height 29 with
						// speed 1, the h3 branch wins instead, so this band mostly speaks at speed
						// 0 or below, or at h3 or lower.
						if(alternateMessage)
						{
							steadyObj.audio.pitch = 1;
							steadyObj.audio.volume = vol;
							steadyObj.audio.Play();
						}
						else
						{
							thatsFineObj.audio.pitch = 1;
							thatsFineObj.audio.volume = vol;
							thatsFineObj.audio.Play();
						}
					}
					else if(playerHeight > h5 && playerHeight < h2 && playerVSpeed < 0)
					{

						if(alternateMessage)
						{
							// Sinking between h5 and h2; a sinking plane above h4 but still slower
							// than 2 already took the steady branch.
							upALittleObj.audio.pitch = 1;
							upALittleObj.audio.volume = vol;
							upALittleObj.audio.Play();
						}
						else
						{
							upObj.audio.pitch = 1;
							upObj.audio.volume = vol;
							upObj.audio.Play();
						}
					}
					else if(playerHeight > h6 && playerHeight < h2 && playerVSpeed < 0)
					{

						if(alternateMessage)
						{
							// Sinking between h6 and h5, the deeper band.
							upObj.audio.pitch = 1;
							upObj.audio.volume = vol;
							upObj.audio.Play();
						}
						else
						{
							pullUpObj.audio.pitch = 1;
							pullUpObj.audio.volume = vol;
							pullUpObj.audio.Play();
						}
					}
					else if(playerHeight < h2 && playerVSpeed < 0)
					{
						// Only heights at or below h6 with a falling plane get here, so there is
						// no alternate phrase.
						pullUpObj.audio.pitch = 1;
						pullUpObj.audio.volume = vol;
						pullUpObj.audio.Play();
					}
				}
			}
			
			//Report too late
			else if(collision.gameObject.tag == "TooLateBox") //TooLateBox is trigger volume positioned in front of bombsight 
			{
				// No wraparound here: with 142 and 20, yaw must lie strictly between 122 and 162.
				if(Mathf.Abs((transform.eulerAngles.y - headingTarget)) < headingDev)
				{
					if(firstLate)
					{
						itsTooLateSkipperObj.audio.pitch = 1;
						itsTooLateSkipperObj.audio.volume = vol;
						itsTooLateSkipperObj.audio.Play();
					}
					else
					{
						weWontMakeItObj.audio.pitch = 1;
						weWontMakeItObj.audio.volume = vol;
						weWontMakeItObj.audio.Play();
					}
					
					// The two late phrases alternate strictly, starting with the first.
					firstLate = !firstLate;
				}
			}
			
			// Runs on any trigger stay once the delay has passed, even with another tag or off
			// heading, so no callout follows for 2 to 3 seconds.
			nextMessage = Time.time + Random.Range(minTimeDelay, maxTimeDelay);
		}
	}
}

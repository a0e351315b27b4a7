/*
 * Each physics step eases this object toward one anchor, chosen by curPos: the plane, the main
 * camera or damRefTransform. It copies the anchor's rotation outright. The message methods switch
 * anchors, and state 0 falls back to the camera once the plane is gone.
 */
using UnityEngine;
using System.Collections;

public class MoveEars : MonoBehaviour
{
	public Transform plane;
	
	public Transform damRefTransform;
	
	public float posVel = 0;
	public float rotVel = 0;
	public float lerpSpeed = 1;
	
	private int curPos = 0;
	
	// Use this for initialization
	public void Start ()
	{
		curPos = 0;
	}
	
	public void FixedUpdate ()
	{
		switch(curPos){
			case 0:
				if(plane)
				{
					// Lerp by Time.deltaTime*lerpSpeed closes a fraction of the gap each step.
					// With a 0.02 second step and lerpSpeed 1, that is 2% of the remaining
					// distance.
					transform.position = Vector3.Lerp(transform.position, plane.position, Time.deltaTime*lerpSpeed);
					transform.rotation = plane.rotation;
				}
				else
				{
					curPos = 1;
				}
				break;
			case 1:
				transform.position = Vector3.Lerp(transform.position, Camera.main.transform.position, Time.deltaTime*lerpSpeed);
				transform.rotation = Camera.main.transform.rotation;
				break;
			case 2:
				if(damRefTransform)
				{
					transform.position = Vector3.Lerp(transform.position, damRefTransform.position, Time.deltaTime*lerpSpeed);
					transform.rotation = damRefTransform.rotation;
				}
				break;
			default:
				break;
		}
		
	}
	
	public void AudioFollowCamera()
	{
		curPos = 1;
	}
	
	public void BombGone(float dropTime)
	{
		curPos = 1;
	}
	
	public void DamGone()
	{
		curPos = 2;
	}

	public IEnumerator Stop()
	{
		// In the two named scenes Stop does nothing. Elsewhere it switches to the dam anchor after
		// two seconds.
		if(Application.loadedLevelName != "Getting There" && Application.loadedLevelName != "Heading Home")
		{
			yield return new WaitForSeconds(2);
			curPos = 2;
		}
	}
}

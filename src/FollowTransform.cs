using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour {
	// tranform to copy position to
	public Transform targetTransform;
	public bool faceForward;
	// transform information to use
	private Transform thisTransform;
	
	
	public void Start ()
	{
		// Cached once so Update skips the transform lookup each frame.
		thisTransform = transform;
	}
	
	public void Update ()
	{
		// targetTransform must be assigned, or this throws every frame.
		thisTransform.position = targetTransform.position;
		if (faceForward) {
			thisTransform.forward = targetTransform.forward;
		}
	}
}

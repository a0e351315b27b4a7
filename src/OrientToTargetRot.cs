/*
 * Each physics step, eases this object's rotation a Damping-scaled fraction toward Target's
 * rotation.
 */
using UnityEngine;

[System.Serializable]
public class OrientToTargetRot : MonoBehaviour
{
	public Transform Target;
	
	public float Damping = 5.0f;
	
	public void FixedUpdate()
	  {
		transform.rotation = Quaternion.Lerp(transform.rotation, Target.rotation, Damping * Time.deltaTime);
	  }  
}

/*
 * Places this object three units below the aircraft but never lower than height 2, tilted halfway
 * between the aircraft's level heading and its full rotation. When there is no aircraft, it hides
 * the shadow instead.
 */
using UnityEngine;

[System.Serializable]
public class PlaneShadowMove : MonoBehaviour
{
	public Transform aircraft;
	public Transform shadow;
	
	public void FixedUpdate()
	 {
		if (aircraft)
		 {
		  	transform.position = new Vector3(aircraft.transform.position.x, Mathf.Max(aircraft.transform.position.y - 3, 2), aircraft.transform.position.z);
			transform.rotation = Quaternion.Lerp(Quaternion.Euler(0, aircraft.transform.rotation.eulerAngles.y, 0), aircraft.rotation, 0.5f);
		 }
		else shadow.gameObject.active = false;
	 }
}

/*
 * While the player stays inside this trigger, sets linear fog that thickens as the player nears
 * this object, and turns fog off when the player leaves.
 */
using UnityEngine;

[System.Serializable]
public class OutsidetheBox : MonoBehaviour
{
	public Transform playerObj;
	
	public Transform worldCentre;
	
	public float minDist = 1000.0f;
	
	public float maxDist = 1200.0f;
	
	public float boxX;
	
	public float boxY;
	
	static public float dist;
	
	static public float dens;
	
	public void OnTriggerStay(Collider collision)
	 {
		if (collision.gameObject.tag == "Player" && playerObj && worldCentre)
		 {
			dist = Vector3.Distance(collision.transform.position, transform.position);
			
			// With maxDist passed first, dens is 0 at maxDist or beyond and 1 at minDist or
			// closer; e.g. dist 1100 gives 0.5, so fog runs from 50 to 500.
			dens = Mathf.InverseLerp(maxDist, minDist, dist);
			RenderSettings.fog = true;
			RenderSettings.fogMode = FogMode.Linear;
			RenderSettings.fogStartDistance = Mathf.Max((dens * 100), 1.0f);
			RenderSettings.fogEndDistance = Mathf.Max((dens * 1000), 100.0f);
		 }
	 } 
	 
	 public void OnTriggerExit(Collider collision)
	 {
		if (collision.gameObject.tag == "Player" && playerObj && worldCentre)
		 {
			RenderSettings.fog = false;
		}
	  }	
}

/*
 * Each physics step copies the fixed aim point's position while keeping its height at least
 * minHeight, so a point at y 20 sits at y 34.
 */
using UnityEngine;

public class MoveGunnerAimPoint : MonoBehaviour
{
	public Transform fixedAimPoint;
	
	public float minHeight = 34.0f;
	
	public void Start () 
	{
		if(GameObject.Find("GunnerAimPointFixed"))		fixedAimPoint = GameObject.Find("GunnerAimPointFixed").transform;
	}
	
	public void FixedUpdate () 
	{
		if(fixedAimPoint)		transform.position = new Vector3(fixedAimPoint.position.x, Mathf.Max(fixedAimPoint.position.y, minHeight), fixedAimPoint.position.z);
	}
}

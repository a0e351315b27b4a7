/*
 * Each physics step keeps this object on the aircraft, shaken randomly up to three units while
 * MachineGunnerFlying.fireing is set.
 */
using UnityEngine;

[System.Serializable]
public class FlyGun : MonoBehaviour {

	public Transform aircraft;

	public void FixedUpdate (){
		if(aircraft){
			transform.position = aircraft.position;
			
			if(MachineGunnerFlying.fireing){
				transform.position=aircraft.position + Random.insideUnitSphere*3;
			}
			
			
		}
		
	}

}

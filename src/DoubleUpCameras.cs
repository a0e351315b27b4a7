/*
 * Copies the main camera's position and rotation on every physics step until ExplosionCameraOff
 * deactivates this object.
 */
using UnityEngine;

[System.Serializable]
public class DoubleUpCameras : MonoBehaviour {

	void Start () {
		gameObject.active = true;
	}
	
	void FixedUpdate (){
		transform.position = Camera.mainCamera.transform.position;
		transform.rotation = Camera.mainCamera.transform.rotation;
	}
	
	void ExplosionCameraOff ( ) {
		gameObject.active = false;
	}

	public void Main() {}
}

/*
 * Makes an object selectable by the main camera. LookingAt receives the name of the object now
 * viewed. When that is this object, it enables child colliders and broadcasts Activate; otherwise
 * it disables them and broadcasts Deactivate.
 */
using UnityEngine;

[System.Serializable]
public class Focus : UnityEngine.MonoBehaviour {
	public float cameraDistance = 8.0f;
	public bool cameraLocked = true;
	private Transform target;
	
	public System.Collections.IEnumerator Selected (){
		Camera.main.SendMessage("SetDistance", cameraDistance);
		Camera.main.SendMessage("SetLock", cameraLocked);
		// Waits one frame so the distance and lock settings are in place before LookAtMe.
		yield return null;
		Camera.main.SendMessage("LookAtMe", transform);
	}
	
	public void LookingAt (string objName){
		if(objName == transform.name)
		{
			SwitchColliders(true);
			// SwitchColliders also covers this object's own transform, so the own-collider setting
			// must come after it.
			if(transform.collider)
				transform.collider.enabled = false;
			gameObject.BroadcastMessage("Activate", 0, SendMessageOptions.DontRequireReceiver);
		}
		else if(objName == "Desk")
		{
			SwitchColliders(false);
			if(transform.collider)
				transform.collider.enabled = true;
			gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			SwitchColliders(false);
			if(transform.collider)
				transform.collider.enabled = false;
			gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void SwitchColliders (bool state){
		Component[] childObjs = gameObject.GetComponentsInChildren(typeof(Transform));
		 foreach(Transform child in childObjs) if(child.collider)
		   child.collider.enabled = state;
	}
}

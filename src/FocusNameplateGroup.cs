/*
 * Moves the camera to a nameplate group when it is selected and switches child colliders as the
 * camera's focus changes. Selected sends distance and lock, waits a frame and then sends LookAtMe
 * with this transform. LookingAt enables the children only when the focus name matches this
 * object. Desk makes the group itself clickable again, and any other name disables both.
 */
using UnityEngine;
using System.Collections;

public class FocusNameplateGroup : MonoBehaviour {

	public float cameraDistance = 8;
	
	public bool cameraLocked = true;
	private Transform target;
	
	public IEnumerator Selected() {
		
		Camera.main.SendMessage ("SetDistance", cameraDistance);
		Camera.main.SendMessage ("SetLock", cameraLocked);

		yield return null;
		
		Camera.main.SendMessage ("LookAtMe", transform);
		
	}
	
	public void LookingAt (string objName) {
		if (objName == transform.name) {
			SwitchColliders(true);
			
			if(transform.collider) transform.collider.enabled = false; 			// no collider on whitepaper
			gameObject.BroadcastMessage("Activate", 0, SendMessageOptions.DontRequireReceiver);
		}
		else if (objName == "Desk") {
			SwitchColliders(false);
			
			if(transform.collider) transform.collider.enabled = true;
			gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);
		}
		else {
			SwitchColliders(false);

			if(transform.collider) transform.collider.enabled = false; 			// no collider on whitepaper
			gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// This object's own Transform is in the array too, so LookingAt sets the group collider after
	/// calling this.
	/// </summary>
	public void SwitchColliders(bool state) {
		
		// switch collider state
		Component[] components = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach (Transform child in components) {
			if (child.collider) child.collider.enabled = state;
		}
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Focus behaviour for a desk object: gazing at it enables its child colliders and highlight,
/// gazing at the desk releases it.
/// </summary>
[System.Serializable]
public class FocusAH : MonoBehaviour {


	public float cameraDistance = 8;
	public bool cameraLocked = true;

	// Player as target
	private Transform target;
	private bool isSelected;


	//Player goes for interaction
	public virtual IEnumerator Selected() {
		// Both camera messages must arrive before LookAtMe, which is sent a frame later.
		Camera.main.SendMessage("SetDistance", cameraDistance);
		Camera.main.SendMessage("SetLock", cameraLocked);

		yield return null;	// let other messages go first

		// Camera rotates towards target
		Camera.main.SendMessage("LookAtMe", transform);

	}


	// Activates book when the 'crosshair' is look at it
	public virtual void LookingAt(string objName) {
		// Only an exact name match selects this object; "Desk" means the player looked away from
		// every object.
		if(objName == transform.name) {
			// Activate Colliders of Gameobject
			SwitchColliders(true);
			// The object's own collider is switched off while focused so the crosshair can reach
			// the child colliders behind it.
			if(transform.collider)
				transform.collider.enabled = false;

			// Highlight Interactable GameObject Children
			gameObject.BroadcastMessage("Activate", 0, SendMessageOptions.DontRequireReceiver);

			isSelected = true;
		}
		else if(objName == "Desk") {
			// Desable Colliders of Gameobject
			SwitchColliders(false);
			if(transform.collider)
				transform.collider.enabled = true;

			// Turn off Interactable GameObject Highlight
			gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);

			// Only an object that was actually selected sends StoreCurrentPlayerPrefs, so looking
			// from another object to the desk does not save.
			if(isSelected)
				LoosingControl();

			isSelected = false;
		}
		else {
			// Desable Colliders of Gameobject
			SwitchColliders(false);
			if(transform.collider)
				transform.collider.enabled = false;

			// Turn off Interactable GameObject Highlight
			gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);
		}
	}


	// Desable enable All colliders of thr Book's children
	public virtual void SwitchColliders(bool state) {
		// GetComponentsInChildren includes this object's own Transform, so its collider is toggled
		// here too and then overridden by the caller.
		Component[] components = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach(Transform child in components) {
			if(child.collider) {
				child.collider.enabled = state;
			}
		}
	}


	public virtual void LoosingControl() {
		gameObject.SendMessageUpwards("StoreCurrentPlayerPrefs");
	}


	public virtual void Main() {
	}


}

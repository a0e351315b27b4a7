using UnityEngine;
using System.Collections;

/// <summary>
/// Drawer focus: same gaze handling as the other desk objects, plus closing the drawer when the
/// player looks back at the desk.
/// </summary>
[System.Serializable]
public class FocusDrawer : MonoBehaviour {

	public float cameraDistance = 8;
	public bool cameraLocked = true;
	
	// Player as target
	private Transform target;

	//Player goes for interaction
	public virtual IEnumerator Selected() {
		// Distance and lock are sent one frame ahead of LookAtMe so the camera uses them when it
		// turns.
		Camera.main.SendMessage("SetDistance", cameraDistance);
		Camera.main.SendMessage("SetLock", cameraLocked);
		
		yield return null;	// let other messages go first
		
		// Camera rotates towards target
		Camera.main.SendMessage("LookAtMe", transform);
		
	}


	// Activates book when the 'crosshair' is look at it
	public virtual void LookingAt(string objName) {
		// Selection relies on the crosshair reporting this GameObject's exact name.
		if(objName == transform.name) {
			// Activate Colliders of Gameobject
			SwitchColliders(true);
			// Disabling the drawer's own collider lets rays hit the interactable children inside
			// it.
			if(transform.collider)
				transform.collider.enabled = false;
			
			// Highlight Interactable GameObject Children
			gameObject.BroadcastMessage("Activate", 0, SendMessageOptions.DontRequireReceiver);
		}
		else if(objName == "Desk") {
			// Desable Colliders of Gameobject
			SwitchColliders(false);
			if(transform.collider)
				transform.collider.enabled = true;

			// Turn off Interactable GameObject Highlight
			gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);

			//Close Drawer
			gameObject.SendMessageUpwards("CloseDrawer");
		} else {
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
		// Turn off/on colliders
		Component[] components = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach(Transform child in components) {
			if(child.collider) {
				child.collider.enabled = state;
			}
		}
	}


	public virtual void Main() {
	}

}

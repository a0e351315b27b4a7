/*
 * Spreads a folder's photos onto the desk and flies them back, gated by fState.
 * ActivatePhotoFolders makes the folder ready. Selected acts only when it is ready: it moves the
 * camera, shows the photos, hides the second row and starts SpreadPhotos a second later. Looking
 * at Desk while the folder is not off removes the photos, sends StackFolders up the hierarchy and
 * turns the folder off. photosActive belongs to this folder, while the static photosShowing and
 * displayPhotoMode are shared by every instance.
 */
using UnityEngine;
using System.Collections;


public class FocusPhotos : MonoBehaviour {
	
	public float cameraDistance = 12;
	
	public bool cameraLocked = true;
	public Transform[] photos;
	public Transform[] target1;
	public Transform[] photosToHide; // second row
	Transform target;
	
	bool aborted = false;
	private folderState fState = folderState.off;
	
	private bool photosActive;
	/// <summary>
	/// Static flags are shared by every FocusPhotos, so the last folder to write one sets it for
	/// all.
	/// </summary>
	static public bool photosShowing;
	static public bool displayPhotoMode;
	
	public IEnumerator Selected() {
		// Nothing happens until ActivatePhotoFolders has run, which
		// FocusMapgroup.ActivateAllFolders sends after a brief.
		if(fState == folderState.ready) {
			Camera.main.SendMessage ("SetDistance", cameraDistance);
			Camera.main.SendMessage ("SetLock", cameraLocked);
			Camera.main.SendMessage ("LookAtMe", transform);
			
			UnhidePhotos();
			HideUnusedPhotos();
						
			// The state becomes active before the one-second wait, so a second Selected during
			// that wait does nothing.
			fState = folderState.active;
			yield return new WaitForSeconds(1);
			StartCoroutine(SpreadPhotos());
			displayPhotoMode = true;
		}
		
	}
	
	public void UnhidePhotos () {
		
		for (int i=0; i<photos.Length; i++) {
			if (photos[i]) {
				photos[i].gameObject.active = true;
				photos[i].renderer.enabled = true;
			}
		}
	}
	
	public void HideUnusedPhotos () {
		for (int i=0; i< photosToHide.Length; i++) {
			if(photosToHide[i]) {
				photosToHide[i].gameObject.active = false;
			}
		}
	}
	
	public IEnumerator LookingAt (string objName) {
		if (objName == transform.name) {
			((OpenFolder)gameObject.GetComponent( typeof(OpenFolder) )).Open();
			SwitchColliders(true);
		}
		else if (objName == "Desk" && fState != folderState.off) {
			SwitchColliders(false);
			
			if(photosActive) {
				StartCoroutine(RemovePhotos());
				// StackFolders is held back two seconds while RemovePhotos starts flying the
				// photos out.
				yield return new WaitForSeconds(2);
			}
			displayPhotoMode = false; 
			gameObject.SendMessageUpwards("StackFolders");
			fState = folderState.off;
		}
		
	}
	
	public void ActivatePhotoFolders() {
		
		fState = folderState.ready;
	}
	
	public void DeactivatePhotoFolders() {
		
		fState = folderState.off;
	}
	
	public IEnumerator SpreadPhotos() {
		
		float delayTime = 0.4f;
		// Both flags go true before the first photo moves, so CloseIfOpen or Desk can remove a
		// spread that is still underway.
		photosActive = true;
		photosShowing = true;
		
		// Runs backwards from the last photo; the i<target1.Length test skips indices past the
		// targets, so with 5 photos and 3 targets photos 2, 1, 0 move, 0.4 s apart.
		for (int i=photos.Length-1;i>=0;i--) {
			if (i<target1.Length) {
				photos[i].SendMessage("MovePhoto", target1[i]);
				if (aborted) break;
				yield return new WaitForSeconds(delayTime);
			}
		}
	}
		
	public void SwitchColliders(bool state) {
		
		// switch collider state
		Component[] components = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach (Transform child in components) {
			if (child.collider) child.collider.enabled = state;
		}
	}
	
	public void CloseIfOpen () {
		// With no photos out, this only clears displayPhotoMode.
		if(photosActive)
			StartCoroutine(RemovePhotos());
		displayPhotoMode = false;
	}
	
	public IEnumerator RemovePhotos() {
		Transform deskGroup;
		Vector3 position;
		Transform target;
		
		if(photosActive) {
			yield return new WaitForSeconds(0.2f);
		
			// Each photo's target steps 0.1 along x and z and 0.01 up.
			position = new Vector3(0.1f,0.01f,0.1f);
		
			target = null;
			deskGroup = null;
		
			// Photos leave one at a time, 0.2 s apart, and photosActive is checked again after
			// each wait.
			for (int i=0;i<photos.Length;i++) {
				if(aborted)
					break;
				deskGroup = transform;
				target = deskGroup.Find("photoTarget");
				yield return new WaitForSeconds(0.2f);
				if(photosActive) {
					if(aborted)
						break;
					// Translate works in the target's own axes and it turns 3 degrees after each
					// step, so each later step moves along an axis turned a further 3 degrees.
					target.transform.Translate(position);
					target.transform.Rotate(0,3,0);
					photos[i].SendMessage("FlyPhotoOut", deskGroup);
				};
			};
			// The folder closes a second after the last photo, and both flags clear only then.
			yield return new WaitForSeconds(1);
			((OpenFolder)gameObject.GetComponent( typeof(OpenFolder) )).Close();
			photosActive = false;
			photosShowing = false;
		}
			
	}
	
}

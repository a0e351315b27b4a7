using UnityEngine;
using System.Collections;

/// <summary>
/// Manual focus: moves the book to the desk, pages through one texture per page, and opens a
/// product page after the last page.
/// </summary>
[System.Serializable]
public class FocusLordeliaDBManual : MonoBehaviour {

	public float cameraDistance = 8;
	public bool cameraLocked = true;

	// an array to hold the page textures
	public Texture[] textureMap;

	public Transform leftPage;
	public Transform rightPage;
	public Transform turningPage;
	public int currentPage = 0;

	// private materials of the GameObject
	Material[] mats;

	// Player as target
	private Transform target;
	private bool away;


	//Player goes for interaction
	public virtual IEnumerator Selected() {
		// Both pages and currentPage are reset to the first page each selection.
		currentPage = 0;
		SetTexture(leftPage, 0, 1);
		SetTexture(rightPage, 0, 1);
		Camera.main.SendMessage("SetDistance", cameraDistance);
		Camera.main.SendMessage("SetLock", cameraLocked);


		// MakeRoom is sent to parents before the move so the desk space is cleared while the book
		// travels.
		gameObject.SendMessageUpwards("MakeRoom");
		animation.Play("LordeliaMoveToDesk");
		// away records that the book is on the desk, so LordeliaMoveUp only plays once per
		// selection.
		away = true;

		// let other messages go first and Lordelia moves back before he moves up to look cool
		yield return new WaitForSeconds(animation.GetClip("LordeliaMoveToDesk").length);

		// Camera rotates towards target
		Camera.main.SendMessage("LookAtMe", transform);

	}

	
	// Activates book when the 'crosshair' is look at it
	public virtual void LookingAt(string objName) {
		if(objName == transform.name) {
			// Activate Colliders of Gameobject
			SwitchColliders(true);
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

			// Looking at the desk or anything else plays LordeliaMoveUp only if the book had moved
			// to the desk.
			if(away) {
				away = false;
				animation.Play("LordeliaMoveUp");
			
			}
		}
		else {
			// Desable Colliders of Gameobject
			SwitchColliders(false);
			if(transform.collider)
				transform.collider.enabled = false;

			// Turn off Interactable GameObject Highlight
			gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);

			if(away) {
				away = false;
				animation.Play("LordeliaMoveUp");
			
			}
		}
	}


	public virtual void MoveLordeliaBookBack() {
		// Clearing away here prevents a later gaze change from also playing LordeliaMoveUp.
		away = false;
		animation.Play("LordeliaMoveFromDesk");
	}


	public virtual void CloseLordeliaBook() {
		animation.Play("closeLordeliaDB");
	}


	public virtual void OpenLordeliaBook() {
		animation.Play("openLordeliaDB");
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



	//Trigger right page animation
	public virtual IEnumerator pageL() {

		// Each page has its own texture, so the last page index is textureMap.Length - 1.
		if(currentPage < textureMap.Length - 1 && !animation.isPlaying) {
			currentPage += 1;

			// new page on top of turning page
			SetTexture(turningPage, currentPage, 1);
			// The turning page shows the old page on material 0 and the new one on material 1, one
			// face per side.
			SetTexture(turningPage, currentPage - 1, 0);
			turningPage.renderer.enabled = true;

			// play animation
			animation.Play("pageturnL");

			// replace right page with new page
			SetTexture(rightPage, currentPage, 1);

			// wait for animation to complete then swap faces
			yield return new WaitForSeconds(animation.GetClip("pageturnL").length);
			SetTexture(leftPage, currentPage, 1);
			turningPage.renderer.enabled = false;
		} else if(currentPage == textureMap.Length - 1)
			Application.OpenURL("http://www.shop.example/webapp/wcs/stores/servlet/ProductDisplay?catalogId=10001&storeId=10001&productId=44861&langId=-1");
	}



	//Trigger left page animation
	public virtual IEnumerator pageR() {

		if(currentPage > 0 && !animation.isPlaying) {
			currentPage -= 1;

			SetTexture(turningPage, currentPage, 0);
			SetTexture(turningPage, currentPage + 1, 1);
			turningPage.renderer.enabled = true;
			animation.Play("pageturnR");
			SetTexture(leftPage, currentPage, 1);
			yield return new WaitForSeconds(animation.GetClip("pageturnR").length);
			SetTexture(rightPage, currentPage, 1);
			turningPage.renderer.enabled = false;
		}
	}



	//Changes the materials of the gameobject.
	public virtual void SetTexture(Transform trans, int page, int mat) {

		mats = trans.renderer.materials;
		// page indexes textureMap directly, so it must stay within 0 to textureMap.Length - 1.
		mats[mat].mainTexture = textureMap[page];
	}


	public virtual void Main() {
	}

}

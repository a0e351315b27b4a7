using UnityEngine;
using System.Collections;
using System.Collections.Generic;



/// <summary>
/// Logbook focus: text entries are rendered page by page into two alternating textures, with page
/// turns animated on three page meshes.
/// </summary>
[System.Serializable]
public class FocusBook1 : MonoBehaviour {

	public float cameraDistance = 8;
	public bool cameraLocked = true;

	public Texture[] textureMap;
	public RenderTexture renderTexture;

	public Transform leftPage;
	public Transform rightPage;
	public Transform turningPage;
	public int currentPage = 0;
	public int maxPages = 6;
	public GameObject LogbookTextGUI;
	public string[] logText;
	public string tempText = string.Empty;
	public int numTextItemsPerPage = 2;

	// private materials of the GameObject
	Material[] mats;

	// Player as target
	private Transform target;
	private bool open;
	private float numTextItemsf;


	public virtual void Start() {
		// Calculate number of logbook pages from size of text array
		numTextItemsf = numTextItemsPerPage;
		// Page count is rounded up so a partial last page still shows, e.g. 5 entries at 2 per
		// page gives 3 pages; the float copy avoids integer division.
		maxPages = Mathf.CeilToInt((logText.Length/numTextItemsf));
	}



	//Initialize the start book pages
	public virtual void InitBook() {
		// Only two textures exist, so even pages draw into textureMap[0] and odd pages into
		// textureMap[1].
		CreateBookPage(currentPage, (Texture2D) textureMap[currentPage % 2]);
		CreateBookPage(currentPage + 1, (Texture2D) textureMap[(currentPage + 1) % 2]);
	}



	//Player goes for interaction
	public virtual IEnumerator Selected() {
		Camera.main.SendMessage("SetDistance", cameraDistance);
		Camera.main.SendMessage("SetLock", cameraLocked);

		yield return null;	// let other messages go first

		// Camera rotates towards target
		Camera.main.SendMessage("LookAtMe", transform);

		// Pages are rendered after the camera message, so every selection re-renders from the
		// current page.
		InitBook();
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


			// Animate Book Cover (open)
			if(!open) {
				// The open flag keeps the cover animation from restarting while the book stays in
				// view.
				animation.Play("open");
				open = true;
			}


		}
		else if(objName == "Desk") {
			// Desable Colliders of Gameobject
			SwitchColliders(false);
			if(transform.collider)
				transform.collider.enabled = true;

			// Turn off Interactable GameObject Highlight
			gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);

			// Animate Book Cover (close)
			if(open) {
				animation.Play("close");
				open = false;
			}


		}
		else {
			// Desable Colliders of Gameobject
			SwitchColliders(false);
			if(transform.collider)
				transform.collider.enabled = false;

			// Turn off Interactable GameObject Highlight
			gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);

			// Animate Book Cover (close)
			if(open) {
				animation.Play("close");
				open = false;
			}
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


	//Trigger right page animation
	public virtual IEnumerator pageR() {

		// Turning is refused while any animation plays, so a second click cannot overwrite a
		// texture mid-turn.
		if(currentPage < maxPages && !animation.isPlaying) {
			currentPage += 1;

			// Create new page
			CreateBookPage(currentPage, (Texture2D) textureMap[currentPage % 2]);

			// new page on top of turning page
			SetTexture(turningPage, currentPage, 1);
			turningPage.renderer.enabled = true;

			// play animation
			animation.Play("pageturnL");

			// replace right page with new page
			SetTexture(rightPage, currentPage, 1);

			// wait for animation to complete then swap faces
			yield return new WaitForSeconds(animation.GetClip("pageturnL").length);
			SetTexture(leftPage, currentPage, 1);
			turningPage.renderer.enabled = false;
		}

	}



	//Trigger left page animation
	public virtual IEnumerator pageL() {

		if(currentPage > 0 && !animation.isPlaying) {
			currentPage -= 1;

			CreateBookPage(currentPage, (Texture2D) textureMap[currentPage % 2]);
			SetTexture(turningPage, currentPage, 0);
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

		// Renderer.materials returns instanced copies for this renderer, so changing them does not
		// touch the shared material.
		mats = trans.renderer.materials;
		mats[mat].mainTexture = textureMap[page % 2];
	}


	
	//Creates the book page.
	public virtual void CreateBookPage(int pageNum, Texture2D targetTexture) {

		// Entries for page n are indices n*perPage up to but excluding (n+1)*perPage, e.g. page 2
		// at 2 per page takes entries 4 and 5.
		int linkPointer = pageNum * numTextItemsPerPage;
		int startBit = linkPointer + numTextItemsPerPage;
		tempText = string.Empty;


		// Loop through text array
		int b = linkPointer;
		// The length check lets the last page hold fewer entries, or none at all.
		while(b < startBit && b < logText.Length) {

			tempText = tempText + (logText[b] + '\n');
			b +=1;
		}

		// RenderText must have drawn into renderTexture before ReadPixels copies the active render
		// texture into the page texture.
		LogbookTextGUI.SendMessage("RenderText", tempText);
		RenderTexture.active = renderTexture;
		targetTexture.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
		// Apply uploads the pixels read on the CPU side to the GPU; without it the page would
		// still show the old text.
		targetTexture.Apply();
	}


	public virtual void Main() {
	}


}

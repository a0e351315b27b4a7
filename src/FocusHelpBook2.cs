/*
 * Turns a text asset into a paged 3D help book. The text is split at '^', and each page number
 * shows two entries, left and right. Each entry is drawn through a hidden GUI group into a render
 * texture, and the result is copied into one of two alternating textures on the left, right and
 * turning page meshes. Start sets camera values by screen width and, after a delay, builds the
 * first spread. LookingAt reacts to focus changes by opening or closing the book and toggling
 * colliders. The four page-turn coroutines each refuse to run while an animation plays, rebuild
 * the target texture, and swap textures when the turn clip ends.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class FocusHelpBook2 : MonoBehaviour
{
	public Transform extraHelpTransform;
	public TextAsset helpText;
	public string tempText = string.Empty;
	public string[] helpTextArray;
	public string[] pageTextArray;
	public int pageNum;
	public float margin = 0.05f;
	public int textLineLen = 100;
	public float cameraDistance = 8;
	public bool cameraLocked = true;
	[NonSerialized]
	public static bool cameraPanLocked = true;
	[NonSerialized]
	public static bool rotatingText;
	public Texture2D[] textureMap;
	public RenderTexture renderTexture;
	public Transform leftPage;
	public Transform rightPage;
	public Transform turningPage;
	public int currentPage;
	public int maxPages = 6;
	public GameObject GUIGroup;
	public GameObject GUITextToUseL;
	public GameObject GUITextToUseR;
	public GameObject GUITextTITLE;
	public GameObject GUIbackground;
	public GameObject GUIcamera;
	public GameObject textureObjectL;
	public GameObject textureObjectR;
	public Texture2D[] pictureArray;
	public bool[] pictureAtTop;
	public GameObject ContentsColliderObj;
	public GameObject BookmarkObj;
	/// <summary>
	/// Holds the material array most recently fetched by SetTexture.
	/// </summary>
	Material[] mats;
	Transform target;
	bool open = false;
	bool away = false;
	GameObject textureObject;
	bool lookingAtMe = false;
	
	public virtual void Start()
	{
		helpTextArray = helpText.text.Split(new Char[]{'^'});
		// Each page number covers two entries, at pageNum*2 and pageNum*2+1. For example, 7
		// entries give 7/2+1 = 4 pages.
		maxPages = helpTextArray.Length / 2 + 1;
		StartCoroutine(DelayedInit());
		SetForPlatform();
	}
	
	public virtual IEnumerator DelayedInit()
	{
		yield return new WaitForSeconds(2);
		StartCoroutine(InitBook());
	}
	
	public virtual IEnumerator InitBook()
	{
		// Both calls render the same page's text. The first fills texture slot currentPage%2 and
		// the second fills the other slot, so both faces start out matching.
		StartCoroutine(CreateBookPage(currentPage, currentPage));
		yield return typeof(WaitForEndOfFrame);
		StartCoroutine(CreateBookPage(currentPage, currentPage + 1));
	}
	
	public virtual IEnumerator Selected()
	{
		// Plain SendMessage expects the main camera to have receivers for these three messages.
		Camera.main.SendMessage("SetDistance", cameraDistance);
		Camera.main.SendMessage("SetLock", cameraLocked);
		// LookAtMe is sent one frame after the distance and lock settings.
		yield return null;
		Camera.main.SendMessage("LookAtMe", transform);
	}
	
	public virtual IEnumerator LookingAt(string objName)
	{
		// There are three cases: this book gained focus, the desk gained focus, or some other
		// object did. Only the desk case re-enables this book's own collider and returns the book
		// if it was moved away.
		if (objName == transform.name) {
			SwitchColliders(true);
			if (transform.collider) {
				transform.collider.enabled = false;
			}
			gameObject.BroadcastMessage("Activate", 0, SendMessageOptions.DontRequireReceiver);
			if (open == false) {
				OpenHelpBook();
			}
			// The staggered help popup runs only when the title page is showing.
			if (currentPage == 0) {
				StartCoroutine(DelayedHelpPopup(2));
			}
			INIT.portraitAllowed = true;
			lookingAtMe = true;
			// The bookmark state is decided three seconds later from the currentPage at that
			// moment, and it is shown only past page 1.
			yield return new WaitForSeconds(3);
			if (currentPage > 1) {
				BookmarkObj.active = true;
			}
			else {
				BookmarkObj.active = false;
			}
		}
		else {
			if (objName == "Desk") {
				lookingAtMe = false;
				if (rotatingText) {
					BroadcastMessage("StopRotateText");
				}
				SwitchColliders(false);
				if (transform.collider) {
					transform.collider.enabled = true;
				}
				gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);
				if (open) {
					CloseHelpBook();
				}
				if (away) {
					StartCoroutine(PutHelpBookBack());
				}
				INIT.portraitAllowed = false;
				INIT.inPortrait = false;
				BookmarkObj.active = false;
			}
			else {
				lookingAtMe = false;
				if (rotatingText) {
					BroadcastMessage("StopRotateText");
				}
				SwitchColliders(false);
				if (transform.collider) {
					transform.collider.enabled = false;
				}
				gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);
				if (open) {
					animation.Play("close");
					open = false;
				}
				INIT.portraitAllowed = false;
				INIT.inPortrait = false;
				BookmarkObj.active = false;
			}
		}
	}
	
	public virtual IEnumerator DelayedHelpPopup(float del)
	{
		yield return new WaitForSeconds(del);
		BroadcastMessage("RotateText", SendMessageOptions.DontRequireReceiver);
		// Sends HelpText to each child of extraHelpTransform in turn, one second apart.
		var childEnumerator = UnityRuntimeServices.GetEnumerator(extraHelpTransform);
		while (childEnumerator.MoveNext()) {
			object item = childEnumerator.Current;
			var child = (item as Transform) ?? (Transform)RuntimeServices.Coerce(item, typeof(Transform));
			child.SendMessage("HelpText", SendMessageOptions.DontRequireReceiver);
			UnityRuntimeServices.Update(childEnumerator, child);
			yield return new WaitForSeconds(1);
		}
	}
	
	public virtual void OpenHelpBook()
	{
		open = true;
		animation.Play("open");
	}
	
	public virtual void CloseHelpBook()
	{
		open = false;
		animation.Play("close");
	}
	
	public virtual void MoveBooksAway()
	{
		StartCoroutine(MoveHelpBookAway());
	}
	
	public virtual IEnumerator MoveHelpBookAway()
	{
		// Waits a fixed two seconds if any clip is playing, not until that clip ends.
		if (animation.isPlaying) {
			yield return new WaitForSeconds(2);
		}
		away = true;
		animation.Play("MoveHelpBookOver");
	}
	
	public virtual IEnumerator PutHelpBookBack()
	{
		// Cleared before the wait, so a focus change during the wait won't start another return.
		away = false;
		if (animation.isPlaying) {
			yield return new WaitForSeconds(2);
		}
		animation.Play("MoveHelpBookBack");
	}
	
	public virtual void SwitchColliders(bool state)
	{
		var tArray = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach (Transform child in tArray) {
			// Colliders tagged Contents are skipped here; ContentsColliders controls them.
			if (child.collider && child.tag != "Contents") {
				child.collider.enabled = state;
			}
		}
	}
	
	public virtual IEnumerator pageR()
	{
		// Stops at maxPages-1. The turning mesh gets the new page on material 1 and the old slot
		// on material 0, so its two faces show both sides of the turn.
		if (currentPage < maxPages - 1 && !animation.isPlaying) {
			currentPage++;
			StartCoroutine(CreateBookPage(currentPage, currentPage));
			SetTexture(turningPage, currentPage, 1);
			SetTexture(turningPage, currentPage - 1, 0);
			turningPage.renderer.enabled = true;
			animation.Play("pageturnL");
			SetTexture(rightPage, currentPage, 1);
			yield return new WaitForSeconds(animation.GetClip("pageturnL").length);
			// Once the clip has finished, the left page also shows the new slot and the turning
			// mesh is hidden.
			SetTexture(leftPage, currentPage, 1);
			turningPage.renderer.enabled = false;
		}
	}
	
	public virtual IEnumerator pageL()
	{
		if (currentPage > 0 && !animation.isPlaying) {
			currentPage--;
			StartCoroutine(CreateBookPage(currentPage, currentPage));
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
	
	public virtual IEnumerator GotoPageNum(int pNum)
	{
		bool usePrev = false;
		// Only pNum above maxPages is rejected, so pNum equal to maxPages still proceeds.
		if (pNum > maxPages || animation.isPlaying) {
			yield break;
		}
		// Odd targets are rounded down to even, and pageR adds the last step. For example, pNum 5
		// builds page 4, sets currentPage to 4, and then pageR moves to 5.
		if (pNum % 2 == 1) {
			usePrev = true;
			pNum--;
		}
		StartCoroutine(CreateBookPage(pNum, pNum));
		SetTexture(turningPage, pNum, 1);
		// The back face always uses slot 1%2 = 1, whatever page was showing.
		SetTexture(turningPage, 1, 0);
		turningPage.renderer.enabled = true;
		animation.Play("pageturnL");
		SetTexture(rightPage, pNum, 1);
		yield return new WaitForSeconds(animation.GetClip("pageturnL").length);
		SetTexture(leftPage, pNum, 1);
		turningPage.renderer.enabled = false;
		currentPage = pNum;
		if (usePrev == true) {
			yield return null;
			// Two frames pass before pageR, which does nothing unless its own isPlaying check
			// passes.
			yield return null;
			StartCoroutine(pageR());
		}
	}
	
	public virtual IEnumerator GotoContents()
	{
		bool usePrev = false;
		// Contents is page 1. If the current page is odd, the target becomes 2 and pageL steps
		// back to 1. For example, currentPage 3 builds page 2, then pageL lands on 1.
		var pNum = 1;
		if (pNum > maxPages || animation.isPlaying) {
			yield break;
		}
		if (currentPage % 2 == 1) {
			usePrev = true;
			pNum = 2;
		}
		StartCoroutine(CreateBookPage(pNum, pNum));
		SetTexture(turningPage, pNum, 0);
		SetTexture(turningPage, currentPage, 1);
		turningPage.renderer.enabled = true;
		animation.Play("pageturnR");
		SetTexture(leftPage, pNum, 1);
		yield return new WaitForSeconds(animation.GetClip("pageturnR").length);
		SetTexture(rightPage, pNum, 1);
		turningPage.renderer.enabled = false;
		currentPage = pNum;
		if (usePrev == true) {
			yield return null;
			yield return null;
			StartCoroutine(pageL());
		}
	}
	
	public virtual void SetTexture(Transform trans, int page, int mat)
	{
		mats = trans.renderer.materials;
		// There are only two textures, so pages of the same parity share one. Pages 2 and 4 both
		// use textureMap[0], which means a texture's content is whatever was last rendered into
		// it.
		mats[mat].mainTexture = textureMap[page % 2];
	}
	
	//need this because we want to have certain colliders only available during different stages
	public virtual void ContentsColliders(bool state)
	{
		// Unlike SwitchColliders, this toggles every collider under ContentsColliderObj, tag or
		// not.
		var tArray = ContentsColliderObj.GetComponentsInChildren(typeof(Transform));
		foreach (Transform child in tArray) {
			if (child.collider) {
				child.collider.enabled = state;
			}
		}
	}
	
	/// <summary>
	/// pageNum picks the entries to draw; curPage only picks the texture slot. For example, pageNum
	/// 3 draws entries 6 and 7.
	/// </summary>
	public virtual IEnumerator CreateBookPage(int pageNum, int curPage)
	{
		if (rotatingText) {
			BroadcastMessage("StopRotateText");
		}
		if (pageNum == 1) {
			ContentsColliders(true);
		}
		else {
			ContentsColliders(false);
		}
		if (pageNum > 1) {
			BookmarkObj.active = true;
		}
		else {
			BookmarkObj.active = false;
		}
		// The GUI group is active only while rendering and is turned off again after the pixels
		// are read.
		GUIGroup.SetActiveRecursively(true);
		textureObjectL.active = false;
		textureObjectR.active = false;
		// Both sides are cleared first, so an entry index past the array leaves that side blank.
		GUITextToUseL.SendMessage("RenderText", String.Empty);
		GUITextToUseR.SendMessage("RenderText", String.Empty);
		var i = 0;
		while (i < 2) {
			if (pageNum * 2 + i < helpTextArray.Length) {
				// Page 0 is the title spread. It hides the body text, shows the title text, and
				// still places pictures for entries 0 and 1.
				if (pageNum == 0) {
					GUITextToUseL.active = false;
					GUITextToUseR.active = false;
					GUITextTITLE.active = true;
					GUITextTITLE.SendMessage("RenderText", "THE DAMBUSTERS\n\nOperation Chastise\n\nHELP");
					PlacePicture(pageNum * 2 + i);
					i++;
					continue;
				}
				if (pageNum * 2 + i < helpTextArray.Length) {
					PlacePicture(pageNum * 2 + i);
					// Each entry is split at carriage returns. Each line is wrapped to
					// textLineLen, and the lines are rejoined with newlines.
					pageTextArray = helpTextArray[pageNum * 2 + i].Split(new Char[]{'\r'});
					tempText = String.Empty;
					var lineIndex = 0;
					var lineCount = pageTextArray.Length;
					while (lineIndex < lineCount) {
						pageTextArray[lineIndex] = WrapText.Wrap(pageTextArray[lineIndex], textLineLen);
						tempText = tempText + (pageTextArray[lineIndex] + "\n");
						lineIndex++;
					}
					GUITextTITLE.active = false;
					if (i == 0) {
						GUITextToUseL.SendMessage("RenderText", tempText);
					}
					else {
						GUITextToUseR.SendMessage("RenderText", tempText);
					}
				}
			}
			i++;
		}
		yield return typeof(WaitForEndOfFrame);
		// Copies the full render texture from its origin into the chosen slot. Apply then uploads
		// the pixels, which also changes every page mesh already using that texture.
		RenderTexture.active = renderTexture;
		textureMap[curPage % 2].ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
		textureMap[curPage % 2].Apply();
		GUIGroup.SetActiveRecursively(false);
	}
	
	public virtual void PlacePicture(int pageNum)
	{
		// Even entry indexes use the left picture object and odd ones the right, matching the text
		// sides.
		if (pageNum % 2 == 0) {
			textureObject = textureObjectL;
		}
		else {
			textureObject = textureObjectR;
		}
		// The picture index equals the text entry index. A missing or null picture hides the
		// object.
		if (pageNum < pictureArray.Length) {
			if (pictureArray[pageNum]) {
				textureObject.active = true;
				// Entry 0's picture sits on the left, vertically centred, at twice the height of
				// other pictures.
				if (pageNum == 0) {
					float tp = -1.697f;
					Vector3 position = textureObject.transform.localPosition;
					position.x = tp;
					textureObject.transform.localPosition = position;
					position = textureObject.transform.localPosition;
					position.y = 0;
					textureObject.transform.localPosition = position;
					textureObject.transform.localScale = new Vector3(.371f, 0.742f, .371f);
				}
				else {
					// Other pictures go to y = 1.2 or -1.2, as chosen by GetPos, at half the title
					// picture's height.
					float p = GetPos(pageNum);
					Vector3 position = textureObject.transform.localPosition;
					position.y = p;
					textureObject.transform.localPosition = position;
					textureObject.transform.localScale = new Vector3(.371f, .371f, .371f);
					if (pageNum % 2 == 0) {
						float tpLeft = -1.697f;
						position = textureObject.transform.localPosition;
						position.x = tpLeft;
						textureObject.transform.localPosition = position;
					}
					else {
						float tpRight = 1.697f;
						position = textureObject.transform.localPosition;
						position.x = tpRight;
						textureObject.transform.localPosition = position;
					}
				}
				textureObject.renderer.materials[0].mainTexture = pictureArray[pageNum];
				return;
			}
			textureObject.active = false;
			return;
		}
		textureObject.active = false;
	}
	
	public virtual float GetPos(int pageNum)
	{
		// Entries with no pictureAtTop flag go to the bottom, -1.2.
		if (pageNum >= pictureAtTop.Length) {
			return -1.2f;
		}
		// dd picture to the top else to the bottom
		if (pictureAtTop[pageNum]) {
			return 1.2f;
		}
		return -1.2f;
	}
	
	public virtual void SetForPlatform()
	{
		// Every branch sets cameraDistance to 10; only cameraPanLocked differs. It is unlocked for
		// widths up to 960 and for exactly 1136. It is locked for 961–1024 and for any other width
		// above 1024, so 1025–1135 fall to the last branch.
		if (320 >= Screen.width) {
			cameraDistance = 10;
			cameraPanLocked = false;
		}
		else {
			if (320 < Screen.width && 480 >= Screen.width) {
				cameraDistance = 10;
				cameraPanLocked = false;
			}
			else {
				if (480 < Screen.width && 960 >= Screen.width) {
					cameraDistance = 10;
					cameraPanLocked = false;
				}
				else {
					if (960 < Screen.width && 1024 >= Screen.width) {
						cameraDistance = 10f;
						cameraPanLocked = true;
					}
					else {
						if (1136 == Screen.width) {
							cameraDistance = 10f;
							cameraPanLocked = false;
						}
						else {
							cameraDistance = 10f;
							cameraPanLocked = true;
						}
					}
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
	
	
}

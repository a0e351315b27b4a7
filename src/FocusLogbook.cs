/*
 * Drives a logbook object that fills GUI text objects with entries from INIT.logbookData and
 * copies the rendered result from renderTexture into one of two alternating textures. Those
 * textures are mapped onto the left, right and turning page meshes while the page-turn, open/close
 * and move clips play. LookingAt reacts to whichever object the camera focuses on: it toggles
 * colliders, broadcasts Activate or Deactivate, and opens or closes the book. RefreshLogbook sets
 * maxPages and builds the first two pages, and pageR and pageL build each newly shown page as they
 * turn.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FocusLogbook : MonoBehaviour
{
	public float cameraDistance = 8.0f;

	public bool cameraLocked = true;

	/// <summary>
	/// Two entries are used, chosen by page parity: even pages draw into element 0 and odd pages
	/// into element 1, so the pages on either side of a turn hold different textures.
	/// </summary>
	public Texture2D[] textureMap;

	public RenderTexture renderTexture;

	public Transform leftPage;

	public Transform rightPage;

	public Transform turningPage;

	public int currentPage;

	public int maxPages = 6;

	public GameObject GUIGroup;

	public GameObject[] GUITextToUse;

	public GameObject GUIbackground;

	public GameObject GUIcamera;

	public string tempText = string.Empty;

	public int numTextItemsPerPage = 16;

	private Material[] mats;

	private Transform target;

	private bool open;

	private bool away;

	/// <summary>
	/// A float copy of numTextItemsPerPage, so the page-count division is not an integer division.
	/// </summary>
	private float numTextItemsf;

	private string[] lineTextArray;

	private string[] outputTextArray;

	public virtual void Start()
	{
	}

	public virtual void DelayedInit()
	{
	}

	public virtual void RefreshLogbook()
	{
		numTextItemsf = numTextItemsPerPage;
		// Example: 35 entries at 16 per page gives 35 / 16.0 = 2.1875, which rounds up to 3 pages.
		// Zero entries gives 0 pages.
		maxPages = Mathf.CeilToInt(INIT.logbookData.Count / numTextItemsf);
		StartCoroutine(InitBook());
	}

	public virtual IEnumerator InitBook()
	{
		// Both facing pages are built with a yield between them, because each build switches the
		// shared GUIGroup on and off and reads the same renderTexture.
		StartCoroutine(CreateBookPage(currentPage, currentPage));
		yield return typeof(WaitForEndOfFrame);
		StartCoroutine(CreateBookPage(currentPage + 1, currentPage + 1));
	}

	public virtual IEnumerator Selected()
	{
		Camera.main.SendMessage("SetDistance", cameraDistance);
		Camera.main.SendMessage("SetLock", cameraLocked);
		yield return null;
		Camera.main.SendMessage("LookAtMe", transform);
	}

	/// <summary>
	/// There are three cases. Focus on this book enables its child colliders and opens it. Focus on
	/// the object named Desk closes the book, leaves its own collider enabled and moves it back if
	/// it was moved away. Focus anywhere else closes the book with all its colliders off.
	/// </summary>
	public virtual void LookingAt(string objName)
	{
		if (objName == transform.name)
		{
			SwitchColliders(true);
			// SwitchColliders also reaches this object's own collider, so that collider is set
			// again afterwards.
			if (transform.collider)
			{
				transform.collider.enabled = false;
			}
			gameObject.BroadcastMessage("Activate", 0, SendMessageOptions.DontRequireReceiver);
			if (!open)
			{
				OpenLogBook();
			}
		}
		else
		{
			if (objName == "Desk")
			{
				SwitchColliders(false);
				if (transform.collider)
				{
					transform.collider.enabled = true;
				}
				gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);
				if (open)
				{
					CloseLogBook();
				}
				if (away)
				{
					StartCoroutine(MoveLogBookBack());
				}
			}
			else
			{
				SwitchColliders(false);
				if (transform.collider)
				{
					transform.collider.enabled = false;
				}
				gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);
				if (open)
				{
					animation.Play("close");
					open = false;
				}
			}
		}
	}

	public virtual void OpenLogBook()
	{
		open = true;
		animation.Play("open");
	}

	public virtual void CloseLogBook()
	{
		open = false;
		animation.Play("close");
	}

	public virtual void MoveBooksAway()
	{
		StartCoroutine(MoveLogBookAway());
	}

	public virtual IEnumerator MoveLogBookAway()
	{
		// If any clip is still playing, this waits a fixed 2 seconds rather than until that clip
		// ends.
		if (animation.isPlaying)
		{
			yield return new WaitForSeconds(2f);
		}
		away = true;
		animation.Play("MoveLogbookOver");
	}

	public virtual IEnumerator MoveLogBookBack()
	{
		if (animation.isPlaying)
		{
			yield return new WaitForSeconds(2f);
		}
		away = false;
		animation.Play("MoveLogbookBack");
	}

	public virtual void SwitchColliders(bool state)
	{
		Component[] componentsInChildren = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach (Transform trans in componentsInChildren)
		{
			if (trans.collider)
			{
				trans.collider.enabled = state;
			}
		}
	}

	public virtual IEnumerator pageR()
	{
		// Nothing happens on the last page or while any clip is playing, which also keeps turns
		// from overlapping.
		if (currentPage < maxPages - 1 && !animation.isPlaying)
		{
			currentPage += 1;
			StartCoroutine(CreateBookPage(currentPage, currentPage));
			// The turning page shows the new page on material 1 and the previous page on material
			// 0. The left page is updated only after the clip's length has passed.
			SetTexture(turningPage, currentPage, 1);
			SetTexture(turningPage, currentPage - 1, 0);
			turningPage.renderer.enabled = true;
			animation.Play("pageturnL");
			SetTexture(rightPage, currentPage, 1);
			yield return new WaitForSeconds(animation.GetClip("pageturnL").length);
			SetTexture(leftPage, currentPage, 1);
			turningPage.renderer.enabled = false;
		}
	}

	public virtual IEnumerator pageL()
	{
		if (currentPage > 0 && !animation.isPlaying)
		{
			currentPage -= 1;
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

	public virtual void SetTexture(Transform trans, int page, int mat)
	{
		mats = trans.renderer.materials;
		// Example: page 3 uses textureMap[1] and page 4 uses textureMap[0].
		mats[mat].mainTexture = textureMap[page % 2];
	}

	public virtual IEnumerator CreateBookPage(int pageNum, int curPage)
	{
		// Example: page 2 at 16 per page covers entries 32 to 47. On the last page the range is
		// shorter, because endNotice is capped at the entry count.
		int startNotice = pageNum * numTextItemsPerPage;
		int endNotice = Mathf.Min(startNotice + numTextItemsPerPage, INIT.logbookData.Count);
		GUIGroup.SetActiveRecursively(true);
		int i = 0;
		while (i < GUITextToUse.Length)
		{
			tempText = string.Empty;
			int j = startNotice;
			while (j < endNotice)
			{
				// Each GUI text object gets one column, made of LogItem(i) from every entry on the
				// page joined together.
				tempText = tempText + INIT.logbookData[j].LogItem(i);
				j++;
			}
			GUITextToUse[i].SendMessage("RenderText", tempText);
			i++;
		}
		yield return typeof(WaitForEndOfFrame);
		RenderTexture.active = renderTexture;
		// Copies the rendered GUI from the active renderTexture into the texture slot for this
		// page's parity.
		textureMap[curPage % 2].ReadPixels(new Rect(0f, 0f, renderTexture.width, renderTexture.height), 0, 0);
		textureMap[curPage % 2].Apply();
		GUIGroup.SetActiveRecursively(false);
	}

	public virtual void Main()
	{
	}
}

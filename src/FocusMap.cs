/*
 * Runs a map briefing. When selected, it aims the main camera at itself and reveals photos. Its
 * public step methods then animate the map, send folder commands to mapGroup, fly photos from
 * photosOnMap onto three location markers, and later store them into three folders. Photos are
 * grouped by index: 0–3 with mohne, 4–7 with eder, and 8 onward with sorpe. The waves share the
 * aborted flag, the static mapOpen/photosShowing/lastPhotoShowing flags, and the marker and folder
 * photoTarget transforms; the waves shift those transforms and saveTargetPos/resetTargetPos
 * restore them. Looking at another object while mapOpen is set runs StopPlaying, which halts the
 * briefing, resets photos and markers, and closes the map.
 */
using System;
using UnityEngine;

[Serializable]
public class FocusMap : MonoBehaviour
{
	/// <summary>
	/// Sent to the main camera, together with cameraLocked, when Selected runs.
	/// </summary>
	public float cameraDistance = 8;

	public bool cameraLocked = true;

	public Transform mohneLoc;

	public Transform ederLoc;

	public Transform sorpeLoc;

	public Transform mohneFolder;

	public Transform ederFolder;

	public Transform sorpeFolder;

	public Transform mapGroup;

	/// <summary>
	/// The index sets each photo's folder: below 4 goes to mohneFolder, above 7 to sorpeFolder, and
	/// the rest to ederFolder. InitAllPhotos, RemovePhotos and AbortPhotos all use this grouping.
	/// </summary>
	public Transform[] photosOnMap;

	public Transform[] photosToUnhide;

	public Transform desktop;

	public Transform briefingAnimObj;

	private Material[] mats;

	private Transform target;

	/// <summary>
	/// Set only by StopPlaying, and cleared by PlayAnimBrief and at the end of StopPlaying. The
	/// photo waves, Delay and playAnim all check it.
	/// </summary>
	private bool aborted;

	/// <summary>
	/// These static flags are shared by every instance of the class.
	/// </summary>
	[NonSerialized]
	public static bool mapOpen;

	[NonSerialized]
	public static bool photosShowing;

	[NonSerialized]
	public static bool lastPhotoShowing;

	/// <summary>
	/// The map pose the last animation moved to; playAnim uses it together with the requested state
	/// to pick a clip and its direction.
	/// </summary>
	private mapstate curState = mapstate.close;

	/// <summary>
	/// Keeps PauseAnim and ResumeAnim from sending Pause or Resume twice in a row.
	/// </summary>
	private bool paused;

	public virtual void Start()
	{
		InitAllPhotos();
	}

	public virtual System.Collections.IEnumerator Selected()
	{
		// Distance and lock reach the camera before the one-frame yield, and LookAtMe is sent on
		// the next frame.
		SendMessageUpwards("SelectedItem", transform);
		Camera.main.SendMessage("SetDistance", cameraDistance);
		Camera.main.SendMessage("SetLock", cameraLocked);
		yield return null;
		Camera.main.SendMessage("LookAtMe", transform);
		UnhidePhotos();
	}

	public virtual void UnhidePhotos()
	{
		int i = 0;
		while (i < photosToUnhide.Length)
		{
			if (photosToUnhide[i])
			{
				photosToUnhide[i].gameObject.active = true;
			}
			i++;
		}
	}

	public virtual void LookingAt(string objName)
	{
		// Any other name starts StopPlaying, which does nothing unless the map is open and no
		// abort is already running.
		if (objName != transform.name)
		{
			StartCoroutine(StopPlaying());
		}
	}

	public virtual void BeginMove()
	{
		// EndMove later sends MoveBack with false to undo this.
		mapGroup.BroadcastMessage("MoveBack", true);
		FoldersToOneSide();
	}

	public virtual void PlayVoiceOver()
	{
		audio.Play();
	}

	public virtual void FoldersToOneSide()
	{
		mapGroup.BroadcastMessage("ToOneSideFolders");
	}

	public virtual void MapOpenUp()
	{
		playAnim(mapstate.open);
	}

	public virtual void MapFlip()
	{
		playAnim(mapstate.flip);
	}

	public virtual void MapCloseUp()
	{
		playAnim(mapstate.close);
	}

	public virtual void FoldersSeparate()
	{
		mapGroup.BroadcastMessage("SeparateFolders");
	}

	public virtual void FoldersLift()
	{
		mapGroup.BroadcastMessage("LiftFolders");
	}

	public virtual void FoldersFanout()
	{
		mapGroup.BroadcastMessage("FanoutFolders");
	}

	public virtual void FoldersStack()
	{
		mapGroup.BroadcastMessage("StackFolders");
	}

	public virtual void EndMove()
	{
		mapGroup.BroadcastMessage("MoveBack", false);
		mapGroup.BroadcastMessage("StackFolders");
		// The desktop is selected only if no abort begins during the 3 second wait.
		StartCoroutine(FinishAnimBrief());
	}

	public virtual void FlyPhotosIn()
	{
	}

	public virtual void FlyPhotosIn1()
	{
		StartCoroutine(ShowPhotos1());
	}

	public virtual void FlyPhotosIn2()
	{
		StartCoroutine(ShowPhotos2());
	}

	public virtual void FlyPhotosIn3()
	{
		StartCoroutine(ShowPhotos3());
	}

	public virtual void FlyPhotosIn4()
	{
		ShowPhotos4();
	}

	public virtual void FlyPhotosOut()
	{
		StartCoroutine(RemovePhotos());
	}

	public virtual void FlyLastPhotoOut()
	{
		RemoveLastPhoto();
	}

	public virtual void PlayBrief()
	{
		PlayAnimBrief();
	}

	public virtual void PlayAnimBrief()
	{
		// Marker and folder positions are saved before the briefing starts, so resetTargetPos can
		// undo the shifts made by the photo waves.
		aborted = false;
		mapOpen = true;
		saveTargetPos();
		briefingAnimObj.SendMessage("PlayBriefing");
	}

	public virtual System.Collections.IEnumerator FinishAnimBrief()
	{
		yield return new WaitForSeconds(3f);
		if (aborted)
		{
			yield break;
		}
		desktop.SendMessage("Selected");
		mapOpen = false;
	}

	public virtual void PauseAnim()
	{
		if (!paused)
		{
			paused = true;
			briefingAnimObj.SendMessage("Pause");
			mapGroup.BroadcastMessage("Pause");
		}
	}

	public virtual void ResumeAnim()
	{
		if (paused)
		{
			paused = false;
			briefingAnimObj.SendMessage("Resume");
			mapGroup.BroadcastMessage("Resume");
		}
	}

	public virtual System.Collections.IEnumerator Delay(float seconds)
	{
		// The loop waits once per whole second, rounding up: for seconds = 2.5 it runs with i = 0,
		// 1 and 2, which is 3 seconds. It checks aborted before each wait.
		for (int i = 0; i < seconds; i++)
		{
			if (aborted)
			{
				yield break;
			}
			yield return new WaitForSeconds(1f);
		}
	}

	public virtual System.Collections.IEnumerator WaitForAnimation(Animation animation)
	{
		// Waiting one frame first lets a clip started in the same frame count as playing.
		yield return null;
		while (animation.isPlaying)
		{
			yield return null;
		}
	}

	public virtual System.Collections.IEnumerator StopPlaying()
	{
		// Stops a second abort from running while one is in progress.
		if (aborted)
		{
			yield break;
		}
		if (!mapOpen)
		{
			yield break;
		}
		// aborted stays set until the very end, so running photo waves stop and playAnim refuses
		// every state but close. Order: halt the briefing and audio, wait 1s, hide and reset
		// photos, restore markers, move folders aside, wait 2s, close the map, wait for the clip,
		// move the folders back and stack them, then wait 2s more.
		aborted = true;
		briefingAnimObj.SendMessage("Abort");
		audio.Stop();
		yield return new WaitForSeconds(1f);
		ForcedResetPosAll();
		resetTargetPos();
		mapGroup.BroadcastMessage("ToOneSideFolders");
		yield return new WaitForSeconds(2f);
		playAnim(mapstate.close);
		yield return StartCoroutine(WaitForAnimation(animation));
		mapGroup.BroadcastMessage("MoveBack", false);
		mapGroup.BroadcastMessage("StackFolders");
		yield return new WaitForSeconds(2f);
		aborted = false;
		mapOpen = false;
	}

	/// <summary>
	/// Photos 0 to 3 go to mohneLoc, 4 to 7 to ederLoc, 8 to 11 to sorpeLoc, and 12 goes to
	/// mohneLoc again in ShowPhotos4. Each photo nudges the shared target by trans and 10 degrees,
	/// so photos land fanned rather than stacked. resetTargetPos undoes this. A wave stops after a
	/// wait that an abort began in, or that outlasted it (the map is then closed).
	/// </summary>
	public virtual System.Collections.IEnumerator ShowPhotos1()
	{
		Transform target = null;
		Vector3 trans = new Vector3(0.2f, 0.05f, 0.1f);
		float delay = 6f;
		photosShowing = true;
		int i = 0;
		while (i <= 3)
		{
			// If photosOnMap is shorter than the wave, the wave ends early.
			if (i >= photosOnMap.Length)
			{
				yield break;
			}
			target = mohneLoc;
			if (aborted || !mapOpen)
			{
				yield break;
			}
			target.transform.Translate(trans);
			target.transform.Rotate(0f, 10f, 0f);
			// Only the wave's first photo gets the extra wait. With a delay of 6, photos 0 to 3
			// fly at 6, 12, 18 and 24 seconds after the wave starts.
			if (i == 0)
			{
				photosOnMap[i].SendMessage("SetDelay", delay);
				yield return new WaitForSeconds(delay);
				if (aborted || !mapOpen)
				{
					yield break;
				}
			}
			else
			{
				photosOnMap[i].SendMessage("SetDelay", delay);
			}
			photosOnMap[i].SendMessage("FlyPhoto", target);
			if (aborted)
			{
				yield break;
			}
			yield return new WaitForSeconds(delay);
			i++;
		}
	}

	public virtual System.Collections.IEnumerator ShowPhotos2()
	{
		Transform target = null;
		Vector3 trans = new Vector3(0.2f, 0.05f, 0.1f);
		float delay = 5f;
		photosShowing = true;
		for (int i = 4; i <= 7; i++)
		{
			if (i >= photosOnMap.Length)
			{
				break;
			}
			target = ederLoc;
			if (aborted || !mapOpen)
			{
				break;
			}
			target.transform.Translate(trans);
			target.transform.Rotate(0f, 10f, 0f);
			// Uses the same pattern with a 5 second delay, so photos 4 to 7 fly at 5, 10, 15 and
			// 20 seconds.
			if (i == 4)
			{
				photosOnMap[i].SendMessage("SetDelay", delay);
				yield return new WaitForSeconds(delay);
				if (aborted || !mapOpen)
				{
					break;
				}
			}
			else
			{
				photosOnMap[i].SendMessage("SetDelay", delay);
			}
			photosOnMap[i].SendMessage("FlyPhoto", target);
			if (!aborted)
			{
				yield return new WaitForSeconds(delay);
				continue;
			}
			break;
		}
	}

	public virtual System.Collections.IEnumerator ShowPhotos3()
	{
		Transform target = null;
		Vector3 trans = new Vector3(0.2f, 0.05f, 0.1f);
		float delay = 5.6f;
		photosShowing = true;
		for (int i = 8; i <= 11; i++)
		{
			if (i >= photosOnMap.Length)
			{
				break;
			}
			target = sorpeLoc;
			if (aborted || !mapOpen)
			{
				break;
			}
			target.transform.Translate(trans);
			target.transform.Rotate(0f, 10f, 0f);
			// With a 5.6 second delay, photos 8 to 11 fly at 5.6, 11.2, 16.8 and 22.4 seconds.
			if (i == 8)
			{
				photosOnMap[i].SendMessage("SetDelay", delay);
				yield return new WaitForSeconds(delay);
				if (aborted || !mapOpen)
				{
					break;
				}
			}
			else
			{
				photosOnMap[i].SendMessage("SetDelay", delay);
			}
			photosOnMap[i].SendMessage("FlyPhoto", target);
			if (!aborted)
			{
				yield return new WaitForSeconds(delay);
				continue;
			}
			break;
		}
	}

	public virtual void ShowPhotos4()
	{
		Transform target = null;
		Vector3 trans = new Vector3(0.2f, 0.05f, 0.1f);
		// Photo 12 flies right away with no wait; the delay is only passed to it through SetDelay.
		float delay = 20f;
		lastPhotoShowing = true;
		int num = 12;
		if (num >= photosOnMap.Length)
		{
			return;
		}
		target = mohneLoc;
		if (!aborted)
		{
			target.transform.Translate(trans);
			target.transform.Rotate(0f, 10f, 0f);
			photosOnMap[num].SendMessage("SetDelay", delay);
			photosOnMap[num].SendMessage("FlyPhoto", target);
		}
	}

	public virtual void RemoveLastPhoto()
	{
		// Stores the last entry of photosOnMap into sorpeFolder.
		StartCoroutine(RemoveOnePhoto(photosOnMap.Length - 1));
	}

	public virtual System.Collections.IEnumerator RemoveOnePhoto(int num)
	{
		Transform sorpeFolder = null;
		Vector3 trans = new Vector3(0.1f, 0.01f, 0.1f);
		Transform sorpePhotoTarget = null;
		if (num < photosOnMap.Length)
		{
			sorpeFolder = this.sorpeFolder;
			sorpePhotoTarget = sorpeFolder.Find("photoTarget");
			if (sorpePhotoTarget)
			{
				// Each stored photo moves the folder's photoTarget a small step and turns it 3
				// degrees, so stacked photos end up offset.
				sorpePhotoTarget.transform.Translate(trans);
				sorpePhotoTarget.transform.Rotate(0f, 3f, 0f);
				sorpePhotoTarget = sorpeFolder.Find("photoTarget");
				photosOnMap[num].SendMessage("StorePhotos", sorpeFolder);
			}
		}
		// Cleared whether or not a photo was stored.
		lastPhotoShowing = false;
		yield return new WaitForSeconds(1f);
		sorpeFolder.SendMessage("Close");
	}

	public virtual System.Collections.IEnumerator RemovePhotos()
	{
		Transform target = null;
		Vector3 trans = new Vector3(0.1f, 0.01f, 0.1f);
		Transform current = null;
		// Timing trace: the first wait ends at 0.2s and photo 0 is stored at 0.4s. Photo 3 is
		// stored at 1.0s, when ederFolder also opens. Photo 4 is stored at 2.7s, after the extra
		// 1.5s wait, when mohneFolder closes.
		mohneFolder.SendMessage("Open");
		yield return new WaitForSeconds(0.2f);
		if (!aborted)
		{
			for (int i = 0; i < photosOnMap.Length; i++)
			{
				if (i < 4)
				{
					target = mohneFolder;
				}
				else if (i > 7)
				{
					target = sorpeFolder;
				}
				else
				{
					target = ederFolder;
				}
				current = target.Find("photoTarget");
				if (!aborted)
				{
					yield return new WaitForSeconds(0.2f);
				}
				if (i == 4 || i == 8)
				{
					if (!aborted)
					{
						yield return new WaitForSeconds(1.5f);
					}
				}
				// Each folder opens one photo before its first photo arrives, and the previous
				// folder closes when the next group starts.
				if (i == 3)
				{
					ederFolder.SendMessage("Open");
				}
				if (i == 4)
				{
					mohneFolder.SendMessage("Close");
				}
				if (i == 7)
				{
					sorpeFolder.SendMessage("Open");
				}
				if (i == 8)
				{
					ederFolder.SendMessage("Close");
				}
				// When photosShowing is false, the folders still open and close but no photo is
				// stored.
				if (photosShowing)
				{
					if (aborted)
					{
						yield break;
					}
					current.transform.Translate(trans);
					current.transform.Rotate(0f, 3f, 0f);
					photosOnMap[i].SendMessage("StorePhotos", target);
				}
			}
			yield return new WaitForSeconds(1f);
			sorpeFolder.SendMessage("Close");
			// Returns the folder photoTargets that this loop shifted to their saved positions.
			resetTargetPos();
			photosShowing = false;
		}
	}

	public virtual void ForcedResetPosAll()
	{
		// Each entry gets Hide before ForcedResetPos.
		foreach (Transform photo in photosOnMap)
		{
			photo.SendMessage("Hide");
			photo.SendMessage("ForcedResetPos");
		}
	}

	public virtual System.Collections.IEnumerator AbortPhotos()
	{
		Transform target = null;
		Vector3 trans = new Vector3(0.1f, 0.01f, 0.1f);
		Transform current = null;
		// Follows the same grouping as RemovePhotos but uses 0.1s steps, sends Abort instead of
		// StorePhotos, never opens a folder, and closes mohneFolder at index 4 and ederFolder at
		// index 9.
		for (int i = 0; i < photosOnMap.Length; i++)
		{
			if (i < 4)
			{
				target = mohneFolder;
			}
			else if (i > 7)
			{
				target = sorpeFolder;
			}
			else
			{
				target = ederFolder;
			}
			current = target.Find("photoTarget");
			yield return new WaitForSeconds(0.1f);
			if (i == 4 || i == 9)
			{
				yield return new WaitForSeconds(0.1f);
			}
			if (i == 4)
			{
				mohneFolder.SendMessage("Close");
			}
			if (i == 9)
			{
				ederFolder.SendMessage("Close");
			}
			if (photosShowing)
			{
				current.transform.Translate(trans);
				current.transform.Rotate(0f, 3f, 0f);
				photosOnMap[i].SendMessage("Abort", target);
			}
		}
		sorpeFolder.SendMessage("Close");
		resetTargetPos();
		photosShowing = false;
		// Ends by hiding every photo.
		HideAllPhotos();
	}

	public virtual void HideAllPhotos()
	{
		for (int i = 0; i < photosOnMap.Length; i++)
		{
			if (photosOnMap[i])
			{
				photosOnMap[i].SendMessage("Hide");
			}
		}
	}

	public virtual void UnhideAllPhotos()
	{
		for (int i = 0; i < photosOnMap.Length; i++)
		{
			if (photosOnMap[i])
			{
				photosOnMap[i].SendMessage("UnHide");
			}
		}
	}

	public virtual void InitAllPhotos()
	{
		Transform target = null;
		Vector3 trans = new Vector3(0.1f, 0.01f, 0.1f);
		Transform folderPhotoTarget = null;
		// Each photo is told about its folder after that folder's photoTarget has been advanced.
		// resetTargetPos then sends ResetPos to the targets.
		for (int i = 0; i < photosOnMap.Length; i++)
		{
			if (i < 4)
			{
				target = mohneFolder;
			}
			else if (i > 7)
			{
				target = sorpeFolder;
			}
			else
			{
				target = ederFolder;
			}
			folderPhotoTarget = target.Find("photoTarget");
			folderPhotoTarget.transform.Translate(trans);
			folderPhotoTarget.transform.Rotate(0f, 3f, 0f);
			photosOnMap[i].SendMessage("InitPhotos", target);
		}
		resetTargetPos();
		photosShowing = false;
	}

	public virtual void saveTargetPos()
	{
		// Covers the same six transforms as resetTargetPos: three markers and three folder
		// photoTargets.
		mohneLoc.SendMessage("SavePos");
		ederLoc.SendMessage("SavePos");
		sorpeLoc.SendMessage("SavePos");
		mohneFolder.Find("photoTarget").SendMessage("SavePos");
		ederFolder.Find("photoTarget").SendMessage("SavePos");
		sorpeFolder.Find("photoTarget").SendMessage("SavePos");
	}

	public virtual void resetTargetPos()
	{
		mohneLoc.SendMessage("ResetPos");
		ederLoc.SendMessage("ResetPos");
		sorpeLoc.SendMessage("ResetPos");
		mohneFolder.Find("photoTarget").SendMessage("ResetPos");
		ederFolder.Find("photoTarget").SendMessage("ResetPos");
		sorpeFolder.Find("photoTarget").SendMessage("ResetPos");
	}

	public virtual void playAnim(mapstate stateReq)
	{
		// While aborting, only close is honored. A request for the current state is ignored.
		if (aborted && stateReq != mapstate.close)
		{
			return;
		}
		if (stateReq == curState)
		{
			return;
		}
		// Transitions: close to open plays "open" forward, and open to close plays it in reverse.
		// Open to flip plays "flip" forward, and flip to open plays it in reverse. Flip to close
		// plays "close" forward, and close to flip plays it in reverse.
		if (curState == mapstate.close)
		{
			if (stateReq == mapstate.flip)
			{
				playAnimation("close", -2f);
			}
			if (stateReq == mapstate.open)
			{
				playAnimation("open", 2f);
			}
		}
		else if (curState == mapstate.open)
		{
			if (stateReq == mapstate.flip)
			{
				playAnimation("flip", 3f);
			}
			if (stateReq == mapstate.close)
			{
				playAnimation("open", -2f);
			}
		}
		else if (curState == mapstate.flip)
		{
			if (stateReq == mapstate.close)
			{
				playAnimation("close", 2f);
			}
			if (stateReq == mapstate.open)
			{
				playAnimation("flip", -3f);
			}
		}
		curState = stateReq;
	}

	public virtual void playAnimation(string name, float AnimSpeed)
	{
		// A negative speed starts the clip at its end, so it plays backward to the start. For
		// example, a speed of -2 on a clip of length L starts at L and runs at double rate toward
		// 0.
		if (AnimSpeed > 0f)
		{
			animation[name].time = 0f;
		}
		else
		{
			animation[name].time = animation[name].length;
		}
		animation[name].speed = AnimSpeed;
		animation.Play(name);
	}

	public virtual void Main()
	{
	}
}

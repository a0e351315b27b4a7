/*
 * Moves the camera to a map group when it is selected and steers its child folders with Unity
 * messages. The practice flag, set in Start from INIT.LODiff and changed by RunningMission,
 * MissionMode and SelectPracticeDam, picks the path Selected takes. It also decides whether a
 * return to the desk restacks the folders. LookingAt receives the name the camera now faces and
 * turns child colliders and Activate/Deactivate broadcasts on or off. The brief and overview
 * methods point the camera at practiceTarget and send folder messages to the three folder
 * transforms.
 */
using UnityEngine;
using System.Collections;

public class FocusMapgroup : MonoBehaviour {
	
	/// <summary>
	/// Values for the camera's SetDistance: this one for the mission path of Selected, the next for
	/// SelectPracticeDam and the last for ShowFolderOverview.
	/// </summary>
	public float cameraDistance = 8;
	public float cameraDistancePractice = 13;
	public float cameraDistancePhotos = 16;
	
	public bool cameraLocked = true;
	public Transform practiceTarget;
	public bool practice = false;
	
	/// <summary>
	/// Receivers for ActivatePhotoFolders and CloseIfOpen; each is used without a null check, so
	/// all three must be assigned.
	/// </summary>
	public Transform mohneFolder;
	public Transform ederFolder;
	public Transform sorpeFolder;
	
	public void Start () 
	{
		// Only ever sets practice to true here; any other LODiff keeps the Inspector value.
		if (INIT.LODiff == LODis.Practice) {
			practice = true;
		}
	}
		
	public IEnumerator Selected() {

		// On the practice path Selected only starts the other coroutine and yields nothing itself.
		if(practice)
			StartCoroutine(SelectPracticeDam());
		else
		{
			Camera.main.SendMessage ("SetDistance", cameraDistance);
			Camera.main.SendMessage ("SetLock", cameraLocked);
			
			yield return null;
			
			// LookAtMe is sent a frame after the distance and lock messages, never in the same
			// frame.
			Camera.main.SendMessage ("LookAtMe", transform);
			gameObject.BroadcastMessage("FanoutFolders");
					
			yield return new WaitForSeconds(0.5f);
			// Each Find is guarded, so a missing MapObject or MissionFolders is skipped, but a
			// found one must have a HelpText receiver.
			if(GameObject.Find("MapObject")) GameObject.Find("MapObject").SendMessage("HelpText");
			if(GameObject.Find("MissionFolders")) GameObject.Find("MissionFolders").SendMessage("HelpText");
		}
		
	}
	
	public void LookingAt (string objName) {
		// Focus on this group or on an object named PracticeTarget both count as entering the
		// group.
		if (objName == transform.name || objName == "PracticeTarget") {
			// SwitchColliders also reaches this object's own Transform, so the group's own
			// collider is set on the next line after it, to override it.
			SwitchColliders(true);
			if(transform.collider) transform.collider.enabled = false; 			// no collider on whitepaper
			gameObject.BroadcastMessage("Activate", 0, SendMessageOptions.DontRequireReceiver);
		}
		else if (objName == "Desk") {
			// Back at the desk the children stop taking clicks and the group's own collider
			// returns, so the group can be picked again.
			SwitchColliders(false);
			if(transform.collider) transform.collider.enabled = true;
			gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);
			if (practice) {
				gameObject.BroadcastMessage("StackFolders");
			}
		}
		else {
			SwitchColliders(false);
			if(transform.collider) transform.collider.enabled = false; 			// no collider on whitepaper
			gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// GetComponentsInChildren includes this object's own Transform, so its collider is switched
	/// too.
	/// </summary>
	public void SwitchColliders(bool state) {
		
		// switch collider state
		Component[] components = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach (Transform child in components) {
			if (child.collider) child.collider.enabled = state;
		}
	}
	
	public IEnumerator SelectPracticeDam() {
		// Setting practice here makes a later look at Desk restack the folders.
		practice = true;
		
		Camera.main.SendMessage ("SetDistance", cameraDistancePractice);
		Camera.main.SendMessage ("SetLock", cameraLocked);
		
		yield return null;
		
		Camera.main.SendMessage ("LookAtMe", practiceTarget);
		gameObject.BroadcastMessage("SeparateFolders");
		if(GameObject.Find("MapObject")) GameObject.Find("MapObject").SendMessage("HelpText");
		
		yield return new WaitForSeconds(2);
		// Iterating a Transform visits only its direct children; each then broadcasts HelpText
		// down its own subtree, and no receiver is required.
		foreach (Transform child in transform) {
			child.BroadcastMessage("HelpText", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void RunningMission(bool onMission) {
		// practice becomes the inverse of onMission.
		practice = (onMission)?false:true;
	}
	
	public void MissionMode() {
		practice = false;
	}
	
	public void ShowFolderOverview() {
		Camera.main.SendMessage ("SetDistance", cameraDistancePhotos);
		Camera.main.SendMessage ("LookAtMe", practiceTarget);
		
		// Any open photo folder is told to close when the camera pulls back to the overview.
		CloseAnyOpenFolders();
	}
	
	/// <summary>
	/// All three brief methods do the same thing and activate all three folders, not only the named
	/// one.
	/// </summary>
	public void MohneBrief() {
		gameObject.BroadcastMessage("SeparateFolders");
		Camera.main.SendMessage ("LookAtMe", practiceTarget);
		StartCoroutine(ActivateAllFolders());
	}
	
	public void EderBrief() {
		gameObject.BroadcastMessage("SeparateFolders");
		Camera.main.SendMessage ("LookAtMe", practiceTarget);
		StartCoroutine(ActivateAllFolders());
	}
	
	public void SorpeBrief() {
		gameObject.BroadcastMessage("SeparateFolders");
		Camera.main.SendMessage ("LookAtMe", practiceTarget);
		StartCoroutine(ActivateAllFolders());
	}
	
	public IEnumerator ActivateAllFolders() {
		// The two-second wait gives SeparateFolders time before the folders become selectable.
		yield return new WaitForSeconds(2);
		mohneFolder.SendMessage("ActivatePhotoFolders");
		ederFolder.SendMessage("ActivatePhotoFolders");
		sorpeFolder.SendMessage("ActivatePhotoFolders");
	}
	
	public void CloseAnyOpenFolders () {
		mohneFolder.SendMessage("CloseIfOpen");
		ederFolder.SendMessage("CloseIfOpen");
		sorpeFolder.SendMessage("CloseIfOpen");
	}
}

/*
 * Handles the desk. Five seconds after start it aims the main camera at itself through SendMessage
 * and notifies its parent objects. It shows or hides a back button depending on which object is in
 * focus, and it plays the drawer clips. drawOpen records the drawer state, so a drawer clip plays
 * only when that state changes.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FocusMAIN : MonoBehaviour
{
	public float cameraDistance = 20.0f;

	public bool cameraLocked = true;

	private Transform target;

	private bool drawOpen;

	public virtual void Start()
	{
		StartCoroutine(DelayedSelectedAtStart());
	}

	public virtual IEnumerator DelayedSelectedAtStart()
	{
		yield return new WaitForSeconds(5f);
		StartCoroutine(Selected());
	}

	public virtual IEnumerator Selected()
	{
		Camera.main.SendMessage("SetDistance", cameraDistance);
		Camera.main.SendMessage("SetLock", cameraLocked);
		yield return null;
		Camera.main.SendMessage("LookAtMe", transform);
		SendMessageUpwards("SelectedItem", transform);
		SendMessageUpwards("EnforceLanscapeMode");
	}

	public virtual void RunningMission()
	{
		StartCoroutine(Selected());
	}

	public virtual void LookingAt(string objName)
	{
		if (objName == transform.name)
		{
			SendMessageUpwards("DeactivateBackButton");
		}
		else
		{
			SendMessageUpwards("ActivateBackButton");
		}
	}

	public virtual void SwitchColliders(bool state)
	{
		Component[] componentsInChildren = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach (Transform trans in componentsInChildren)
		{
			// Objects tagged Contents keep their current collider state.
			if (trans.collider && trans.tag != "Contents")
			{
				trans.collider.enabled = state;
			}
		}
	}

	public virtual void OpenDrawer()
	{
		if (!drawOpen)
		{
			playAnimation("openDesk", 1f);
		}
		drawOpen = true;
	}

	public virtual void CloseDrawer()
	{
		if (drawOpen)
		{
			playAnimation("closeDesk", 1f);
		}
		drawOpen = false;
	}

	public virtual void playAnimation(string name, float AnimSpeed)
	{
		// A positive speed plays the clip from its start. Zero or a negative speed starts at the
		// clip's end, so a negative speed plays it backwards.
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

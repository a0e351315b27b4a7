/*
 * Builds a list of pilots into a texture on this object and moves the camera to it when it is
 * selected. CreatePilotsList starts CreatePage and at once puts textureMap on the first material.
 * The texture is the same object that CreatePage fills a frame later, so the list appears once its
 * pixels are applied. CreatePage writes the names into two text objects, shows the GUI group,
 * places redCircle, reads the render texture into textureMap and hides the group again.
 */
using UnityEngine;
using System.Collections;

public class FocusPilotsList : MonoBehaviour {

	public float cameraDistance = 8;
	public bool cameraLocked = true;
	
	public Texture2D textureMap;
	public RenderTexture renderTexture;
	
	public GameObject GUIGroup;
	public GameObject GUITextToUse;
	public GameObject GUITextForEdit;
	public GameObject GUIbackground;
	public GameObject GUIcamera;
	public string tempText = "";
	public string tempText2 = "";
	
	public int numTextItemsPerPage = 10;
	
	public GUITexture redCircle;
	
	private Material[] mats;
	bool open;
	Transform target;
	float numTextItemsf;
	
	public void Start () 
	{
	}
	
	public void DelayedInit () 
	{
	}
	
	public IEnumerator Selected() {
		
		Camera.main.SendMessage ("SetDistance", cameraDistance);
		Camera.main.SendMessage ("SetLock", cameraLocked);
		
		yield return null;
		
		Camera.main.SendMessage ("LookAtMe", transform);
	}
	
	public void LookingAt (string objName) {
		if (objName == transform.name) {
			SwitchColliders(true);
			
			if(transform.collider) transform.collider.enabled = false; 			// no collider on whitepaper
			gameObject.BroadcastMessage("Activate", 0, SendMessageOptions.DontRequireReceiver);
		}
		else if (objName == "Desk") {
			SwitchColliders(false);
			
			if(transform.collider) transform.collider.enabled = true;
			gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);
		}
		else {
			SwitchColliders(false);
			
			if(transform.collider) transform.collider.enabled = false; 			// no collider on whitepaper
			gameObject.BroadcastMessage("Deactivate", 0, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void SwitchColliders(bool state) {
		
		// switch collider state
		Component[] components = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach (Transform child in components) {
			if (child.collider) child.collider.enabled = state;
		}
	}
	
	public void CreatePilotsList() {
		StartCoroutine(CreatePage(INIT.pilotsNumber));
		SetTexture (this.transform);
	}
	
	public IEnumerator CreatePage(int pilotNum) {
		float xx = 0.14f;
		// The circle drops 0.102 per pilot number: pilotNum 0 gives 0.85 and pilotNum 3 gives
		// 1-(0.306+0.15)=0.544.
		float yy = 1-((pilotNum*0.102f) + 0.15f);
		float zz = 10;
		tempText = "      LIST OF AVAILABLE PILOTS\n";
		tempText += "      =========================\n";
		tempText2 = "\n\n";
		// n counts every entry, empty ones too, so numbers follow the slots: "A", "", "C" lists as
		// 1. A and 3. C.
		int n = 1;
		foreach (string name in INIT.allPlayers) {
			if(!string.IsNullOrEmpty(name)) {
				tempText += "    "+n+".  "+name+"  \n\n";
				// One EDIT NAME per listed name, with matching blank lines; tempText2 starts with
				// two newlines to sit below the two header lines.
				tempText2 += "EDIT NAME"+"\n\n";
			}
			n ++;
		}
		
		GUIGroup.SetActiveRecursively(true);
		
		
		GUITextToUse.SendMessage("RenderText", tempText);
		GUITextForEdit.SendMessage("RenderText", tempText2);
		
		redCircle.transform.position = new Vector3(xx,yy,zz);
		
		// Resumes on a later frame, so the activated group has rendered before its pixels are
		// read.
		yield return typeof(WaitForEndOfFrame);
		
		RenderTexture.active = renderTexture;
		// ReadPixels copies from RenderTexture.active, and textureMap must be at least as large as
		// renderTexture; Apply uploads the result.
		textureMap.ReadPixels(new Rect(0,0,renderTexture.width,renderTexture.height),0,0);
		textureMap.Apply();
		
		// The group is hidden again, and only the copied texture stays visible.
		GUIGroup.SetActiveRecursively(false);
	}

	public void SetTexture(Transform trans)
    {
        mats = trans.renderer.materials;
        mats[0].mainTexture = textureMap;
    }
	
	public string Pad(string s, int maxL) {
		// A string of exactly maxL comes back as it is. Any other string gets a run of spaces
		// added and is then cut to maxL: "ABC" with 6 gives "ABC   " and "ABCDEFGH" with 5 gives
		// "ABCDE". A maxL beyond the padded length makes Substring throw.
		if (s.Length==maxL) {
			return s;
		}
		s = s + "                                                    ";
		return s.Substring(0, maxL);
	}

}

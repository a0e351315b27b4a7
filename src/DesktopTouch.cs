/*
 * Turns taps and clicks into "Selected" messages on whatever a main camera ray hits, and does
 * nothing while the static inputON is false. On Android and iPhone, a one-finger touch that begins
 * is tested against the back button, then the help button, then the scene; two fingers that both
 * hit Reset-tagged objects while the camera focus is reset request ResetEverything. Elsewhere, the
 * left click selects, the right button acts as back and the middle button holds help. Help texts
 * step through helpObjects one at a time, and the new-user help runs once after a delay unless
 * some input has cleared newUserHelpActive first.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DesktopTouch : MonoBehaviour {

	[System.NonSerialized]
	public static bool inputON;
	public Transform desktop;
	public GUITexture theHelpButton;
	public GUITexture theBackButton;
	public Transform[] helpObjects;
	public float newUserHelpDelay = 5;

	private Touch touch;
	private Ray ray;
	private Ray ray1;
	private RaycastHit hit;
	private RaycastHit hit1;
	private bool helpButtonIsDown = false;
	/// <summary>
	/// Cleared by any selection, back or help action, which stops or prevents the timed new-user
	/// help.
	/// </summary>
	private bool newUserHelpActive = true;
	private GameObject cf;
	
	void Start () {
		StartCoroutine(HelpNewUser());
	}
	
	void Update () {
		if(inputON) {
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
				if(Input.touchCount == 1) {
					
					touch = Input.GetTouch(0);
					
					TouchPhase tphase = Input.GetTouch(0).phase;
					if(tphase == TouchPhase.Began) {

						// The back button goes to the folder overview in photo mode and otherwise
						// selects the desk, which also ends both help sequences.
						if(theBackButton.HitTest(touch.position) && theBackButton.gameObject.active) {
							
							if(FocusPhotos.displayPhotoMode)
								SendMessageUpwards("SelectFolderOverview");
								
							else {
								desktop.SendMessage("Selected");
								helpButtonIsDown = false;
								newUserHelpActive = false;
							}
						}
						else if (theHelpButton.HitTest(touch.position)) {
							newUserHelpActive = false;
							helpButtonIsDown = true;
							StartCoroutine(HelpButton() );
						}

						else {
						
							ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
							if (Physics.Raycast (ray, out hit, Mathf.Infinity)) {
								
								// In portrait, a hit on a Desk-tagged object is ignored entirely:
								// no selection, no particles, and the help flags stay as they are.
								if(INIT.inPortrait && hit.transform.tag == "Desk" ) return;
									
								// In photo mode, only Photo-tagged objects are selected, but
								// particles fire at any hit point.
								if(FocusPhotos.displayPhotoMode) {
									if(hit.transform.tag == "Photo")
										hit.transform.SendMessage("Selected", 0,SendMessageOptions.DontRequireReceiver );
								}
								else
									hit.transform.SendMessage("Selected", 0,SendMessageOptions.DontRequireReceiver );
									
								FireParticles(hit.point);
								helpButtonIsDown = false;
								newUserHelpActive = false;
							}
						}
					}
					else if(tphase == TouchPhase.Ended) {
						if(helpButtonIsDown)
							helpButtonIsDown = false;
						

					}
				}
				else if(Input.touchCount == 2) {
					if(CameraFocus.currentCameraFocus == cameraFocusIs.reset) {
						ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
						ray1 = Camera.main.ScreenPointToRay (Input.GetTouch(1).position);
						if (Physics.Raycast (ray, out hit, Mathf.Infinity) && Physics.Raycast (ray1, out hit1, Mathf.Infinity) ) {
							if(hit.transform.tag == "Reset" && hit1.transform.tag == "Reset")
								SendMessageUpwards("ResetEverything");
						}
					}
				}

			} else {
				if (Input.GetButtonDown ("Fire1")) { // mousebutton 0
					ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					if (Physics.Raycast (ray, out hit, Mathf.Infinity)) {

						if(INIT.inPortrait && hit.transform.tag == "Desk" ) return;
						
						if(FocusPhotos.displayPhotoMode) {
							if(hit.transform.tag == "Photo")
								hit.transform.SendMessage("Selected", 0,SendMessageOptions.DontRequireReceiver );
						}
						else
							hit.transform.SendMessage("Selected", 0,SendMessageOptions.DontRequireReceiver );
						
						FireParticles(hit.point);
						helpButtonIsDown = false;
						newUserHelpActive = false;
					}
				}
				// GetMouseButton is true on every frame the right button is held, so the back
				// action repeats while it is down.
				if (Input.GetMouseButton(1)) {
					if(FocusPhotos.displayPhotoMode)
						SendMessageUpwards("SelectFolderOverview");
						
					else {
						desktop.SendMessage("Selected");
						helpButtonIsDown = false;
						newUserHelpActive = false;
					}
				}
				if(Input.GetMouseButtonDown(2)) {
					newUserHelpActive = false;
					helpButtonIsDown = true;
					StartCoroutine(HelpButton() );
				}
				if(Input.GetMouseButtonUp(2)) {
					helpButtonIsDown = false;
					newUserHelpActive = false;
				}
			}
		}
	}
	
	/// <summary>
	/// On the desk, each help object shows its text one second apart, and the sequence stops once a
	/// release clears helpButtonIsDown; with any other focus, only the focused object is asked for
	/// local help.
	/// </summary>
	IEnumerator HelpButton ( ) {
		if(helpButtonIsDown) {
			cameraFocusIs cfi = CameraFocus.currentCameraFocus;
			
			if(cfi == cameraFocusIs.desk) {
				
				foreach(Transform item in helpObjects) {
					item.SendMessage("HelpText");
					yield return new WaitForSeconds(1);
					if(!helpButtonIsDown) yield break;
				}
			}
			else {
				cf = CameraFocus.currentFocusObject;
				
				if(cf) cf.SendMessage("HelpTextLocal");
			}
		}
		
	}
	
	IEnumerator HelpNewUser ( ) {
		yield return new WaitForSeconds(newUserHelpDelay);
		
		// Runs only if the view is still on Desk and no input has come in during newUserHelpDelay
		// seconds; items then follow 1.5 seconds apart.
		if(CameraFocus.currentFocusName != "Desk" || !newUserHelpActive) yield break;
		
		foreach(Transform item in helpObjects) {
				item.SendMessage("HelpText");
			yield return new WaitForSeconds(1.5f);
			if(!newUserHelpActive) yield break;
		}
		
	}
	
	void ShowHelp ( Transform item ) {
		if(helpButtonIsDown) {
		}
	}
	
	void FireParticles ( Vector3 target ) {
		BroadcastMessage("FireBurst", target);
		
	}
	
	public void Main() {}

}

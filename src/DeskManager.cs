/*
 * Routes every object picked on the desk to the right action, either by broadcasting a message
 * down to child scripts or by sending a command to the INIT object that Start finds by name. Start
 * reads the global difficulty into practiceMode and starts SetupBooks, which builds the pilot
 * lists, names and logbook in staggered steps. SelectedItem switches on the picked object's name.
 * practiceMode is shared state: Start, UpdateNames and the difficulty ticks set it, and the folder
 * and Run branches read it to choose between launching a practice level and showing a briefing.
 * Each launch stores player prefs and waits 1.2 seconds before asking INIT to run the level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DeskManager : MonoBehaviour {

	public GameObject INITobj; // Reference to the Initialisation prefab
	/// <summary>
	/// Receives "Selected" from the ResetPanel branch and near the end of ResetEverything.
	/// </summary>
	public GameObject desktop;
	bool practiceMode = false;
	/// <summary>
	/// Guards ResetEverything so any further request during its 12 seconds (2 + 10) does nothing.
	/// </summary>
	bool resettingAll = false;
	/// <summary>
	/// Acceleration sampled at the moment ResetAH is picked.
	/// </summary>
	Vector3 accRaw;

	Vector3 rotatedTiltVec;

	void Start () {
		Screen.sleepTimeout = SleepTimeout.SystemSetting;

		// ************* Get and Set Up scripts **********************
		if(GameObject.Find("INIT")) {
			INITobj = GameObject.Find("INIT");
		}
		if(GameObject.Find("Desk")) {
			desktop = GameObject.Find("Desk");
		}
		// Platforms other than Android and iPhone are driven by the mouse, so the cursor is shown
		// there.
		if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) {
			Screen.showCursor = true;
		}

		// Practice state is read from the global difficulty here and when a pilot is chosen
		// (UpdateNames), and otherwise changed by the difficulty tick objects.
		if(INIT.LODiff == LODis.Practice) practiceMode = true;

		StartCoroutine(SetupBooks());
		
		 // Children get either PracticeMode with Practice or MissionMode with the current level,
		 // the same pair UpdateNames and the tick buttons send.
		 if(INIT.LODiff == LODis.Practice) BroadcastMessage("PracticeMode", LODis.Practice);
		else BroadcastMessage("MissionMode", INIT.LODiff);
	}
	
	/// <summary>
	/// Steps are spaced in time: list at 0 s, names at 1 s, logbook at 2 s, then at 5 s INIT fades
	/// to the preferred volume and hides title 3.
	/// </summary>
	IEnumerator SetupBooks() {

		BroadcastMessage("CreatePilotsList");
		yield return new WaitForSeconds(1);
		BroadcastMessage("CreatePilotsName");
		yield return new WaitForSeconds(1);
		BroadcastMessage("RefreshLogbook");
	
		yield return new WaitForSeconds(3);
		INITobj.BroadcastMessage("FadeToPrefVol");
		INITobj.BroadcastMessage("HideTitle", 3);
	}
	
	/// <summary>
	/// The picked transform's name is compared against a fixed set, and the first match wins; an
	/// unlisted name does nothing, and nothing runs at all while INITobj is null. The waits inside
	/// the launch branches delay only the messages that follow them.
	/// </summary>
	IEnumerator SelectedItem ( Transform SelectedObject  ) {

		if(INITobj) {
			
			string theObject = SelectedObject.name;

			if(theObject == "Desk") yield break; // stops the accelerometer clicking on the desk
			
			else if(theObject == "MohneFolder") {
				// The three folders differ only in the number given to ShowTitle and
				// RunPracticeLevel (3, 4, 5); outside practice mode they broadcast a briefing
				// instead.
				if(practiceMode) {
					INITobj.BroadcastMessage("ShowTitle", 3);
					BroadcastMessage("ExplosionCameraOff", SendMessageOptions.DontRequireReceiver);
					StoreCurrentPlayerPrefs();
					// The pause comes after the title is shown and prefs are stored, and before
					// INIT is asked to start the level.
					yield return new WaitForSeconds(1.2f);
					INITobj.SendMessage("RunPracticeLevel", 3);
					// Practice launches report RunningMission false, while Run and RunSaved report
					// true.
					BroadcastMessage("RunningMission",false);
					INITobj.BroadcastMessage("FadeMusic", 15);
				}
				else BroadcastMessage("MohneBrief");
			}
			
			else if(theObject == "EderFolder") {
				if(practiceMode) {
					INITobj.BroadcastMessage("ShowTitle", 4);
					BroadcastMessage("ExplosionCameraOff", SendMessageOptions.DontRequireReceiver);
					StoreCurrentPlayerPrefs();
					yield return new WaitForSeconds(1.2f);
					INITobj.SendMessage("RunPracticeLevel", 4);
					BroadcastMessage("RunningMission",false);
					INITobj.BroadcastMessage("FadeMusic", 15);
				}
				else BroadcastMessage("EderBrief");
			}
			
			else if(theObject == "SorpeFolder") {
				if(practiceMode) {
					INITobj.BroadcastMessage("ShowTitle", 5);
					BroadcastMessage("ExplosionCameraOff", SendMessageOptions.DontRequireReceiver);
					StoreCurrentPlayerPrefs();
					yield return new WaitForSeconds(1.2f);
					INITobj.SendMessage("RunPracticeLevel", 5);
					BroadcastMessage("RunningMission",false);
					INITobj.BroadcastMessage("FadeMusic", 15);
				}
				else BroadcastMessage("SorpeBrief");
			}
			
			else if(theObject == "Map") {

				// The music is faded to 10, and the map object itself is asked to PlayBrief.
				INITobj.BroadcastMessage("FadeMusic", 10);
				SelectedObject.SendMessage( "PlayBrief" );
			}
			
			else if(theObject == "Run") {

				// In practice mode Run launches nothing and asks children to pick a dam; the
				// folders are the practice launch points.
				if(practiceMode) BroadcastMessage("SelectPracticeDam");
				else {
					BroadcastMessage("RunningMission", true);
					INITobj.BroadcastMessage("ShowTitle", 2); // display title of mission
					BroadcastMessage("ExplosionCameraOff");
					StoreCurrentPlayerPrefs();
					yield return new WaitForSeconds(1.2f);
					INITobj.SendMessage("RunMission");
					INITobj.BroadcastMessage("FadeMusic", 20);
				}
			}
			
			else if(theObject == "RunSaved") {

				// With no saved game, RunSaved does nothing.
				if(INIT.savedGame) {
					INITobj.SendMessage("RestoreGamestate"); // restore game parameters from savedGame object
					yield return new WaitForSeconds(0.1f);
					// The title number comes from INIT.currentGameLevel as it stands after
					// RestoreGamestate.
					INITobj.BroadcastMessage("ShowTitle", INIT.currentGameLevel); // display title of mission
					BroadcastMessage("RunningMission", true);
					BroadcastMessage("ExplosionCameraOff");
					StoreCurrentPlayerPrefs();
	
					yield return new WaitForSeconds(1.2f);
					INITobj.SendMessage("RunSavedMission");
					INITobj.BroadcastMessage("FadeMusic", 20);
				}
			}
			
			// the control scheme buttons
			else if(theObject == "SwitchTilt"  ) {

				// Each control scheme button forwards one command to INIT; the desk keeps no
				// control state of its own.
				INITobj.SendMessage("UseTiltControl");
				
			}
			else if(theObject == "SwitchJoystick"  ) {

				INITobj.SendMessage("UseJoystickControl");
				
			}
			
			else if(theObject == "SwitchLeftStick"  ) {
				
				INITobj.SendMessage("UseLeftJoystickControl");
				
			}
			else if(theObject == "SwitchRightStick"  ) {
				INITobj.SendMessage("UseRightJoystickControl");
			}
			
			// ******************** DIFFICULTY BUTTONS **************************
			
			else if(theObject == "TickPractice")  {
				// Every tick sets practiceMode along with the level, so the folder and Run
				// branches follow the latest choice.
				practiceMode = true;
				INITobj.SendMessage("SetLOD" , LODis.Practice);
				BroadcastMessage("PracticeMode" , LODis.Practice);
			}
			else if(theObject == "TickEasy") {
				INITobj.SendMessage("SetLOD", LODis.Easy);
				BroadcastMessage("MissionMode" , LODis.Easy);
				practiceMode = false;
			}
			else if(theObject ==  "TickMed" ) {
				INITobj.SendMessage("SetLOD", LODis.Medium);
				BroadcastMessage("MissionMode" , LODis.Medium);
				practiceMode = false;
			}
			else if(theObject == "TickHard") {
				INITobj.SendMessage("SetLOD", LODis.Hard);
				BroadcastMessage("MissionMode" , LODis.Hard);
				practiceMode = false;
			}
			else if(theObject == "TickExtreme") {
				INITobj.SendMessage("SetLOD", LODis.Extreme);
				BroadcastMessage("MissionMode" , LODis.Extreme);
				practiceMode = false;
			}
			else if(theObject == "ResetAH") {
				// Calibration takes the present tilt as level: the y-z part of gravity is rotated
				// onto straight back (0, 0, -1), the neutral that INIT and the flight scripts use,
				// ignoring x. For example a device held at (0, -0.7, -0.7)
				// yields a 45 degree turn about x. A zero y and z gives a zero vector to rotate
				// from.
				accRaw = Input.acceleration;
				INIT.calibrationMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.FromToRotation(new Vector3(0,accRaw.y,accRaw.z).normalized, new Vector3(0,0,-1.0f)), new Vector3(1,1,1));
				
			}

			else if(theObject == "handle") BroadcastMessage("OpenDrawer");
			
			else if(theObject == "P1") INITobj.SendMessage("SelectPilot" , 0);
			else if(theObject == "P2") INITobj.SendMessage("SelectPilot" , 1);
			else if(theObject == "P3") INITobj.SendMessage("SelectPilot" , 2);
			else if(theObject == "P4") INITobj.SendMessage("SelectPilot" , 3);
			else if(theObject == "P5") INITobj.SendMessage("SelectPilot" , 4);
			else if(theObject == "P6") INITobj.SendMessage("SelectPilot" , 5);
			else if(theObject == "P7") INITobj.SendMessage("SelectPilot" , 6);
			else if(theObject == "P8") INITobj.SendMessage("SelectPilot" , 7);
			
			else if(theObject == "E1") {
				// Each E button first selects its pilot, so EditPlayer opens on that pilot.
				INITobj.SendMessage("SelectPilot" , 0);
				INITobj.SendMessage("EditPlayer");
			}
			else if(theObject == "E2") {
				INITobj.SendMessage("SelectPilot" , 1);
				INITobj.SendMessage("EditPlayer");
			}
			else if(theObject == "E3") {
				INITobj.SendMessage("SelectPilot" , 2);
				INITobj.SendMessage("EditPlayer");
			}
			else if(theObject == "E4") {
				INITobj.SendMessage("SelectPilot" , 3);
				INITobj.SendMessage("EditPlayer");
			}
			else if(theObject == "E5") {
				INITobj.SendMessage("SelectPilot" , 4);
				INITobj.SendMessage("EditPlayer");
			}
			else if(theObject == "E6") {
				INITobj.SendMessage("SelectPilot" , 5);
				INITobj.SendMessage("EditPlayer");
			}
			else if(theObject == "E7") {
				INITobj.SendMessage("SelectPilot" , 6);
				INITobj.SendMessage("EditPlayer");
			}
			else if(theObject == "E8") {
				INITobj.SendMessage("SelectPilot" , 7);
				INITobj.SendMessage("EditPlayer");
			}
			
			else if(theObject == "Logbook") BroadcastMessage("MoveMainBookAway");
			
			else if(theObject ==  "HelpBook")
			{
				BroadcastMessage("MoveMainBookAway");
				Camera.main.SendMessage("ZeroLocalHelpBookTilt");
			}
			
			else if(theObject ==  "pagesLeft" ) BroadcastMessage("MoveBooksAway");
			
			else if(theObject ==  "ResetPilot"  ) INITobj.SendMessage("EditPlayer");
			else if(theObject ==  "ResetPanel") desktop.SendMessage("Selected");
			
			else if(theObject == "LordeliaDamBustersManual") yield break;
		}
	}
	
	void ZoomIn ( float d ) {

	}
	
	/// <summary>
	/// Rebuilds the pilot lists and reloads tilt calibration, difficulty and radio volume, for use
	/// after a pilot changes.
	/// </summary>
	void UpdateNames ( ) {
		BroadcastMessage("CreatePilotsList");
		BroadcastMessage("CreatePilotsName");
		BroadcastMessage("LoadAH");
		// The local flag is reloaded here because a pilot change can bring a different difficulty.
		practiceMode = INIT.LODiff == LODis.Practice;
		if(practiceMode) BroadcastMessage("PracticeMode", LODis.Practice);
		else BroadcastMessage("MissionMode", INIT.LODiff);
		// The knob and INIT's radio both take the same INIT.radioVolume.
		BroadcastMessage("InitKnob", INIT.radioVolume);
		INITobj.BroadcastMessage("RadioVol", INIT.radioVolume);

	}
	
	/// <summary>
	/// Called by each launch branch before its 1.2-second wait.
	/// </summary>
	void StoreCurrentPlayerPrefs ( ) {
		INITobj.SendMessage("StoreCurrentPlayerPrefs");
	}
	
	/// <summary>
	/// Clears both the main book and the other books off the desk.
	/// </summary>
	void MakeRoom ( ) {
		BroadcastMessage("MoveMainBookAway");
		BroadcastMessage("MoveBooksAway");
	}
	
	void DeactivateBackButton ( ) {
		BroadcastMessage("DeactivateTheBackButton");
	}
	
	void ActivateBackButton ( ) {
		BroadcastMessage("ActivateTheBackButton");
	}

	void ShowHelpText ( float duration ) {
		BroadcastMessage("HelpText", duration);
	}
	
	/// <summary>
	/// The object passed in is not read; INIT edits its current pilot.
	/// </summary>
	void EditPlayerRequest ( GameObject @object ) {
		INITobj.SendMessage("EditPlayer" );
	}

	/// <summary>
	/// DesktopTouch requests this on every frame in which two fingers rest on Reset objects, so the
	/// flag lets only the first request through until 12 seconds have passed.
	/// </summary>
	IEnumerator ResetEverything ( ) {
	
		if(!resettingAll) {
			resettingAll = true;
			
			BroadcastMessage("ResetEverythingPanel");
			
			// The logbook refresh and the knob setup come after the wipe, so they read the wiped
			// state, including INIT.radioVolume.
			INITobj.SendMessage("WipeEverything");
			BroadcastMessage("RefreshLogbook");	
			BroadcastMessage("InitKnob", INIT.radioVolume);
			yield return new WaitForSeconds(2);
		
			// After 2 seconds, selecting the desk returns the view to it.
			desktop.SendMessage("Selected");
			
			yield return new WaitForSeconds(10);
			
			resettingAll = false;
		}
	}

	void SelectFolderOverview ( ) {
		BroadcastMessage("ShowFolderOverview");
	}

	void EnforceLanscapeMode ( ) {
		INITobj.SendMessage("EnforceLanscapeMode");
	}

	public void Main() {}
}

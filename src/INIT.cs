/*
 * Holds the game's shared state in static fields on one object that survives scene loads: pilot
 * profiles, difficulty, control settings, mission progress (level, bombs, planes, dams, score) and
 * a score logbook, all persisted in PlayerPrefs under keys built from "player"+n and
 * "_SavedGame"+n. Awake loads profiles and the logbook, Start resets counters and fixes
 * orientation, and Update polls the on-screen keyboard and device orientation. Levels are reached
 * through LoadThisLevel, which saves mission state, passes through "EmptyScene" and loads the
 * build index. OnLevelWasLoaded then hands settings to the level's "START" object. Level events
 * come back through public methods such as LevelWon, LevelEnded and OneLessBomb.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public partial class INIT : MonoBehaviour
{
	/// <summary>
	/// Incremented by DamBreached; GetFinalScores pays valueOfDams for each one.
	/// </summary>
	public static int damsBreached;
	/// <summary>
	/// Built by MakeTiltOffsetMatrix as the inverse of the rotation from (0,0,-1) to
	/// zeroTiltVector.
	/// </summary>
	public static Matrix4x4 calibrationMatrix;
	/// <summary>
	/// True for a mission run, false for practice. Bomb and plane counting, saved games and level
	/// progression are all gated on it.
	/// </summary>
	public static bool onMission = false;
	/// <summary>
	/// Cleared by LoadThisLevel and set by OnLevelWasLoaded. If it is still false five seconds
	/// after a load, LoadThisLevel falls back to the main menu.
	/// </summary>
	public static bool levelLoadedOK = false;
	/// <summary>
	/// Found by the name "START" in ConnectToLevelController and absent in the menu scene.
	/// LevelLost, LevelWon, OneLessBomb and Resume send to it directly, so they need a level with
	/// START loaded.
	/// </summary>
	public static GameObject STARTobj;
	/// <summary>
	/// Set to "DeskGroup" only when the loaded scene has no START object; StoreOrientation sends
	/// portrait changes to it.
	/// </summary>
	public static GameObject DESKobj;
	/// <summary>
	/// Multiplier read from LODvalues at the index of LODiff. It scales every term of the final
	/// score and is sent to START as "SetLOD".
	/// </summary>
	public static float levelOfDiffFloat;
	public static float gameScore;

	/// <summary>
	/// Profile slot in the range 0 to maxPilots-1, used to build the "player"+n and "_SavedGame"+n
	/// keys.
	/// </summary>
	public static int pilotsNumber;
	public static bool menuTilt;
	/// <summary>
	/// First and last logbook scores after sorting. lowScore is the bar AddScoreToLogbook checks
	/// before adding an entry.
	/// </summary>
	public static int highScore;
	public static int lowScore;
	
	/// <summary>
	/// In-memory logbook, kept in comparer order and capped at maxInLogbook entries whenever it is
	/// saved or loaded.
	/// </summary>
	public static System.Collections.Generic.List<LogbookItem> logbookData;
	
	/// <summary>
	/// Set in Awake to true on iPhone and Android players.
	/// </summary>
	private bool inIOS = false;
	/// <summary>
	/// Keyboard opened by GetUserNameLoop; Update polls it while it is non-null and drops it once
	/// the player finishes.
	/// </summary>
	private TouchScreenKeyboard kb;
	private string theName = string.Empty;
	private GameObject DM;
	
	// Track to see if we've changed between portrait and landscape
	private DeviceOrientation lastDeviceOrientation = DeviceOrientation.LandscapeLeft;
	/// <summary>
	/// Last landscape side applied, so EnforceLanscapeMode can return to that side from portrait.
	/// </summary>
	private DeviceOrientation lastDeviceOrientationLandscape = DeviceOrientation.LandscapeLeft;

	// Orientation permissions
	public static bool portraitAllowed = false;
	/// <summary>
	/// Whether the UI is in portrait. It ensures EnterPortrait and LeavePortrait are sent only on
	/// an actual change.
	/// </summary>
	public static bool inPortrait = false;
	
	// Last level achieved
	private int levelAchieved = 0;
	
	// Limit the update check to every X cycles
	private int tiltCounter= 0;
		
	/// <summary>
	/// Indexed by the int value of an LODis, so every LODis used must cast to 0–4. Index 0 gives a
	/// multiplier of 0.
	/// </summary>
	public float[] LODvalues = new float[5] {0, 0.25f, 0.5f, 0.75f, 1.0f};
	public float LODEasy= 0.25f;
	public float LODMedium= 0.5f;
	public float LODHard= 0.75f;
	/// <summary>
	/// Keyboard text is cut to this length in Update, and ChangePilot's generated names are cut to
	/// it too.
	/// </summary>
	public int maxNameLengthAllowed= 18;
	/// <summary>
	/// Used as the keyboard placeholder and as the fallback name. ChangePilot overwrites it with
	/// the current slot's name.
	/// </summary>
	public string defaultPilotName= "G.P.Gibson";
	
	/// <summary>
	/// Per-unit weights in GetFinalScores, each multiplied by levelOfDiffFloat. valueOfBonus is
	/// only passed on to START.
	/// </summary>
	public float valueOfBombs= 15.67f;
	public float valueOfPlanes= 29.20f;
	public float valueOfDams= 1000f;
	public float valueOfBonus= 33.3f;

	/// <summary>
	/// Filled in Awake with 80, 110 and 150, read at Clamp(level-3,0,2). Levels 2 and 3 give 80,
	/// level 4 gives 110, and level 5 or higher gives 150.
	/// </summary>
	public float[] damStrength;
	/// <summary>
	/// Dam strength used for every practice level, in place of damStrength.
	/// </summary>
	public float practiceDamDamageLevel= 20;
	
	public GameObject SceneTitleCanvasObj;
	/// <summary>
	/// Whether the current pilot has a valid saved mission. Set by the save methods and refreshed
	/// by CheckForSavedGame.
	/// </summary>
	public static bool savedGame = false;
	/// <summary>
	/// While true, UpdateOrientation ignores device rotation. LoadMenuLevel clears it.
	/// </summary>
	public static bool isFlying = false;
	
	/// <summary>
	/// Starting count for both bombs and planes; CheckForSavedGame compares stored counts against
	/// it.
	/// </summary>
	public static int maxNumberOfBombs = 19;
	/// <summary>
	/// Build index passed to Application.LoadLevel. Missions start at 2, LevelEnded treats 6 and 7
	/// specially, and anything above 7 ends the run.
	/// </summary>
	public static int currentGameLevel = 2;
	/// <summary>
	/// Device gravity direction treated as level, pointing half down and half toward the player.
	/// </summary>
	public static Vector3 zeroTiltVector= new Vector3(0, -0.7f, -0.7f).normalized;
	public static int	numberOfBombs = maxNumberOfBombs;
	public static int	numberOfPlanes = maxNumberOfBombs;
	public static string pilotsName = "G.P.Gibson";
	public static bool	useTilt = true;
	public static JoystickSide stickSide= JoystickSide.Left;
	public static float	JoystickSensitivity= 0.5f;
	public static float	TiltSensitivity= 0.5f;
	public static LODis	LODiff = LODis.Easy;
	public static float	masterVolume = 1.0f;
	public static float	radioVolume = 0.75f;
	
	/// <summary>
	/// Slot names indexed 0 to maxPilots-1, filled by CreatePlayerList.
	/// </summary>
	public static UnityScript.Lang.Array allPlayers= new UnityScript.Lang.Array();
	public static int	maxPilots = 8;
	public static float orientation = 1.0f;
	public static bool autoAHisOn= true;	
	public static bool firstTime= true;	//	Signals a first time ever run
	public static string[,] logbookArray = new string[100,7];
	/// <summary>
	/// Remaining and full dam strength. Both are reset from damStrength for each mission level and
	/// from practiceDamDamageLevel for practice.
	/// </summary>
	public static float	damDamage= 100f;
	public static float	maxDamDamage= 100f;
	public static float averageAccuracy = 1.0f;
	/// <summary>
	/// Cap on kept logbook entries; lower-ranked entries past this count are dropped.
	/// </summary>
	public static int maxInLogbook= 50;
	/// <summary>
	/// Sort order for logbookData. Whatever it places first becomes highScore.
	/// </summary>
	public static logComparer lc= new logComparer();

//	Use this for initialization
	public virtual void Awake ()
	{
		// Keeps this object and its child menus alive across level loads, so the statics and
		// coroutines survive the EmptyScene hop.
		DontDestroyOnLoad (this.gameObject);
		// Assigned here, so any inspector value for damStrength is replaced at startup.
		damStrength =  new float[3] {80, 110, 150};
		
		PlayerPrefs.DeleteKey("_Fixed1");
		// Must exist before InitialisePlayers, because LoadLogbookFromPP appends to it.
		logbookData = new System.Collections.Generic.List<LogbookItem>();
		// Uses the static default LODiff; InitialisePlayers replaces it through LoadPP once a
		// profile loads.
		levelOfDiffFloat = LODvalues[(int)LODiff];
		InitialisePlayers();
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) inIOS = true;
		else inIOS = false; 
		// Caps the frame rate at 30, which also paces the ten-frame orientation check in Update.
		Application.targetFrameRate = 30;
	}	// awake

	/// <summary>
	/// Adds seven sample logbook entries under fixed names, each saved through UpdateLogbook. It
	/// then restores fresh counters and the default pilot name and saves the logbook.
	/// </summary>
	public virtual void AddTestNames()
	{
		pilotsName = "Max";
		TestNamesRandomData();
		UpdateLogbook();
		pilotsName = "Test";
		TestNamesRandomData();
		UpdateLogbook();
		pilotsName = "Bill Blogs";
		TestNamesRandomData();
		UpdateLogbook();
		pilotsName = "Art Garfunckel";
		TestNamesRandomData();
		UpdateLogbook();
		pilotsName = "Fredrick Folsyth";
		TestNamesRandomData();
		UpdateLogbook();
		pilotsName = "Chris Lander";
		TestNamesRandomData();
		UpdateLogbook();
		pilotsName = "Keith Moon";
		TestNamesRandomData();
		UpdateLogbook();

		numberOfBombs = maxNumberOfBombs;
		numberOfPlanes = maxNumberOfBombs;
		gameScore = 0;
		damsBreached = 0;
		pilotsName = defaultPilotName;
		SaveLogbookDataToPP();
	}	//	AddTestNames
	
	/// <summary>
	/// The random difficulty and dam picks are overwritten below. Each sample therefore ends with
	/// LODiff cast from 4, three dams, ten bombs, 2–18 planes and an integer score from 12000 to
	/// 19999.
	/// </summary>
	public virtual void TestNamesRandomData()
	{
		int levNum= Random.Range(0,6);
		LODis lod = LODis.Easy;
		switch (levNum)
		{
			case 1: lod = LODis.Easy;		break;
			case 2: lod = LODis.Medium;		break;
			case 3: lod = LODis.Hard;		break;
			case 4: lod = LODis.Extreme;	break;
			default:lod = LODis.Easy;		break;
		}
		// set LODiff to extreme
		levNum= 4;
		lod = (LODis)levNum;
		LODiff = (LODis)levNum;
		
		damsBreached = (Mathf.FloorToInt(Random.Range(1f,3.8f)));
		damsBreached = 3;
		numberOfBombs = Mathf.FloorToInt(Random.Range(3,(maxNumberOfBombs-damsBreached*3)));
		numberOfPlanes = Mathf.FloorToInt(Random.Range(2,maxNumberOfBombs));
		numberOfBombs = 10;
		gameScore= Random.Range(12000,20000);
	}	//	TestNamesRandomData
	
	/// <summary>
	/// Returns the counters to fresh-mission values, then lets CheckForSavedGame delete this
	/// pilot's save slot if it only holds those same fresh values.
	/// </summary>
	public virtual IEnumerator ResetGame () 
	{
		numberOfBombs = maxNumberOfBombs;
		numberOfPlanes = maxNumberOfBombs;
		damsBreached = 0;
		gameScore = 0;		// Used to check for saved game, but forbids adding a new game
		// CheckForSavedGame uses these just-reset values as defaults, so a missing key compares as
		// a fresh-start value.
		CheckForSavedGame();
		yield return new WaitForSeconds(2f);			//	Allow extra time for STARTobj to come to life
		AudioListener.volume = masterVolume;			//	Added to ensure audio restart after reload
	}	//	ResetGame
	
	// Use this for initialization
	public virtual IEnumerator Start () 
	{
		Handheld.StartActivityIndicator();
		// Yields one frame so the activity indicator can appear before the heavier setup runs.
		yield return null;
		
		// Runs synchronously up to its first yield, so the counters are reset before the lines
		// below.
		StartCoroutine (ResetGame());
		Random.seed = Mathf.FloorToInt(Time.frameCount + Time.time);		//	Seed random generator
		MakeTiltOffsetMatrix();
		Screen.orientation = ScreenOrientation.LandscapeLeft;			//	Change this line to Auto for iPads
		orientation = 1;														//	Starting from the same baseline in all situations
		// Matches the forced landscape, so UpdateOrientation only acts if the device is held some
		// other way.
		lastDeviceOrientation = DeviceOrientation.LandscapeLeft;
		UpdateOrientation ();
	}	//	Start
	
	// Requests a new name from the player using the TouchScreenKeyboard
	public virtual void GetUserNameLoop()
	{
		theName = string.Empty;
		// Opens the system keyboard with an empty starting text and defaultPilotName as the
		// placeholder. Update collects the result.
		kb = TouchScreenKeyboard.Open(theName,TouchScreenKeyboardType.Default,false,false,false,false,defaultPilotName);
	}	//	GetUserNameLoop

	
	public virtual void Update()
	{
		// Update the name being written by the keyboard
		if (kb != null)
		{
			if (kb.active) 
			{
				// Cuts over-long input in the keyboard itself. With the limit of 18, a
				// 20-character entry keeps its first 18.
				if (kb.text.Length > maxNameLengthAllowed) kb.text = kb.text.Substring(0,maxNameLengthAllowed);
				theName = kb.text;	// Get the user input
			}

			if (kb.done) 
			{
				// need to close down kb otherwise player will not be able to press enter key
				kb = null;
				// A non-empty name creates or overwrites the profile in the current slot and
				// deletes that slot's saved game. An empty entry keeps the existing name, or the
				// default if that is empty too.
				if (theName.Length >0) 
				{
					pilotsName = theName;
					CreatePilotNum(pilotsNumber, pilotsName);
					StoreCurrentPlayerPrefs();
					CreatePlayerList();
					RemoveGamestate();
					savedGame = false;
				}
				else { if (pilotsName == string.Empty) pilotsName = defaultPilotName; }
				// Asks the desk, if present, to redraw the pilot names.
				GameObject DG = GameObject.Find("DeskGroup");
				if (DG) {
					DG.SendMessage("UpdateNames");
				}
			}	//	if (kb.done) 
		}	//	if (kb != null)
		// Checks orientation once every ten frames, which is three times a second at the 30 fps
		// target.
		tiltCounter++;
		if (tiltCounter == 10) 
		{
			tiltCounter = 0;// 	Only checks for change every 10 cycles
				if (Input.deviceOrientation != lastDeviceOrientation) UpdateOrientation ();	
		}	//	if check since last 10 cycles
	}	// Update

	public virtual void UpdateOrientation() 
	{
		// Only landscape values, plus portrait values when portraitAllowed is set, are acted on.
		// FaceUp, FaceDown and Unknown return without change.
		DeviceOrientation dOrient = Input.deviceOrientation;
		// Only go to portrait when a proper portrait setting is chosen and ignore when flying
		if (isFlying == false) { if (portraitAllowed) { 				if (!(dOrient == DeviceOrientation.LandscapeLeft || 
																		dOrient == DeviceOrientation.LandscapeRight || 
																		dOrient == DeviceOrientation.Portrait || 
																		dOrient == DeviceOrientation.PortraitUpsideDown )) return;
															}
								else { 				if (!(dOrient == DeviceOrientation.LandscapeLeft || dOrient == DeviceOrientation.LandscapeRight )) return; 
									}
														if (dOrient != lastDeviceOrientation) StoreOrientation (dOrient); 
			}	//	if flying check
	}	//	UpdateOrientation
	
	public virtual void StoreOrientation(DeviceOrientation devOrient) 
	{
		// Recorded even when a portrait value is then ignored, so the same reading isn't handled
		// again every ten frames.
		lastDeviceOrientation = devOrient;	// Need to have this or StoreOrientation is called every update
		switch (devOrient) 
		{
			// Either appropriate portrait or switch back to landscape
			case DeviceOrientation.Portrait:	
												// With portrait not allowed, the screen stays as it
												// was and only the reading is recorded.
												if (portraitAllowed) {
												Screen.orientation = ScreenOrientation.Portrait;
												// EnterPortrait goes out only on the
												// landscape-to-portrait change and only when a desk
												// exists. Camera.main must exist at that point.
												if (!inPortrait && DESKobj) { DESKobj.BroadcastMessage("EnterPortrait"); Camera.main.SendMessage("EnterPortrait"); }
												inPortrait = true;
												}
			 									break;
			case DeviceOrientation.PortraitUpsideDown:		
													if (portraitAllowed) {
													Screen.orientation = ScreenOrientation.PortraitUpsideDown;
										  			if (!inPortrait && DESKobj) { DESKobj.BroadcastMessage("EnterPortrait"); Camera.main.SendMessage("EnterPortrait");}
										  			inPortrait = true;
													}
													break;
			// Coming back from portrait sends LeavePortrait the same way.
			case (DeviceOrientation.LandscapeLeft):
								Screen.orientation = ScreenOrientation.LandscapeLeft;
								if (inPortrait) 
								{
									if (DESKobj) { DESKobj.BroadcastMessage("LeavePortrait"); Camera.main.SendMessage("LeavePortrait"); }
									inPortrait = false; 
								}
								lastDeviceOrientationLandscape = DeviceOrientation.LandscapeLeft;
								break;
			// Any other accepted value, which here means LandscapeRight, lands in landscape right.
			default:
								Screen.orientation = ScreenOrientation.LandscapeRight;
								if (inPortrait) 
								{
									if (DESKobj) { DESKobj.BroadcastMessage("LeavePortrait"); Camera.main.SendMessage("LeavePortrait"); }
									inPortrait = false; 
								}
								lastDeviceOrientationLandscape = DeviceOrientation.LandscapeRight;
								break;
		}
	}	//	StoreOrientation
	
	/// <summary>
	/// Turns portrait off and applies the last landscape side. UpdateOrientation then ignores a
	/// device still held in portrait.
	/// </summary>
	public virtual void EnforceLanscapeMode()
	{
		if (inPortrait) 
		{
			portraitAllowed = false;
			StoreOrientation(lastDeviceOrientationLandscape);
			UpdateOrientation ();
		}
	}	//	EnforceLandscapeMode
	
	public virtual void MakeTiltOffsetMatrix()
	{
		// zeroTiltVector lies 45° from (0,0,-1). The inverse matrix turns a reading at that
		// attitude back to (0,0,-1), so that pose counts as level; unit scale keeps it a pure
		// rotation.
		Quaternion	tiltOffset= Quaternion.FromToRotation(new Vector3(0, 0, -1), zeroTiltVector.normalized);
		calibrationMatrix = Matrix4x4.TRS(Vector3.zero, tiltOffset, new Vector3(1.0f, 1.0f, 1.0f)).inverse;
	}	//	Matrix

		
	public virtual void MainMenu()
	{
		// Sends StartMusic to this object and its children, then shows only the main menu.
		BroadcastMessage("StartMusic");
		clearAllMenus();
		ShowMenu(typeof(UImainMenu));
		// The cursor is shown only on desktop players.
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android) Screen.showCursor = true;
	}	//	MainMenu
	
	
	public virtual void PauseMenu() 
	{
		clearAllMenus();
		ShowMenu(typeof(UIpauseMenu));
		OnscreenCursor(true);
	}	//	PauseMenu
	
	
	public virtual IEnumerator Quit()
	{
		// WaitForSeconds runs on scaled time, so it would never finish at timeScale 0.
		Time.timeScale = 1;
		if (STARTobj) {	STARTobj.BroadcastMessage("CloseControlPanel", SendMessageOptions.DontRequireReceiver);
						// Gives START a second to close its panel before the scene is torn down.
						yield return new WaitForSeconds(1f); }	//	Needed so START has vanished before level collapses
		StartCoroutine (LoadMenuLevel());
	}	//	Quit
	
	public virtual IEnumerator LoadMenuLevel()
	{
		// Loading an empty scene first releases the old level before GC.Collect, and only then is
		// menu scene 1 loaded.
		Application.LoadLevel("EmptyScene");
		System.GC.Collect();
		yield return null;
		Application.LoadLevel(1);
		clearAllMenus();
		isFlying = false;
	}	//	LoadMenuLevel

	public virtual void Resume()
	{
		clearAllMenus();
		// Needs a loaded level with a START object.
		STARTobj.SendMessage("GameResume",0);
	}	//	Resume
	
	
	public virtual void SetLOD(LODis requestedLOD)
	{
		// Keeps the multiplier and the enum in step; the multiplier is what reaches START and the
		// score.
		levelOfDiffFloat= LODvalues[(int)requestedLOD];
		LODiff = requestedLOD;
	}	//	SetLOD
	
	public virtual void UseLeftJoystickControl() { stickSide= JoystickSide.Left; }
	public virtual void UseRightJoystickControl() { stickSide= JoystickSide.Right; }
	public virtual void UseJoystickControl() { useTilt = false; }
	/// <summary>
	/// Switches tilt off and then picks the stick side.
	/// </summary>
	public virtual void UseJoystickControl(JoystickSide side) { UseJoystickControl(); stickSide = side; }
	public virtual void UseTiltControl() { useTilt = true; }
	
	public virtual void RunMission()
	{
		// A new mission always starts at level 2 from fresh counters. The dam strength is
		// damStrength[Clamp(2-3,0,2)] = damStrength[0] = 80.
		currentGameLevel = 2;
		StartCoroutine(ResetGame());
		onMission = true;
		maxDamDamage= damStrength[Mathf.Clamp(currentGameLevel-3,0,2)];
		damDamage= maxDamDamage;
		averageAccuracy= 1f;
		StartCoroutine(LoadThisLevel(currentGameLevel));
	}	//	RunMission

	public virtual void RunSavedMission()
	{
		// Loads whatever currentGameLevel holds, with no reset. RestoreGamestate is the method
		// that fills these statics from a saved slot.
		onMission = true;
		AudioListener.volume = masterVolume;	// Needed to restore volume after error where it went to zero after reload
		StartCoroutine(LoadThisLevel(currentGameLevel));
	}	//	RunSavedMission

	public virtual void RunPracticeLevel(int levelRequested)
	{
		// Clearing onMission makes RunLevel apply practice settings.
		onMission = false;
		RunLevel(levelRequested);
	}	//	RunPracticeLevel
	
	
	
	public virtual void RunLevel(int levelRequested)
	{
		// Ensure a mission level uses the difficulty the player set at the start and a practice level uses default settings
		if (!onMission)
		{
			SetLOD(LODis.Practice);
			currentGameLevel = levelRequested;
			maxDamDamage= practiceDamDamageLevel;
			damDamage= maxDamDamage;
		}
		StartCoroutine(LoadThisLevel(currentGameLevel));
	}	//	RunLevel
	
	
	public virtual IEnumerator LoadThisLevel(int Lev)
	{
		// The title canvas covers the load. SaveGamestate writes only on a mission below level 7.
		TitleCanvas(true);
		levelLoadedOK = false;
		SaveGamestate();
		clearAllMenus();
		// Stops the device from sleeping during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Handheld.StartActivityIndicator();
		yield return null;
		
		// The empty scene is loaded first so the old level is released before collection.
		// OnLevelWasLoaded ignores it, leaving levelLoadedOK false until the real level arrives.
		Application.LoadLevel("EmptyScene");
		System.GC.Collect();
		yield return null;
		Handheld.StartActivityIndicator();
		Application.LoadLevel(Lev);
		// Five-second timeout for the target level to report in through OnLevelWasLoaded.
		yield return new WaitForSeconds(5f);
		if (!levelLoadedOK) MainMenu();			// No level loaded so go back to main menu
	}	//	LoadThisLevel
	
	public virtual void TestGameState() 
	{
		// Writes five sample saved games into slots 1 to 5.
		SetGameState(1,0,3,1,1,999f,LODis.Easy,100f,100f,0.8f,0.5f);	//	pilotsNumber, damsBreached, currentGameLevel, numberOfBombs, numberOfPlanes, gameScore, LODiff, damDamage, maxDamDamage, averageAccuracy, JoystickSensitivity
		SetGameState(2,0,3,19,19,999f,LODis.Medium,100f,100f,0.8f,0.5f);	//	pilotsNumber, damsBreached, currentGameLevel, numberOfBombs, numberOfPlanes, gameScore, LODiff, damDamage, maxDamDamage, averageAccuracy, JoystickSensitivity
		SetGameState(3,1,4,2,2,999f,LODis.Medium,100f,100f,0.8f,0.5f);	//	pilotsNumber, damsBreached, currentGameLevel, numberOfBombs, numberOfPlanes, gameScore, LODiff, damDamage, maxDamDamage, averageAccuracy, JoystickSensitivity
		SetGameState(4,3,5,3,3,999f,LODis.Medium,100f,100f,0.8f,0.5f);	//	pilotsNumber, damsBreached, currentGameLevel, numberOfBombs, numberOfPlanes, gameScore, LODiff, damDamage, maxDamDamage, averageAccuracy, JoystickSensitivity
		SetGameState(5,2,6,0,2,999f,LODis.Hard,100f,100f,0.8f,0.5f);	//	pilotsNumber, damsBreached, currentGameLevel, numberOfBombs, numberOfPlanes, gameScore, LODiff, damDamage, maxDamDamage, averageAccuracy, JoystickSensitivity
	}	//	TestGameState
	
	/// <summary>
	/// The parameters shadow the statics of the same names, so only PlayerPrefs and savedGame
	/// change; the running state is untouched.
	/// </summary>
	public virtual void SetGameState(int pilotsNumber, int damsBreached, int currentGameLevel, int numberOfBombs,
											int numberOfPlanes, float gameScore, LODis LODiff, float damDamage,
											float maxDamDamage, float averageAccuracy, float JoystickSensitivity) 
	{
		string pilotString = "_SavedGame" + pilotsNumber;
		PlayerPrefsX.SetBool(pilotString + "IsValid", true);
		PlayerPrefs.SetInt(pilotString + "damsBreached", damsBreached);
		PlayerPrefs.SetInt(pilotString + "currentGameLevel", currentGameLevel);
		PlayerPrefs.SetInt(pilotString + "numberOfBombs", numberOfBombs);
		PlayerPrefs.SetInt(pilotString + "numberOfPlanes", numberOfPlanes);
		PlayerPrefs.SetFloat(pilotString + "gameScore", gameScore);
		PlayerPrefs.SetInt(pilotString + "LODiff", (int)LODiff);
		PlayerPrefs.SetFloat(pilotString + "damDamage", damDamage);
		PlayerPrefs.SetFloat(pilotString + "maxDamDamage", maxDamDamage);
		PlayerPrefs.SetFloat(pilotString + "averageAccuracy", averageAccuracy);
		PlayerPrefs.SetFloat(pilotString + "JoystickSensitivity", JoystickSensitivity);
		PlayerPrefs.Save();			//	Should only save at end of session
		savedGame = true;
	}	//	SetGameState
	
	public virtual void SaveGamestate() 
	{
		// Levels 7 and above are not saved, so a mission that reaches the final stage cannot be
		// resumed there.
		if (onMission && currentGameLevel < 7) 
		{
			string pilotString = "_SavedGame" + pilotsNumber;
			PlayerPrefsX.SetBool(pilotString + "IsValid", true);
			PlayerPrefs.SetInt(pilotString + "damsBreached", damsBreached);
			PlayerPrefs.SetInt(pilotString + "currentGameLevel", currentGameLevel);
			PlayerPrefs.SetInt(pilotString + "numberOfBombs", numberOfBombs);
			PlayerPrefs.SetInt(pilotString + "numberOfPlanes", numberOfPlanes);
			PlayerPrefs.SetFloat(pilotString + "gameScore", gameScore);
			PlayerPrefs.SetInt(pilotString + "LODiff", (int)LODiff);
			PlayerPrefs.SetFloat(pilotString + "damDamage", damDamage);
			PlayerPrefs.SetFloat(pilotString + "maxDamDamage", maxDamDamage);
			PlayerPrefs.SetFloat(pilotString + "averageAccuracy", averageAccuracy);
			PlayerPrefs.SetFloat(pilotString + "JoystickSensitivity", JoystickSensitivity);
			PlayerPrefs.Save();			//	Should only save at end of session
			savedGame = true;
		}	//	if onMission
	}	//	SaveGamestate
	
	public virtual void RestoreGamestate() 
	{
		string pilotString = "_SavedGame" + pilotsNumber;
		// Each read falls back to the current value, so a missing key leaves that static
		// unchanged.
		if (PlayerPrefsX.GetBool(pilotString + "IsValid", false))
		{
		damsBreached = PlayerPrefs.GetInt(pilotString + "damsBreached", damsBreached);	
		currentGameLevel = PlayerPrefs.GetInt(pilotString + "currentGameLevel", currentGameLevel);	
		numberOfBombs = PlayerPrefs.GetInt(pilotString + "numberOfBombs", numberOfBombs);	
		numberOfPlanes = PlayerPrefs.GetInt(pilotString + "numberOfPlanes", numberOfPlanes);
		gameScore = PlayerPrefs.GetFloat(pilotString + "gameScore", gameScore);
		LODiff = (LODis)PlayerPrefs.GetInt(pilotString + "LODiff", (int)LODiff);	
		damDamage = PlayerPrefs.GetFloat(pilotString + "damDamage", damDamage);
		maxDamDamage = PlayerPrefs.GetFloat(pilotString + "maxDamDamage", maxDamDamage);
		averageAccuracy = PlayerPrefs.GetFloat(pilotString + "averageAccuracy", averageAccuracy);
		JoystickSensitivity = PlayerPrefs.GetFloat(pilotString + "JoystickSensitivity", JoystickSensitivity);
		// Recomputes the multiplier from the restored difficulty.
		levelOfDiffFloat = LODvalues[(int)LODiff];
		}
	}	//	RestoreGamestate

	public virtual void RemoveGamestate() 
	{
		// Deletes all eleven keys of the current slot and writes at once.
		string pilotString = "_SavedGame" + pilotsNumber;
		PlayerPrefs.DeleteKey(pilotString + "IsValid");
		PlayerPrefs.DeleteKey(pilotString + "damsBreached");
		PlayerPrefs.DeleteKey(pilotString + "currentGameLevel");
		PlayerPrefs.DeleteKey(pilotString + "numberOfBombs");
		PlayerPrefs.DeleteKey(pilotString + "numberOfPlanes");
		PlayerPrefs.DeleteKey(pilotString + "gameScore");
		PlayerPrefs.DeleteKey(pilotString + "LODiff");
		PlayerPrefs.DeleteKey(pilotString + "damDamage");
		PlayerPrefs.DeleteKey(pilotString + "maxDamDamage");
		PlayerPrefs.DeleteKey(pilotString + "averageAccuracy");
		PlayerPrefs.DeleteKey(pilotString + "JoystickSensitivity");
		PlayerPrefs.Save();
		savedGame = false;
	}	//	RemoveGamestate
	
	public virtual void CheckForSavedGame() 
	{
		string pilotString = "_SavedGame" + pilotsNumber;
		// A slot whose stored values equal a fresh start is deleted. For example, dams 0, level 2,
		// 19 bombs, 19 planes and score 0 counts as no save. The score is compared exactly as a
		// float.
		savedGame = PlayerPrefsX.GetBool(pilotString + "IsValid", false);
		if (PlayerPrefs.GetInt(pilotString + "damsBreached", damsBreached) == 0 && 
			PlayerPrefs.GetInt(pilotString + "currentGameLevel", currentGameLevel) ==2 && 
			PlayerPrefs.GetInt(pilotString + "numberOfBombs", numberOfBombs) == maxNumberOfBombs && 
			PlayerPrefs.GetInt(pilotString + "numberOfPlanes", numberOfPlanes) == maxNumberOfBombs && 
			PlayerPrefs.GetFloat(pilotString + "gameScore", gameScore) == 0) RemoveGamestate();
	}	//	CheckForSavedGame
		
	public virtual void OnLevelWasLoaded(int level) 
	{
		// The empty scene is skipped, so only the real target sets levelLoadedOK.
		if (Application.loadedLevelName != "EmptyScene") 
		{
			if(Application.loadedLevelName == "Mission Control") StartCoroutine(ResetGame());
			levelLoadedOK = true;
			ConnectToLevelController();
		}
	}	//	OnLevelLoaded
	
	public virtual void ConnectToLevelController()
	{
		// No START object means a menu scene, so the desk is found and the main menu shown.
		// Otherwise START receives difficulty, controls, bombs and bonus value.
		STARTobj= GameObject.Find("START");
		if (!STARTobj) 
		{
			levelLoadedOK= true;
			DESKobj = GameObject.Find("DeskGroup");
			MainMenu();
		}
		else
		{
			STARTobj.SendMessage("SetLOD", levelOfDiffFloat);
			// Tilt mode sends tilt sensitivity; joystick mode sends joystick sensitivity and the
			// stick side.
			if (useTilt) { 		STARTobj.SendMessage("TiltSensitivity", TiltSensitivity);
								STARTobj.SendMessage("UseTilt", 0);  }
			else {				STARTobj.SendMessage("JoystickSensitivity", JoystickSensitivity);
								STARTobj.SendMessage("UseJoystick", stickSide); }
			STARTobj.SendMessage("BombsLeft", numberOfBombs);
			STARTobj.SendMessage("SetValueOfBonus", valueOfBonus);
			// Receivers are optional for StartingMenu, so children without a handler don't raise
			// errors.
			STARTobj.BroadcastMessage("StartingMenu", SendMessageOptions.DontRequireReceiver);
		}
	}	//	ConnectToLevelController
	
	public virtual void LevelStarted()
	{
		// Sends FadeMusic with 10 to this object's hierarchy.
		BroadcastMessage("FadeMusic",10);
	}	//	LevelStarted
	
	
	public virtual void TitleCanvas(bool status)
	{
		// SceneTitleCanvasObj must be assigned; a missing Canvas component only skips the toggle.
		Canvas tcan = (Canvas)SceneTitleCanvasObj.GetComponent(typeof(Canvas));
		if (tcan) tcan.enabled = status;
	}	//	TitleCanvas

	// LEVEL STUFF
	public virtual void OneLessPlane() { if (onMission) numberOfPlanes--; }
		
	public virtual void OneLessBomb()
	{
		if (onMission) 
		{
			// BombsAllGone fires as the last bomb goes, before the count drops from 1 to 0. The
			// count never goes below 0.
			if (numberOfBombs == 1) STARTobj.BroadcastMessage("BombsAllGone");
			if (numberOfBombs > 0) numberOfBombs--;
		}
	}	//	OneLessBomb
	
	/// <summary>
	/// Counts in practice as well; the count is reset by ResetGame.
	/// </summary>
	public virtual void DamBreached() { damsBreached++; }
		
	public virtual void LevelLost(float LevelScore)
	{
		// The score is unchanged; START is given the bombs left and the running total.
		print ("INIT told LevelLost");
		STARTobj.BroadcastMessage("BombsLeft", numberOfBombs);
		STARTobj.SendMessage("GameScore", gameScore);
	}	//	LevelLost
	
	
	public virtual void LevelWon(float LevelScore)
	{
		// The level score is added in practice too. On a mission the level advances and dams are
		// reset. For example, winning level 3 moves to 4, with damStrength[1] = 110.
		levelAchieved = currentGameLevel;
		gameScore += LevelScore;
		STARTobj.SendMessage("GameScore", gameScore);
		if (onMission) 
		{
			currentGameLevel++;
			maxDamDamage= damStrength[Mathf.Clamp(currentGameLevel-3,0,2)];
			damDamage= maxDamDamage;
			averageAccuracy = 1f;
		}
	}	//	LevelWon
	
	
	public virtual void CongratulationsLevelDone()
	{
		// ResetGame's synchronous part runs first, then the level is bumped and the run ended.
		StartCoroutine (ResetGame());
		currentGameLevel++;
		AllLevelsCompleted();
	}	//	CongratulationsLevelDone
	
	public virtual void GameIsPaused()
	{
		PauseMenu();
	}	//	GameIsPaused

	
	public virtual void LevelEnded() 
	{
		// With no bombs and some planes left, the run jumps to level 6. With neither left it goes
		// to level 7, scoring only if a dam was breached. At level 7 the final score is added, and
		// above 7 the run ends.
		if (onMission)	//	This part does not apply to practice sessions
		{
			if (currentGameLevel > 7) { AllLevelsCompleted(); return; }
			if (currentGameLevel == 7) GetFinalScores();
			else if (numberOfBombs < 1) if (numberOfPlanes > 0) currentGameLevel = 6;
										else
										{ 
											currentGameLevel = 7;
											if (damsBreached != 0) GetFinalScores(); 
										}
		}
		// Reloads the chosen level. After a practice level this repeats the same level.
		RunLevel(currentGameLevel);
	}	//	LevelEnded
	
	public virtual void GetFinalScores()
	{
		// For example, with multiplier 0.5, 10 bombs, 5 planes and 3 dams: 78.35 + 73 + 1500 + the
		// fixed 1000 = 2651.35 is added to the score.
		gameScore += (    	(numberOfBombs * valueOfBombs * levelOfDiffFloat) + 
										(numberOfPlanes * valueOfPlanes * levelOfDiffFloat) + 
										(damsBreached * valueOfDams * levelOfDiffFloat) + 
													  2000 * levelOfDiffFloat );
		
		UpdateLogbook();
	}	//	GetFinalScores
	
	
	public virtual void AllLevelsCompleted()
	{
		// Also deletes the pilot's saved mission. OutOfPlanesAndBombs does the same but keeps it.
		RemoveGamestate();
		currentGameLevel= 1;
		onMission = false;
		StartCoroutine(LoadMenuLevel());
	}	//	AllLevelsCompleted
	
	public virtual void OutOfPlanesAndBombs()
	{
		currentGameLevel= 1;
		onMission = false;
		StartCoroutine(LoadMenuLevel());
	}	//	OutOfBombs
	
	public virtual void End()
	{
	}	//	End
	
	public virtual void clearAllMenus() 
	{ 
		// Disables child components whose exact type is in menus (subclasses don't match), then
		// hides the cursor.
		foreach (MonoBehaviour menu in GetComponentsInChildren(typeof(MonoBehaviour))) if (System.Array.IndexOf(menus, menu.GetType()) >= 0) menu.enabled = false;
		OnscreenCursor(false);
	}	//	clearAllMenus
	
	// The on-screen menus sit under INIT; each menu message shows its own one.
	static readonly System.Type[] menus = { typeof(UImainMenu), typeof(UIoptionsMenu), typeof(UIcontrolsMenu), typeof(UImissionMenu), typeof(UIpracticeMenu),
											typeof(UIhelpMenu), typeof(UIlogbookMenu), typeof(UIbriefingMenu), typeof(UIpauseMenu), typeof(UIFInalScreen) };
	/// <summary>
	/// GetComponentsInChildren skips inactive objects, so a menu on an inactive child stays off.
	/// </summary>
	public virtual void ShowMenu(System.Type menu) { foreach (MonoBehaviour m in GetComponentsInChildren(menu)) m.enabled = true; }
	/// <summary>
	/// Hides every other menu and shows the cursor for the one opened.
	/// </summary>
	public virtual void OpenMenu(System.Type menu) { clearAllMenus(); ShowMenu(menu); OnscreenCursor(true); }
	public virtual void BriefingMenu() { OpenMenu(typeof(UIbriefingMenu)); }
	public virtual void LogbookMenu() { OpenMenu(typeof(UIlogbookMenu)); }
	public virtual void MissionMenu() { OpenMenu(typeof(UImissionMenu)); }
	public virtual void OptionsMenu() { OpenMenu(typeof(UIoptionsMenu)); }
	public virtual void PracticeMenu() { OpenMenu(typeof(UIpracticeMenu)); }
	public virtual void HelpMenu() { OpenMenu(typeof(UIhelpMenu)); }
	public virtual void ControlsMenu() { OpenMenu(typeof(UIcontrolsMenu)); }
	public virtual void AllLevelsDone() { AllLevelsCompleted(); }
	
	/// <summary>
	/// Writes Unity's cursor visibility directly.
	/// </summary>
	public virtual void OnscreenCursor(bool state) { Screen.showCursor = state; }
	
	///	PLAYER STUFF

	public virtual void InitialisePlayers()
	{
		// Sets up default settings
		// needed to initialise the playerPrefs defaults
		CreateDefaultPlayerPrefs();
		
		// The "_DambustersData" marker tells a first run from a return visit.
		if (PlayerPrefs.HasKey("_DambustersData") == false) 
		{	//	This is virgin entry
			// On a first run all prefs are wiped, the defaults rewritten and eight pilot slots
			// created, with slot 0 selected.
			PlayerPrefs.DeleteAll();
			CreateDefaultPlayerPrefs();		//	DeleteAll took the defaults too
			PlayerPrefs.SetString("_DambustersData", "Saved");
			// When virgin entry makes player0 exist
			CreatePlayersIfEmpty();
			//DEFAULT player selected first time round
			SelectPilotNum(0);
			SetLastPlayerNumber();	//	Stores default 0 for player number
			PlayerPrefs.Save();		//	Should only save at end of session
			firstTime = true;
			savedGame = false;
		}
		else { 		//	This is a return visit
			firstTime = false;
			// Get the player number the player was on last time plus their settings
			pilotsNumber = GetLastPlayerNumber();
			LoadPlayerPrefsNum(pilotsNumber);
			CheckForSavedGame();
		}
		CreatePlayerList();
		// Appends the stored logbook to logbookData, which should still be empty at this point.
		LoadLogbookFromPP();
		SetLastPlayerNumber();	//	Should only store the value if it changes during this session
		PlayerPrefs.Save();		//	Should only save at end of session

	}	//	InitialisePlayers
	
	public virtual void CreatePlayersIfEmpty()
	{
		// Each missing slot gets a numbered name; slot 0 becomes "Pilot Number 1". CreatePilotNum
		// leaves the current pilot on the last slot created.
		for (int n = 0; n < maxPilots; n++)	
		{ 
			if (!(PlayerExists(n))) CreatePilotNum(n, "Pilot Number " + (n+1)); 
		}	//	if (!(PlayerExists(n
		GameObject DG = GameObject.Find("DeskGroup");
		if (DG) {
			DG.SendMessage("UpdateNames");
		}
	}	//	CreatePlayersIfEmpty

	public virtual void SelectPilot(int num)
	{
		// An existing slot is selected along with its save flag. An empty slot becomes a new
		// profile: on mobile the name comes from the keyboard via Update, on desktop it is
		// numbered.
		DM = GameObject.Find("DeskGroup");
		if (PlayerExists(num)) 
		{
			SelectPilotNum(num);
			CheckForSavedGame();
			if (DM) DM.SendMessage("UpdateNames");
			
		}
		else
		// create new player
		{
			pilotsNumber = num;
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) GetUserNameLoop();
			else
			{
			pilotsName = "Pilot Number " + (pilotsNumber+1);
			CreatePilotNum(pilotsNumber, pilotsName);
			print ("SelectPilot CreatePilotNum " + (pilotsNumber+1));
			StoreCurrentPlayerPrefs();
			CreatePlayerList();
			if (DM) DM.SendMessage("UpdateNames");
			}
			savedGame = false;
		}
	}	//	SelectPilot

	public virtual void ChangePilot(int num)
	{
		DM = GameObject.Find("DeskGroup");
		// The slot's current name becomes the keyboard placeholder.
		pilotsNumber = num;
		// create new player
		defaultPilotName = string.Empty + allPlayers[pilotsNumber];
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) GetUserNameLoop();
		else
		{
			// The desktop name is cut to the limit. For example, "Pilot Number :0.4213" has 20
			// characters and keeps "Pilot Number :0.42".
			pilotsName = "Pilot Number :" + Random.Range(0,1f);
			pilotsName = pilotsName.Substring(0,Mathf.Min(maxNameLengthAllowed, pilotsName.Length));
			CreatePilotNum(pilotsNumber, pilotsName);
			print ("ChangePilot CreatePilot " + pilotsName);
			StoreCurrentPlayerPrefs();
			CreatePlayerList();
			if (DM) DM.SendMessage("UpdateNames");
		}
	}	//	ChangePilot


	public virtual void UpdateLogbook()
	{
		// Grabs a new logbook entry
		AddScoreToLogbook();
	}	//	UpdateLogbook
	
	public virtual void SelectPilotNum(int num)
	{
		// gets particular player from playerPrefs
		if (num < allPlayers.length && num < maxPilots)
		{
			pilotsName = string.Empty + allPlayers[num];
			pilotsNumber = num;
			LoadPlayerPrefsNum(num);
		}
		SetLastPlayerNumber();
	}	//	SelectPilotNum
	
	public virtual void CreatePilotNum(int pNum, string pName)
	{
		// The new profile copies the "_Default" settings, so the current control and sound
		// settings revert to defaults.
		pilotsName = pName;
		pilotsNumber = pNum;
		CreateNewPlayerPrefs();
		CreatePlayerList();
	}	//	SetPilotName
	
	
	public virtual void CreateDefaultPlayerPrefs()
	{
	// Playing "_" in front of the name of the player will make them the last in a list
	// This ensures the default pilot is never a real user pilot
		StoreThesePlayerPrefs("_Default", true, 0, 0.5f, 0.5f, false, LODis.Easy, 0.75f, 0.75f);
	}	//	CreateDefaultPlayerPrefs
	
	
	public virtual void CreateNewPlayerPrefs()
	{		// create
		
		// Loads the defaults into the statics, then writes them under the current slot.
		LoadPP("_Default");
		StoreCurrentPlayerPrefs();
	}	//	CreateNewPlayer
	
	public virtual void AddScoreToLogbook()
	{
		int newScore= (int)gameScore;
		// Skips only when the list already holds more than maxInLogbook entries and the score is
		// under lowScore.
		if (logbookData.Count > maxInLogbook && newScore < lowScore) return;	//	can skip the rest if not a high score
										 // Losses are counted from the start. For example, with 19
										 // at the start and 12 planes left, 7 planes are recorded
										 // as lost.
										 logbookData.Add (new LogbookItem(System.DateTime.Now.ToString("dd-MM-yy"), pilotsName, LODname(LODiff),
										 damsBreached,(maxNumberOfBombs-numberOfPlanes),
										 (maxNumberOfBombs-numberOfBombs), newScore ));
		
		SaveLogbookDataToPP();
	}	//	AddScoreToLogbook
	
	public virtual void SaveLogbookDataToPP()
	{
		// Sorts, trims to the cap and reads the top and bottom scores. This needs at least one
		// entry, since index 0 of an empty list throws.
		logbookData.Sort(lc);											//	Keep them in the right order
		int docLen= logbookData.Count;									//	And lose excess records
		if (docLen > maxInLogbook) logbookData.RemoveRange(maxInLogbook, docLen - maxInLogbook);
		highScore= logbookData[0].score;								// Only needed when logbook updates
		lowScore= logbookData[logbookData.Count-1].score;
		string[] logbookString= new string[logbookData.Count];
		// The index IndexOf(li) puts each string at its sorted position. IndexOf
		// returns the first equal item, so this relies on no two entries comparing equal under
		// LogbookItem's equality.
		foreach (LogbookItem li in logbookData) logbookString[logbookData.IndexOf(li)]= li.ToString();
		PlayerPrefsX.SetStringArray("logbookText", logbookString);	//	This only stores a local reference
		// Also records the current pilot as the last player.
		PlayerPrefs.SetInt("_LastPlayerNumber", pilotsNumber);
		PlayerPrefs.Save();		//	Should only save at end of session
	}	//	SaveLogbookDataToPP

	public virtual void LoadLogbookFromPP()
	{
		// Each entry is seven tab-separated fields; the last four must parse as integers or
		// int.Parse throws.
		string[] logbook= PlayerPrefsX.GetStringArray("logbookText");
		string[] logbookFields = null;

		foreach (string lbkItem in logbook)
		{
			// Skips empty strings, such as the single blank that WipeLogbook stores.
			if (lbkItem != string.Empty)
			{
			logbookFields= lbkItem.Split('\t');
			if (logbookFields.Length == 7) logbookData.Add(new LogbookItem(logbookFields[0],logbookFields[1],logbookFields[2],
								int.Parse(logbookFields[3]),int.Parse(logbookFields[4]),int.Parse(logbookFields[5]),int.Parse(logbookFields[6])));
			}
			// No sort is done here, so the top and bottom come from the stored order that
			// SaveLogbookDataToPP wrote.
			int docLen= logbookData.Count;
			if (docLen > maxInLogbook) logbookData.RemoveRange(maxInLogbook, docLen - maxInLogbook);	//	Lose the losers - slow!
			if (docLen != 0) 		//	We can only extract if data
			{
			highScore= logbookData[0].score;			//	Grab the commanding score
			lowScore= logbookData[logbookData.Count-1].score;		//	And the absolute last
			}
		}
	}	//	LoadLogbookFromPP
	
	public virtual string LODname(LODis lod)
	{ // to return the correct levelOfDifficulty value
		// Practice, or any other value, maps to an empty string.
		return 	(lod == LODis.Easy) ? "E" : (lod == LODis.Medium) ? "M" : (lod == LODis.Hard) ? "H" : (lod == LODis.Extreme) ? "X" : string.Empty ;
	}	//	LODname
	
	public virtual void PrintLogbookData()
	{
		foreach (LogbookItem x in logbookData)
		for (int n= 0; n < 7; n++) { }
	}	//	PrintLogbook
	
	public virtual void PrintLogbookItem(int n)
	{
		// Prints the seven fields of entry n; n must be a valid index.
		for (int j= 0; j < 7; j++) print ("=" + n + " " + j + " " + logbookData[n].LogItem(j));
	}	//	PrintLogbookItem
	
	public virtual void StoreCurrentPlayerPrefs()
	{
		StorePlayerSettings("player" + pilotsNumber); 	// update player prefs
	}	//	StoreCurrentPlayerPrefs
	
	public virtual void StorePlayerSettings(string playerName)
	{
		StoreThesePlayerPrefs(playerName, useTilt, (int)stickSide, 
							  JoystickSensitivity, TiltSensitivity, menuTilt, LODiff, masterVolume, radioVolume);
	}	//	StoreCurrentPlayerPrefs
		
	public virtual void StoreThesePlayerPrefs(string playerName, bool useTilt, int stickSide, float JoystickSensitivity,
											   float TiltSensitivity, bool menuTilt, LODis LODiff, float masterVolume, float radioVolume)
	{
		// The name saved is the static pilotsName, not a parameter. For "_Default" this stores the
		// current pilot's name under that key.
		PlayerPrefs.SetString(playerName, pilotsName);
		PlayerPrefsX.SetBool(playerName + "useTilt", useTilt);
		PlayerPrefs.SetInt(playerName + "stickSide", stickSide);
		PlayerPrefs.SetFloat(playerName + "JoystickSensitivity", JoystickSensitivity);
		PlayerPrefs.SetFloat(playerName + "TiltSensitivity", TiltSensitivity);
		PlayerPrefsX.SetBool(playerName + "menuTilt", menuTilt);
		PlayerPrefs.SetInt(playerName + "LODiff", (int)LODiff);
		PlayerPrefs.SetFloat(playerName + "masterVolume", masterVolume);
		PlayerPrefs.SetFloat(playerName + "radioVolume", radioVolume);
	}	//	StoreThesePlayerPrefs
	
	public virtual void LoadPlayerPrefsNum(int playerN)
	{
		// Loads only slots whose name key exists; otherwise the current settings stay.
		if (PlayerExists(playerN)) { LoadPlayerPrefs("player" + playerN); }
	}	//	LoadPlayerPrefsNum
	
	
	public virtual bool PlayerExists(int playerN)
	{
		// A slot exists exactly when its name key is present.
		return (PlayerPrefs.HasKey("player" + playerN) == false) ? false : true ;
	}	//	PlayerExists
	

	public virtual void LoadPlayerPrefs(string playerName)
	{
		// Reads the name key first; the settings come from LoadPP with its fallbacks.
		pilotsName = PlayerPrefs.GetString(playerName);
		// ajust settings as the options screen gets this info from the current pilot
		LoadPP(playerName);
	}	//	LoadPlayerPrefs
	
	public virtual void LoadPP(string playerName)
	{
		// Missing keys fall back to the defaults given here, with LODiff falling back to int 1.
		useTilt = PlayerPrefsX.GetBool(playerName + "useTilt", true);
		stickSide = (JoystickSide)PlayerPrefs.GetInt(playerName + "stickSide", 0);
		JoystickSensitivity=PlayerPrefs.GetFloat(playerName + "JoystickSensitivity", 0.5f);
		TiltSensitivity=PlayerPrefs.GetFloat(playerName + "TiltSensitivity", 0.5f);
		menuTilt = PlayerPrefsX.GetBool(playerName + "menuTilt", false);
		LODiff = (LODis)PlayerPrefs.GetInt(playerName + "LODiff", 1);
		// Keeps the multiplier in step with the loaded difficulty.
		levelOfDiffFloat = LODvalues[(int)LODiff];
		masterVolume = PlayerPrefs.GetFloat(playerName + "masterVolume", 1.0f);
		radioVolume = PlayerPrefs.GetFloat(playerName + "radioVolume", 0.75f);
	}	//	LoadPP

	public virtual int GetLastPlayerNumber()
	{
		return PlayerPrefs.GetInt("_LastPlayerNumber", 0);
	}	//	GetLastPlayerNumber
	
	public virtual void SetLastPlayerNumber()
	{	// WRITE ONLY METHOD
		PlayerPrefs.SetInt("_LastPlayerNumber", pilotsNumber);
	}	//	SetLastPlayerNumber
	
	public virtual void CreatePlayerList()
	{
		for (int m = 0; m < maxPilots; m++) 
			{
				// Missing slots get a numbered placeholder name without creating any prefs.
				allPlayers[m] = PlayerPrefs.GetString("player" + m, "Pilot Number " + (m+1));
			}
	}	//	CreatePlayerList
	
	public virtual void WipePlayer(int num)
	{
		// Deletes the name and all eight settings keys of a slot; its saved-game keys stay.
		string playerString= "player" + num;
		PlayerPrefs.DeleteKey(playerString);
		PlayerPrefs.DeleteKey(playerString + "useTilt");
		PlayerPrefs.DeleteKey(playerString + "stickSide");
		PlayerPrefs.DeleteKey(playerString + "JoystickSensitivity");
		PlayerPrefs.DeleteKey(playerString + "TiltSensitivity");
		PlayerPrefs.DeleteKey(playerString + "menuTilt");
		PlayerPrefs.DeleteKey(playerString + "LODiff");
		PlayerPrefs.DeleteKey(playerString + "masterVolume");
		PlayerPrefs.DeleteKey(playerString + "radioVolume");
		// GetInt falls back to 0, so wiping slot 0 always passes this check.
		if (PlayerPrefs.GetInt("_LastPlayerNumber") == num) PlayerPrefs.DeleteKey("_LastPlayerNumber");	//	Will be recreated when needed
	}	//	WipePlayer
	public virtual void EditPlayer()
	{
		ChangePilot(pilotsNumber);
	}	//	EditPlayer
	public virtual void WipeCurrentPlayer()
	{
		WipePlayer(pilotsNumber);
		// With the name key gone, SelectPilot creates a fresh profile in the same slot, using the
		// keyboard on mobile.
		SelectPilot(pilotsNumber);
		CreatePlayerList();
		GameObject DG = GameObject.Find("DeskGroup");
		if (DG) {
			DG.SendMessage("UpdateNames");
		}
	}	//	WipeCurrentPlayer
	
	public virtual void WipePlayerList()
	{
		// Deletes every slot without creating new ones; CreatePlayerList shows placeholders.
		for (int n = 0; n < maxPilots; n++) WipePlayer(n);
		CreatePlayerList();
		GameObject DG = GameObject.Find("DeskGroup");
		if (DG) {
			DG.SendMessage("UpdateNames");
		}
	}	//	WipePlayerList
	
	public virtual void WipeLogbook()
	{
		// Stores one blank entry rather than an empty array; LoadLogbookFromPP skips blanks.
		string[] logBook= new string[1];
		logBook[0]= string.Empty;
		PlayerPrefsX.SetStringArray("logbookText", logBook);
		logbookData.Clear();		//	Or the next score stores them again
	}	//	WipeLogbook
	
	public virtual void WipeEverything()
	{
		// DeleteAll also removes the first-run marker, so InitialisePlayers takes the first-run
		// path again.
		PlayerPrefs.DeleteAll();
		pilotsNumber= 0;
		pilotsName= defaultPilotName;
		// Cleared first, because LoadLogbookFromPP appends to the existing list.
		logbookData.Clear();		//	Clear the decks!
		InitialisePlayers();
		GameObject DG = GameObject.Find("DeskGroup");
		if (DG) {
			DG.SendMessage("UpdateNames");
		}
		savedGame = false;
	}	//	WipeEverything
	
	public virtual void TitleUp()
	{
		// Passes TitleUp to START only when a level is loaded.
		if (STARTobj) STARTobj.SendMessage("TitleUp");
	}	//	TitleUp
}

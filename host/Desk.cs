// Scene 1, "Mission Control": the desk. The camera looks down on it; each desk item has its focus script and
// a collider, and its touchable parts (children) take touches once the camera has come to the item. The
// pilot list, nameplate and logbook draw their texts with a GUI camera into a texture shown on the item.
using UnityEngine;

public static partial class Scenes
{
	static void Desk()
	{
		var camera = Obj("Main Camera", null, 0, 20, 0);
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		camera.tag = "MainCamera";
		camera.Add<Camera>();
		camera.Add<CameraFocus>();

		var group = Obj("DeskGroup");
		var g = group.transform;
		group.Add<DeskManager>();
		var touch = group.Add<DesktopTouch>();
		var desk = Item("Desk", g, 0, -0.5f, 0, 40, 1, 30);
		desk.tag = "Desk";
		desk.Add<FocusMAIN>();
		Anim(desk, "openDesk:1", "closeDesk:1");
		touch.desktop = desk.transform;
		var back = Obj("BackButton", g);
		back.Add<BackButton>();
		touch.theBackButton = GuiTex(Obj("Back", back.transform, 0, 1), 10, -74);
		touch.theHelpButton = GuiTex(Obj("Help", g, 1, 1), -74, -74);
		touch.helpObjects = new Transform[0];
		var sparks = Obj("TouchParticles", g);
		sparks.Add<TouchParticles>().particles = Obj("Sparks", sparks.transform);
		sparks.GetComponent<TouchParticles>().particles.Add<ParticleSystem>().playOnAwake = false;
		Obj("ExplosionCamera", g).Add<Camera>().gameObject.Add<DoubleUpCameras>();

		// The pilot list: P1..P8 choose a pilot, E1..E8 rename one.
		var list = Item("PilotList", g, -10, 0.6f, 5, 6, 0.2f, 6);
		var focusList = list.Add<FocusPilotsList>();
		list.Add<SelectPilotlist>();
		list.Add<Renderer>();
		Anim(list, "flip1:0.5", "flip2:0.5", "flip:0.5");
		for (int i = 0; i < 8; i++)
		{
			Item("P" + (i + 1), list.transform, -1.5f, 0.2f, 2.5f - i * 0.7f, 2.5f, 0.1f, 0.6f).Add<Select>();
			Item("E" + (i + 1), list.transform, 1.5f, 0.2f, 2.5f - i * 0.7f, 2.5f, 0.1f, 0.6f).Add<Select>();
		}
		var listTexts = TextGroup("PilotListGUI", g, 8, out focusList.renderTexture, out focusList.textureMap, "ListText", "EditText");
		focusList.GUIGroup = listTexts.gameObject;
		focusList.GUITextToUse = listTexts.Find("ListText").gameObject;
		focusList.GUITextForEdit = listTexts.Find("EditText").gameObject;
		focusList.redCircle = GuiTex(Obj("RedCircle", listTexts));
		focusList.redCircle.gameObject.layer = 8;

		// The nameplate, with ResetPilot to rename the pilot in use.
		var plate = Item("Nameplate", g, -10, 0.6f, -4, 5, 0.3f, 1.5f);
		plate.Add<FocusNameplateGroup>();
		var nameplate = plate.Add<PilotsNameplate>();
		plate.Add<SelectNameplate>();
		plate.Add<Renderer>();
		Anim(plate, "flip1:0.5", "flip2:0.5", "flip:0.5");
		Item("ResetPilot", plate.transform, 2, 0.3f, 0, 0.8f, 0.1f, 0.8f).Add<Select>();
		var plateTexts = TextGroup("NameplateGUI", g, 9, out nameplate.renderTexture, out nameplate.textureMap, "NameText");
		nameplate.GUIGroup = plateTexts.gameObject;
		nameplate.GUITextToUse = plateTexts.Find("NameText").gameObject;

		// The controls panel: control switches, difficulty ticks, sensitivity slider, menu tilt, horizon
		// reset and the master reset switch, stored for the pilot when the camera goes back to the desk.
		var panel = Item("Horizon", g, 10, 0.6f, 5, 8, 0.2f, 8);
		panel.Add<FocusAH>();
		panel.Add<Renderer>().sharedMaterials = new[] { new Material(), new Material(), new Material() };
		panel.Add<ChangeTicks>();
		var tilt = Item("SwitchTilt", panel.transform, -3, 0.2f, 2.5f, 1.2f, 0.2f, 1.2f).Add<SelectTilt>();
		var stick = Item("SwitchJoystick", panel.transform, -1, 0.2f, 2.5f, 1.2f, 0.2f, 1.2f).Add<SelectJoystick>();
		var left = Item("SwitchLeftStick", panel.transform, 1, 0.2f, 2.5f, 1.2f, 0.2f, 1.2f).Add<SelectJoystickL>();
		var right = Item("SwitchRightStick", panel.transform, 3, 0.2f, 2.5f, 1.2f, 0.2f, 1.2f).Add<SelectJoystickR>();
		tilt.joystickSwitch = stick.transform; tilt.leftStick = left.transform; tilt.rightStick = right.transform;
		stick.tiltSwitch = tilt.transform; stick.leftStick = left.transform; stick.rightStick = right.transform;
		left.rightStick = right.transform; right.leftStick = left.transform;
		(tilt.onObj, tilt.offObj) = OnOff(tilt.transform);
		(stick.onObj, stick.offObj) = OnOff(stick.transform);
		(left.onObj, left.offObj) = OnOff(left.transform);
		(right.onObj, right.offObj) = OnOff(right.transform);
		string[] ticks = { "TickPractice", "TickEasy", "TickMed", "TickHard", "TickExtreme" };
		for (int i = 0; i < ticks.Length; i++)
		{
			var tick = Item(ticks[i], panel.transform, -3 + i * 1.5f, 0.2f, 0.5f, 1, 0.2f, 1).Add<SelectTick>();
			tick.onObj = Obj("On", tick.transform).transform;
		}
		var slider = Item("JoystickSensSlider", panel.transform, 0, 0.2f, -1.5f, 4.4f, 0.1f, 0.6f);
		slider.transform.localRotation = Quaternion.Euler(0, 180, 0);
		slider.Add<JoystickSensSlider>();
		Obj("LeftStop", slider.transform, 2, 0, 0);
		Obj("RightStop", slider.transform, -2, 0, 0);
		Obj("Knob", slider.transform);
		var menuTilt = Item("MenuTilt", panel.transform, -3, 0.2f, -3, 1.2f, 0.2f, 1.2f).Add<SelectToggleMenuTilt>();
		(menuTilt.onObj, menuTilt.offObj) = OnOff(menuTilt.transform);
		var resetAH = Item("ResetAH", panel.transform, 0, 0.2f, -3, 1.2f, 0.2f, 1.2f);
		resetAH.Add<SelectPush>();
		Anim(resetAH, "push:0.3");
		var master = Item("MasterReset", panel.transform, 3, 0.2f, -3, 1.2f, 0.2f, 1.2f).Add<SelectToggleMASTER_RESET>();
		(master.onObj, master.offObj) = OnOff(master.transform);

		// The master reset box: ButtonIn1 and ButtonIn2 together wipe everything.
		var resetBox = Item("ResetBox", g, -10, 0.6f, -9, 4, 0.6f, 2);
		resetBox.Add<Focus>();
		master.masterResetObj = resetBox.transform;
		var in1 = Item("ButtonIn1", resetBox.transform, -1, 0.4f, -0.3f, 1, 0.2f, 1);
		var in2 = Item("ButtonIn2", resetBox.transform, 1, 0.4f, -0.3f, 1, 0.2f, 1);
		in1.tag = in2.tag = "Reset";
		in2.Add<ButtonIn2>().otherSwitch = in1.Add<ButtonIn1>();
		var resetPanel = Item("ResetPanel", resetBox.transform, 0, 0.4f, 0.7f, 3, 0.1f, 0.4f);
		resetPanel.Add<Renderer>();
		resetPanel.Add<ResetPanel>();
		resetPanel.Add<Select>();

		// The radio: its knob sets the radio volume.
		var radio = Item("Radio", g, 10, 0.6f, -6, 4, 0.4f, 3);
		radio.Add<FocusAH>();
		var dial = Item("VolumeControl", radio.transform, 0, 0.3f, 0, 2, 0.1f, 2);
		var volume = dial.Add<VolumeControl>();
		volume.knob = Obj("RadioKnob", dial.transform).transform;
		volume.touchPoint = Obj("TouchPoint", dial.transform).transform;

		// The logbook: 16 entries a spread, drawn on one texture over both pages; the page corners turn.
		var logbook = Item("Logbook", g, 0, 0.6f, 6, 6, 0.2f, 4);
		var log = logbook.Add<FocusLogbook>();
		Anim(logbook, "open:0.5", "close:0.5", "pageturnL:0.6", "pageturnR:0.6", "MoveLogbookOver:0.8", "MoveLogbookBack:0.8");
		string[] columns = { "Date", "Pilot", "Level", "Dams", "Planes", "Bombs", "Score" };
		var logTexts = TextGroup("LogbookGUI", g, 10, out log.renderTexture, out Texture2D page0, columns);
		log.textureMap = new[] { page0, new Texture2D(256, 256) { name = "LogbookPage1" } };
		log.GUIGroup = logTexts.gameObject;
		log.GUITextToUse = System.Array.ConvertAll(columns, c => logTexts.Find(c).gameObject);
		log.leftPage = Page("leftPage", logbook.transform, -1.5f, log.textureMap[0]);
		log.rightPage = Page("rightPage", logbook.transform, 1.5f, log.textureMap[0]);
		Box(log.leftPage.gameObject, 2.8f, 0.05f, 3.8f);
		Box(log.rightPage.gameObject, 2.8f, 0.05f, 3.8f);
		log.turningPage = Page("turningPage", logbook.transform, 0, null);
		log.turningPage.GetComponent<Renderer>().enabled = false;
		Item("PageCornerL", logbook.transform, -2.7f, 0.3f, -1.5f, 0.6f, 0.1f, 0.8f).Add<TurnPage>().left = true;
		Item("PageCornerR", logbook.transform, 2.7f, 0.3f, -1.5f, 0.6f, 0.1f, 0.8f).Add<TurnPage>().left = false;

		// The mission book: the Run button, and RunSaved while a game is saved.
		var book = Obj("MissionBook", g, 0, 0.6f, -6);
		book.Add<RunningMissionBook>();
		book.Add<Renderer>().sharedMaterials = new[] { new Material(), new Material() };
		Anim(book, "open:0.5", "close:0.5", "MoveMainBookAway:0.8", "MoveMainBookBack:0.8");
		var pages = Item("pagesLeft", book.transform, 0, 0, 0, 6, 0.2f, 4);
		pages.Add<Focus>();
		Item("Run", pages.transform, -1.5f, 0.2f, 0, 1.5f, 0.1f, 1).Add<Select>();
		var runSaved = Item("RunSaved", pages.transform, 1.5f, 0.2f, 0, 1.5f, 0.1f, 1);
		runSaved.Add<Select>();
		book.Add<ChangeStartPage>().RunSavedObj = runSaved;
		DeskBooks(g);

		// A quiz, which finds the game handler by its name.
		Obj("GameHandler", g).Add<GameHandler>();
		var quiz = Obj("Quiz", g).Add<Quiz>();
		quiz.question = "Which dam is attacked first?";
		quiz.correctOption = 1;
	}

	// A desk object with a collider of that size.
	static GameObject Item(string name, Transform parent, float x, float y, float z, float sx, float sy, float sz)
	{
		var go = Obj(name, parent, x, y, z);
		Box(go, sx, sy, sz);
		return go;
	}

	static (Transform, Transform) OnOff(Transform parent)
	{
		return (Obj("On", parent).transform, Obj("Off", parent).transform);
	}

	// A logbook page: a renderer whose second material shows a page texture.
	static Transform Page(string name, Transform book, float x, Texture2D texture)
	{
		var page = Obj(name, book, x, 0.1f, 0);
		page.Add<Renderer>().sharedMaterials = new[] { new Material(), new Material { mainTexture = texture } };
		return page.transform;
	}

	// A GUI group on its own layer, off until a page is drawn: a GUI camera drawing into a render texture,
	// a background and the named GUI texts (with GuiTextRenderer), left to right.
	static Transform TextGroup(string name, Transform parent, int layer, out RenderTexture target, out Texture2D texture, params string[] texts)
	{
		var group = Obj(name, parent);
		target = new RenderTexture(256, 256, 0) { name = name };
		texture = new Texture2D(256, 256) { name = name };
		var cam = Obj("GUIcamera", group.transform).Add<Camera>();
		Player.RenderInto(cam, target);
		GuiTex(Obj("GUIbackground", group.transform));
		for (int i = 0; i < texts.Length; i++)
		{
			var t = Obj(texts[i], group.transform, 0.05f + i * 0.13f, 0.95f);
			GuiText(t);
			t.Add<GuiTextRenderer>();
		}
		foreach (Transform child in group.transform) child.gameObject.layer = layer;
		group.layer = layer;
		group.SetActive(false);
		return group.transform;
	}
}

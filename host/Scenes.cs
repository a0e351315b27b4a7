// The scenes the game loads, built as plain objects with the project's components and the fields a scene
// would set. Art is a blank placeholder: clips and sounds have a length, textures are empty.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public static readonly string[] Names = { "Start", "Mission Control", "Getting There", "Mohne Dam", "Eder Dam", "Sorpe Dam", "Heading Home", "Debrief", "EmptyScene" };

	public static void Register()
	{
		Player.RegisterScene(0, Names[0], StartScene);
		Player.RegisterScene(1, Names[1], Desk);
		RegisterLevels();
		Player.RegisterScene(8, Names[8], () => { });
	}

	// Scene 0: INIT (kept across scenes) with the theme tune, the title canvas and the title fader, and the
	// splash loaders, which the title canvas's load of scene 1 ends.
	static void StartScene()
	{
		var initObj = Obj("INIT");
		var init = initObj.Add<INIT>();
		var theme = Obj("DambustersTheme", initObj.transform);
		theme.Add<ThemeTune>();
		Sound(theme, 150);
		var canvasObj = Obj("SceneTitleCanvas", initObj.transform);
		init.SceneTitleCanvasObj = canvasObj;
		canvasObj.Add<Canvas>();
		var fader = canvasObj.Add<FadeBetweenScenesNG>();
		fader.bgndNarrow = Obj("BgndNarrow", canvasObj.transform);
		fader.bgndWide = Obj("BgndWide", canvasObj.transform);
		fader.bgndNarrow.Add<Animator>();
		fader.bgndWide.Add<Animator>();
		fader.textObj = Player.MakeUI("TitleText", canvasObj.transform);
		fader.textObj.Add<Text>();
		fader.textObj.Add<Animator>();
		// The older GUIText title fader: it stays disabled so that only the title canvas runs the opening and
		// loads the desk, and outside INIT, whose ShowTitle and HideTitle it could not answer without its Start.
		var titles = Obj("Titles");
		var old = titles.Add<FadeBetweenScenes>();
		old.enabled = false;
		old.textHires = GuiText(Obj("TitleHires", titles.transform));
		old.textMedres = GuiText(Obj("TitleMedres", titles.transform));
		old.textLores = GuiText(Obj("TitleLores", titles.transform));
		old.bgndLogo = GuiTex(Obj("TitleBgnd", titles.transform));
		old.damHires = GuiTex(Obj("TitleLogo", titles.transform));
		old.mapForLevel = new GUITexture[8];
		old.levelHasMap = new bool[8];
		for (int i = 2; i < 7; i++) old.mapForLevel[i] = GuiTex(Obj("Map" + i, titles.transform));

		// The on-screen menus: INIT shows one at a time (off until then); their buttons send their choices up to it.
		// Their right-hand column stands at 0.7 of the width, clear of the left one (at 0.1, buttons an eighth wide).
		var menus = Obj("Menus", initObj.transform);
		var map = Obj("MissionMap", menus.transform);
		var mainMenu = menus.Add<UImainMenu>();
		mainMenu.MissionMapObj = map; mainMenu.rightPos = 0.7f;
		var missionMenu = menus.Add<UImissionMenu>();
		missionMenu.MissionMapObj = map; missionMenu.rightPos = 0.7f;
		menus.Add<UIbriefingMenu>().MissionMapObj = map;
		menus.Add<UIoptionsMenu>().rightPos = 0.7f;
		menus.Add<UIcontrolsMenu>().rightPos = 0.7f;
		menus.Add<UIpracticeMenu>().rightPos = 0.7f;
		menus.Add<UIhelpMenu>().rightPos = 0.7f;
		menus.Add<UIlogbookMenu>();
		menus.Add<UIpauseMenu>().rightPos = 0.7f;
		menus.Add<UIFInalScreen>();
		foreach (MonoBehaviour menu in menus.GetComponentsInChildren(typeof(MonoBehaviour))) menu.enabled = false;

		var camera = Obj("Main Camera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.Add<Camera>();

		var splash = Obj("Splash");
		splash.Add<LogoLoader>().DamVHires = GuiTex(Obj("SplashLogo", splash.transform));
		splash.Add<LogoBgnd>().DamVHires = GuiTex(Obj("SplashBgnd", splash.transform));
		var loader = splash.Add<Loader>();
		loader.DamVHires = loader.DamHires = loader.DamMedres = Obj("SplashDam", splash.transform);
		loader.HypVHires = loader.HypHires = loader.HypMedres = Obj("SplashHyp", splash.transform);
		var logo = splash.Add<Logo>();
		logo.DamHires = logo.DamMedres = logo.DamLores = Obj("LogoDam", splash.transform);
		logo.HypHires = logo.HypMedres = logo.HypLores = Obj("LogoHyp", splash.transform);
		var logo1 = splash.Add<Logo1>();
		logo1.DamHires = GuiTex(Obj("Logo1Dam", splash.transform));
	}

	// Shared pieces for the builders.
	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		return Player.Make(name, parent, new Vector3(x, y, z));
	}
	public static BoxCollider Box(GameObject go, float x = 1, float y = 1, float z = 1, bool trigger = false)
	{
		var c = go.Add<BoxCollider>();
		c.size = new Vector3(x, y, z);
		c.isTrigger = trigger;
		return c;
	}
	public static AudioSource Sound(GameObject go, float length)
	{
		var a = go.Add<AudioSource>();
		a.clip = new AudioClip(go.name, length);
		return a;
	}
	// An animation with its clips, each "name:length".
	public static Animation Anim(GameObject go, params string[] clips)
	{
		var a = go.Add<Animation>();
		foreach (var c in clips)
		{
			var p = c.Split(':');
			a.AddClip(new AnimationClip(p[0], float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture)), p[0]);
		}
		return a;
	}
	public static void Event(Animation a, string clip, float time, string function)
	{
		a.GetClip(clip).AddEvent(new AnimationEvent { time = time, functionName = function });
	}
	public static GUIText GuiText(GameObject go, string text = "")
	{
		var t = go.Add<GUIText>();
		t.text = text;
		return t;
	}
	public static GUITexture GuiTex(GameObject go, float x = 0, float y = 0, float w = 64, float h = 64)
	{
		var t = go.Add<GUITexture>();
		t.pixelInset = new Rect(x, y, w, h);
		t.texture = new Texture2D { name = go.name };
		return t;
	}
}

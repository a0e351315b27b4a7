// Scenes 2-6, the flying levels (2 Getting There, 3-5 the three dams, 6 Heading Home), built by one function,
// and scene 7, the debrief. The levels fly along +x: on the dams a lake runs up to the dam at x = 0, on 2 and 6 a
// route over land runs to the end trigger. Script variants: FlyPlaneHolland and CameraFollowPosLevel1 on 2 and 6,
// FlyPlane2 and CameraFollowPos3/4/5 on the dams; the newer HUD (uGUI) on 3 and 5 with BombDropNG, the older HUD
// (GUIText, GUITexture) on 2, 4 and 6 with BombDrop on 4.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	const float Water = 10, Height = 27.5f;

	static void RegisterLevels()
	{
		for (int n = 2; n <= 6; n++) { int level = n; Player.RegisterScene(level, Names[level], () => Level(level)); }
		Player.RegisterScene(7, Names[7], Debrief);
	}

	static void Level(int n)
	{
		bool dam = n >= 3 && n <= 5, ng = n == 3 || n == 5;
		const float x0 = -1800;
		var explosion = Explosion("Explosion");
		var splash = Player.Prefab(Obj("SplashPrefab"));
		splash.Add<ParticleEmitter>();
		splash.Add<AutooffParticles>();
		Player.RegisterResource("SplashPrefab", splash);
		var bullet = Player.Prefab(Obj("Bullet"));
		bullet.tag = "Bullet";
		bullet.Add<Rigidbody>().useGravity = false;
		bullet.Add<SphereCollider>().radius = 1;
		bullet.Add<Renderer>();
		bullet.Add<BulletRecycle>();
		Player.RegisterResource("Bullet", bullet);

		// START: the level's controller, its start button, the crew radio and the morse, the bonus flash.
		var start = Obj("START");
		var lc = start.Add<LevelController>();
		lc.maxDamageEasy = 120; lc.maxDamageHard = 60; // bullet hits the plane takes, as OnFire's scale of 100 has it
		start.Add<UIstart>();
		start.Add<UIend>();
		var audio = start.Add<AudioManager>();
		var morse = start.Add<Morsecode>();
		var sounds = Obj("Sounds", start.transform);
		foreach (var s in ("DamExplosionSound StartupMessage StandbyToGoIn YouCanGoInNow AllrightBoys ItsYourTurn GoodLuck OKleaderImAttacking "
			+ "OKleaderImGoingIn LancFlypast BombsGoneSkipper BombsGone WereTooHighSkipper WereTooHigh Down DownALittle Steady ThatsFine UpaLittle Up "
			+ "PullUp ItsTooLateSkipper WeWontMakeIt PlaneExplosion Splash DirectHit1 DirectHit2 DirectHit3 ItsGone WeveDoneIt ThatsOneDownTwoToGo "
			+ "ThatsTheSecondOne AllrightBoysNiceWorkWeveGotThemAll BonusPing AAgun BulletHit").Split(' '))
			Sound(Obj(s, sounds.transform), 2);
		audio.bonusPingObj = GameObject.Find("BonusPing");
		Sound(morse.ditObj = Obj("MorseDit", sounds.transform), 0.08f);
		Sound(morse.dahObj = Obj("MorseDah", sounds.transform), 0.16f);
		lc.easyStartpoint = Obj("StartEasy", start.transform, x0 + 300, Height, 0).transform;
		lc.normalStartpoint = Obj("StartNormal", start.transform, x0, Height, 0).transform;
		lc.easyStartpoint.rotation = lc.normalStartpoint.rotation = Quaternion.Euler(0, 90, 0);
		var target = Obj("Target", start.transform, dam ? 0 : 1500, dam ? Water : Height, 0);
		Obj("TurnAngleNull", start.transform);

		// The plane, its bomb held under it by a FixedJoint, and what rides with it.
		var plane = Obj("NewPlayer", start.transform, x0, Height, 0);
		plane.tag = "Player";
		var body = plane.Add<Rigidbody>();
		body.useGravity = false;
		// Mass and drags give a top speed near 100 m/s for FlyPlane2's engine force (3000) and 130 for
		// FlyPlaneHolland's (1000, capped by difficulty), and turns of some 30-50 degrees a second.
		body.mass = dam ? 100 : 30; body.drag = dam ? 0.3f : 0.25f; body.angularDrag = dam ? 20 : 40;
		Box(plane, 12, 3, 16);
		Sound(plane, 10).loop = true;
		var blowup = plane.Add<BlowupPlane>();
		blowup.massiveExplosion = Explosion("PlaneWreck").transform;
		blowup.massiveExplosion.gameObject.Add<ExplodingLanc>();
		blowup.bulletHitSoundObj = GameObject.Find("BulletHit");
		var hud = Obj("HUD", start.transform);
		var stickL = Obj("JoystickL", hud.transform, 0.15f, 0.25f);
		var stickR = Obj("JoystickR", hud.transform, 0.85f, 0.25f);
		foreach (var stick in new[] { stickL, stickR }) { GuiTex(stick, -80, -80, 160, 160); stick.Add<JoystickNG>(); }
		Set(dam ? (Component)plane.Add<FlyPlane2>() : plane.Add<FlyPlaneHolland>(), ("joystickObjL", stickL), ("joystickObjR", stickR));
		Obj("GunnerAimPointFixed", plane.transform, 0, 0, 40);
		Obj("SearchlightAimpoint", plane.transform);
		Obj("NavLights", plane.transform).Add<LightsOff>();
		var fake = Obj("BombFake", plane.transform, 0, -2, 0);
		fake.Add<Renderer>();
		fake.Add<BombRemover>();
		if (dam)
		{
			var bomb = Obj("Bomb", start.transform, x0, Height - 3.5f, 0);
			bomb.tag = "Bomb";
			bomb.Add<Rigidbody>().mass = 10;
			Box(bomb, 1.5f, 1.5f, 1.5f);
			bomb.Add<Renderer>();
			Sound(bomb, 1);
			var hits = bomb.Add<BombHits>();
			hits.explosionPrefab = explosion.transform;
			hits.targetObj = target.transform;
			bomb.Add<FixedJoint>().connectedBody = body;
			bomb.Add<BombRemover>();
			var bay = Obj("BombBay", plane.transform);
			Sound(bay, 5);
			var button = GuiTex(Obj("BombButton", hud.transform, 0.9f, 0.6f), -40, -40, 80, 80);
			Set(n == 4 ? (Component)bay.Add<BombDrop>() : bay.Add<BombDropNG>(), ("bomb", bomb), ("bombFake", fake), ("bombHolder", bomb), ("theButton", button));
			if (n != 4) Player.UIButton(Obj("ReleaseBomb", hud.transform), bay, "ReleaseBomb");
			var intercom = Obj("Intercom", plane.transform);
			Box(intercom, 1, 1, 1, true);
			Sound(intercom, 2);
			intercom.Add<Intercom>().headingTarget = 90;
			plane.Add<OnFire>();
			foreach (var p in new[] { "FireParticle System", "SmokeParticle System", "FireParticle Worldspace", "SmokeParticle Worldspace" })
				Obj(p, plane.transform).Add<ParticleSystem>().playOnAwake = false;
		}
		plane.transform.rotation = Quaternion.Euler(0, 90, 0); // after its parts, which turn with it
		var aim = Obj("GunnerAimMover", start.transform);
		aim.Add<MoveGunnerAimPoint>();
		Obj("GunnerAimPoint", aim.transform).Add<DontShoot>();
		var shadow = Obj("PlaneShadow", start.transform);
		var psm = shadow.Add<PlaneShadowMove>();
		psm.aircraft = plane.transform; psm.shadow = shadow.transform;

		// The boundary: walls along the dam levels that turn the plane towards the target, or on 2 and 6 a sensor
		// that follows the plane and turns it back when it leaves the area (the intercom, on the dams only, hears
		// every trigger it is in).
		if (dam)
			foreach (int side in new[] { -1, 1 }) Solid("TurnBack", start, -1000, 100, side * 900, 4000, 400, 1000, null, true).Add<TurnBack>();
		else
		{
			var sensor = Obj("BoundarySensor", start.transform);
			sensor.tag = "Boundary";
			sensor.Add<Rigidbody>().isKinematic = true;
			Box(sensor, 1, 1, 1, true);
			sensor.Add<BoundarySensor>();
			var area = Obj("Area", start.transform);
			var sphere = area.Add<SphereCollider>();
			sphere.radius = 2000; sphere.isTrigger = true;
			area.Add<TurnBackSphere>();
		}

		// The camera that follows the plane, and the points it looks from.
		var cam = Obj("Main Camera", start.transform, x0 - 30, Height + 8, 0);
		cam.tag = "MainCamera";
		cam.Add<Camera>();
		var overview = Obj("DamOverview", start.transform, target.transform.position.x, 30, 0).transform;
		overview.rotation = Quaternion.Euler(-20, -90, 0);
		var orbit = Obj("CameraOrbit", start.transform);
		Anim(orbit, "CameraOrbitAtEnd:10");
		var camStart = Obj("CamStart", start.transform, x0 - 30, Height + 8, 0).transform;
		Set(n == 3 ? cam.Add<CameraFollowPos3>() : n == 4 ? cam.Add<CameraFollowPos4>() : n == 5 ? (Component)cam.Add<CameraFollowPos5>() : cam.Add<CameraFollowPosLevel1>(),
			("plane", plane.transform), ("bomb", dam ? GameObject.Find("Bomb").transform : null), ("overview", overview), ("overviewAnimObj", orbit.transform),
			("bombCamAngleObj", Obj("BombCamAngle", start.transform).transform), ("aimMidObj", Obj("AimMid", start.transform, -300, 20, 0).transform),
			("eyeMidObj", Obj("EyeMid", start.transform, -330, 40, 0).transform), ("camSartPosObj", camStart), ("initialCamPos", camStart));
		var ears = Obj("Ears", start.transform).Add<MoveEars>();
		ears.plane = plane.transform; ears.damRefTransform = overview;

		// The HUD: bombs and planes left, height, damage, the end message, the bonus flash, the pause and menu button.
		if (ng)
		{
			var canvas = Player.MakeUI("Canvas", hud.transform);
			canvas.Add<Canvas>();
			canvas.Add<CanvasScaler>();
			UI("Bombs", canvas).Add<GUIbombsNG>();
			UI("Planes", canvas).Add<GUIplanesNG>();
			var alt = UI("Altimeter", canvas, false);
			alt.Add<Slider>();
			var height = UI("AltimeterControl", canvas, false).Add<HeightbarNG>();
			height.altimeter = alt; height.aircraft = plane.transform; height.planeMin = Water;
			height.altTargetBoxImage = UI("AltTarget", alt, false).Add<Image>();
			height.altBarImage = UI("AltBar", alt, false).Add<Image>();
			var health = UI("Damage", canvas, false);
			health.Add<Slider>();
			health.Add<Image>();
			health.Add<LifebarNew>().healthBarImage = UI("DamageBar", health, false).Add<Image>();
			var message = UI("Message", canvas);
			var scroll = UI("MessageScroll", canvas, false);
			scroll.Add<Scrollbar>();
			if (n == 3) message.Add<NewTextScroller>().scrollbarObj = scroll;
			else { message.Add<ContentSizeFitter>(); message.Add<NewTextScroller1>().canvasObj = canvas; }
			var pause = UI("PauseButton", canvas, false);
			pause.Add<PauseNG>();
			Player.UIButton(pause, pause, "Hit");
			var menu = UI("MenuButton", canvas, false).Add<OffOnGameTimeGUI_NG>();
			menu.pauseButton = pause; menu.ffButton = UI("FFButton", canvas, false);
			Player.UIButton(menu.ffButton, menu.ffButton.Add<PauseNG>().gameObject, "Hit"); // skips the end of the level
			start.Add<ShowBonusNG>().textHires = GuiText(Obj("Bonus", hud.transform));
		}
		else
		{
			Set(Obj("BombCount", hud.transform).Add<GUIbombs>(), Trio("Bombs", hud));
			Set(Obj("PlaneCount", hud.transform).Add<GUIplanes>(), Trio("Planes", hud));
			foreach (var icon in new[] { "BombIcon", "PlaneIcon" }) GuiTex(Obj(icon, hud.transform, 0.1f, 0.9f)).gameObject.Add<SetIcon>();
			var bar = Obj("Heightbar", hud.transform);
			bar.Add<Heightbar>().aircraft = plane.transform;
			var life = Obj("Lifebar", hud.transform);
			life.Add<Renderer>();
			life.Add<Lifebar>();
			var end = Obj("EndMessage", hud.transform).Add<GUIendMessage>();
			Set(end, Trio("Message", hud, "Front"));
			Set(end, Trio("MessageShadow", hud, "Back"));
			end.scrollStartPos = 1; end.scrollEndPos = -2; end.scrollSpeed = 0.02f;
			Set(start.Add<ShowBonus>(), Trio("Bonus", hud, "", "text"));
			GuiTex(Obj("PauseButton", hud.transform, 0.95f, 0.95f), -30, -30, 60, 60);
			start.Add<Pause>().theButton = GameObject.Find("PauseButton").guiTexture;
			var menu = Obj("MenuButton", hud.transform, 0.05f, 0.95f);
			GuiTex(menu);
			if (n == 6) menu.Add<OffOnGameTimeGUIsimple>(); else menu.Add<OffOnGameTimeGUI>();
			if (n == 2) { var alt = hud.Add<GUIaltimeter>(); alt.aircraft = plane.transform; alt.progressBarEmpty = new Texture2D { name = "AltimeterEmpty" }; alt.progressBarFull = new Texture2D { name = "AltimeterFull" }; }
		}
		// The control panel, seen by its own camera away from the level: its button pauses, Continue resumes,
		// Abort quits to the desk; ResetAH takes the present tilt as level, AutoAH switches that reset on
		// Continue on and off.
		var panelCamera = Obj("HUDCamera", start.transform, 0, -5000, 0);
		panelCamera.Add<Camera>();
		var panel = Obj("ControlPanel", panelCamera.transform, 0, 0, 10);
		panel.Add<PanelTouch>();
		foreach (var (name, x, y) in new[] { ("PanelButton", -3f, 3.5f), ("Continue", 0f, 3.5f), ("Abort", 3f, 3.5f), ("ResetAH", -3f, 2f), ("AutoAH", 3f, 2f) })
		{
			var button = Obj(name, panel.transform, x, y, 0);
			Box(button, 2, 1, 0.2f);
			button.Add<Renderer>().sharedMaterials = new[] { new Material() };
			if (name == "ResetAH") button.Add<OffOnRapid>(); else button.Add<OffOn>().flash = false;
		}
		panel.transform.Find("PanelButton").gameObject.Add<SelectedControlPanel>();
		panel.transform.Find("Continue").gameObject.Add<SelectedContinue>().AHreset = panel.transform.Find("ResetAH").gameObject;
		panel.transform.Find("ResetAH").gameObject.Add<SelectedResetAHfromPanel>();
		panel.transform.Find("AutoAH").gameObject.Add<SelectedAutoAH>();

		// The level's map, shown until the start, and its title and map in the older title set.
		var logo = Obj("LevelMap", start.transform).Add<Logo1>();
		logo.DamHires = GuiTex(Obj("LevelLogo", logo.transform));
		logo.mapGUIobject = GuiTex(Obj("LevelRoute", logo.transform));
		var titles = Obj("LevelTitles", start.transform).Add<FadeBetweenScenes>();
		titles.enabled = false;
		titles.damHires = GuiTex(Obj("LevelTitleLogo", titles.transform));
		titles.mapForLevel = new GUITexture[0];

		if (dam) Dam(n, start, explosion, target);
		else Route(n, start, explosion);
	}

	// The dam levels: the lake with its bed where bombs sink, banks, nets, the dam and its broken twin, the flood
	// water below, the guns on the dam, the radio boxes over the lake, bonuses, searchlight and scenery.
	static void Dam(int n, GameObject start, GameObject explosion, GameObject target)
	{
		var lake = Solid("Lake", start, -1500, Water / 2, 0, 3000, Water, 300, "Water");
		lake.Add<Renderer>();
		lake.Add<TurnOffCollider>();
		lake.Add<AnimateUVswater>();
		Solid("LakeBed", start, -1500, -10.5f, 0, 3000, 39, 300, "Sunk", true);
		foreach (int side in new[] { -1, 1 }) Solid("Bank", start, -1500, 7.5f, side * 200, 3000, 15, 100, "Land").Add<Renderer>();
		Solid("TorpedoNet", start, -60, Water, 100, 4, 4, 80, "TorpedoNet").Add<TorpedoNetsDiff>();
		var wall = Solid("Dam", start, 5, 0, 0, 10, 56, 300, "Dam");
		wall.Add<Renderer>();
		var hit = wall.Add<DamHit2>();
		hit.explosionPrefab = explosion.transform;
		var splash = Explosion("DamSplash");
		splash.Add<ParticleEmitter>();
		hit.splashPrefab = splash.transform;
		hit.dam = wall;
		hit.damBroken = Obj("DamBroken", start.transform, 5, 0, 0);
		foreach (var piece in new[] { "DamPieceLeft", "DamPieceRight" })
		{
			var a = Anim(Obj(piece, hit.damBroken.transform), "Collapse:4");
			a.gameObject.Add<bi>().anim = a.GetClip("Collapse");
		}
		hit.damBroken.SetActive(false);
		var flood = Obj("FloodWater", start.transform, 300, 0, 0);
		flood.Add<Renderer>();
		flood.Add<WaterLevelRise>();
		Obj("TargetMarker", start.transform, 0, 30, 0).Add<VisibleTarget>();
		var guns = Obj("Guns", start.transform).Add<SetGuns>();
		foreach (int side in new[] { -1, 1 })
		{
			var tower = Obj("Tower", guns.transform, 0, 40, side * 60);
			var gunner = Obj("Gunner", tower.transform);
			gunner.Add<MachineGunner>();
			foreach (var (gun, dz) in new[] { ("GunL", -1), ("GunR", 1) })
				Obj(gun, gunner.transform, 0, 0, dz).transform.localRotation = Quaternion.Euler(90, 0, 0);
		}
		Solid("LineupBox", start, -490, 30, 0, 180, 60, 300, "LineupBox", true);
		Solid("TooLateBox", start, -300, 30, 0, 200, 60, 300, "TooLateBox", true);
		Solid("DontShoot", start, -60, 30, 0, 120, 60, 300, "DontShoot", true);
		foreach (int x in new[] { -1300, -1100 }) Solid("BonusBox", start, x, Height, 0, 10, 6, 40, null, true).Add<BonusBox>();
		var light = Obj("Searchlight", start.transform, 60, 30, 80);
		light.Add<Renderer>();
		foreach (var beam in new[] { "BeamMain", "BeamSpill" }) Obj(beam, light.transform).Add<Renderer>();
		light.Add<Searchlight2>();
		Obj("Fog", start.transform).Add<Fog>();
		Obj("ExplosionCamera", start.transform).Add<DoubleUpCameras>();
		var land = Obj("Hills", start.transform, 0, 0, 400);
		land.Add<Renderer>();
		if (n == 3) land.Add<SetColourByLOD>();
		if (n == 4)
		{
			land.Add<SetChildColourByLOD>();
			Obj("Trees", land.transform).Add<Renderer>();
			var water = land.Add<UseSimpleWater>();
			water.water = lake; water.water_simple = Obj("LakeSimple", start.transform);
			Obj("ExtraFlak", start.transform).Add<SetOnOffByDiff>();
		}
		if (n == 5) { lake.Add<UseSimpleWaterMaterial>().water = new Material { name = "Water" }; land.Add<MeshFilter>(); land.Add<NormaliseUVs>(); }
	}

	// Getting There and Heading Home: the land below, balloons, flak that fires at a plane flying too high,
	// searchlights, bonuses for flying low, the end of the route.
	static void Route(int n, GameObject start, GameObject explosion)
	{
		var ground = Solid("Land", start, 0, -5, 0, 8000, 10, 2000, "Land");
		ground.Add<Renderer>();
		ground.Add<Terrain>();
		ground.Add<SetTerrainLOD>();
		var haze = Solid("Haze", start, 1500, 100, 0, 400, 400, 900, null, true).Add<OutsidetheBox>();
		haze.playerObj = GameObject.Find("NewPlayer").transform; haze.worldCentre = ground.transform;
		var balloons = Obj("Balloons", start.transform, -1000, 0, 30);
		var balloon = Solid("Balloon", balloons, 0, Height, 0, 10, 12, 10, null);
		balloon.Add<BarrageBalloon>().massiveExplosion = explosion.transform;
		if (n == 2) balloon.Add<LookAtCamera>(); else balloon.Add<LookAtCameraNG>();
		Obj("balloonCable", balloons.transform, 0, Height / 2, 0).Add<Renderer>();
		var flak = Obj("Flak", start.transform, 0, 0, 300);
		flak.Add<MachineGunnerFlying>();
		foreach (var (gun, dz) in new[] { ("GunL", -1), ("GunR", 1) })
			Obj(gun, flak.transform, 0, 0, dz).transform.localRotation = Quaternion.Euler(90, 0, 0);
		Obj("FlakBursts", start.transform).Add<FlyGun>().aircraft = GameObject.Find("NewPlayer").transform;
		var light = Obj("Searchlight", start.transform, 200, 0, -250);
		light.Add<Renderer>();
		if (n == 2) light.Add<Searchlight>(); else light.Add<Searchlight1>();
		foreach (int x in new[] { -1000, -500, 0 }) Solid("BonusBox", start, x, Height, 0, 10, 6, 40, null, true).Add<BonusBox>();
		var end = Solid("TheEnd", start, 1500, 100, 0, 50, 400, 900, null, true);
		if (n == 2) end.Add<TheEndFirst>().StartObj = start.transform; else end.Add<TheEndLast>().StartObj = start.transform;
		if (n == 2)
		{
			var sun = Obj("Sun", start.transform);
			sun.Add<Light>();
			sun.Add<SetBrightnessByLOD>();
			var clouds = Obj("Clouds", start.transform, 0, 300, 0);
			clouds.Add<Renderer>();
			clouds.Add<AnimateUVs>();
		}
		else
		{
			var lights = Obj("RunwayLights", start.transform, 1600, 0, 0);
			lights.Add<Renderer>();
			lights.Add<RunwayLightDiff>();
		}
	}

	// Scene 7: the debrief, the final score text, and back to the desk. The newer controller (uGUI message) runs on
	// the desktop, the older one (GUIText) on a mobile device.
	static void Debrief()
	{
		var start = Obj("START");
		Sound(start, 20);
		var cam = Obj("Main Camera", start.transform, 0, 0, -10);
		cam.tag = "MainCamera";
		cam.Add<Camera>();
		var winners = Obj("WinnersBackground", start.transform);
		winners.Add<Renderer>();
		var menu = Obj("MenuButton", start.transform, 0.05f, 0.95f);
		GuiTex(menu);
		menu.Add<OffOnGameTimeGUI>();
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			var last = start.Add<LastLevelController>();
			last.winnersBackgroundObj = winners;
			Set(last, Trio("Debrief", start, "Front", "Text", true));
			Set(last, Trio("DebriefShadow", start, "Back", "Text", true));
		}
		else
		{
			start.Add<LastLevelControllerNG>().winnersBackgroundObj = winners;
			var canvas = Player.MakeUI("Canvas", start.transform);
			canvas.Add<Canvas>();
			UI("Debrief", canvas).Add<NewTextScroller2>().canvasObj = canvas;
		}
	}

	// Shared pieces for the level builders.
	static GameObject Solid(string name, GameObject parent, float x, float y, float z, float sx, float sy, float sz, string tag, bool trigger = false)
	{
		var go = Obj(name, parent.transform, x, y, z);
		Box(go, sx, sy, sz, trigger);
		if (tag != null) go.tag = tag;
		return go;
	}
	// An explosion, splash or wreck prefab: a particle burst that removes itself, with its sound.
	static GameObject Explosion(string name)
	{
		var go = Player.Prefab(Obj(name));
		var p = go.Add<ParticleSystem>();
		p.loop = false; p.duration = 1; p.startLifetime = 2;
		go.Add<AutodestructParticles>();
		Sound(go, 3).playOnAwake = true;
		return go;
	}
	static GameObject UI(string name, GameObject parent, bool text = true)
	{
		var go = Player.MakeUI(name, parent.transform);
		if (text) go.Add<Text>();
		return go;
	}
	// The three GUITexts (high, medium, low resolution; wide too when asked) that the older HUD scripts pick from
	// by screen width, as fields named prefix + Hires/Medres/Lores(/Wide) + suffix.
	static (string, object)[] Trio(string name, GameObject parent, string suffix = "", string prefix = "Text", bool wide = false)
	{
		var sizes = wide ? new[] { "Hires", "Medres", "Lores", "Wide" } : new[] { "Hires", "Medres", "Lores" };
		return Array.ConvertAll(sizes, s => (prefix + s + suffix, (object)GuiText(Obj(name, parent.transform, 0.5f, 0.9f))));
	}
	// Sets the named fields a component has (the variants of a script share most of their field names).
	static void Set(Component c, params (string field, object value)[] fields)
	{
		foreach (var (field, value) in fields) c.GetType().GetField(field)?.SetValue(c, value);
	}
}

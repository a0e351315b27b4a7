// The few engine members that only the start (host/) and the tests use to drive the stand-in: register and
// build scenes, add components, step frames, feed the player's input and read what is on the screen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Player
	{
		public static List<string> Errors { get { return Engine.errors; } }
		public static List<string> OpenedURLs { get { return Application.openedURLs; } }

		public static void RegisterScene(int index, string name, Action build) { Engine.scenes[index] = (name, build); }
		public static void RegisterResource(string path, Object prefab) { Resources.registered[path] = prefab; }

		// A fresh start of the program: every object, timer and input is dropped, and the static fields of
		// the stand-in and of the given assemblies get back the values they had at the first start.
		public static void Reset(params System.Reflection.Assembly[] assemblies)
		{
			var flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
			if (firstValues.Count == 0)
				foreach (var t in assemblies.Append(typeof(Player).Assembly).SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters))
					foreach (var f in t.GetFields(flags).Where(f => !f.IsLiteral && !f.IsInitOnly)) firstValues[f] = f.GetValue(null);
			foreach (var v in firstValues) v.Key.SetValue(null, v.Value);
			Engine.objects.Clear(); Engine.coroutines.Clear(); Engine.invokes.Clear(); Engine.errors.Clear();
			Input.touches.Clear(); Input.held.Clear(); Input.down.Clear(); Input.up.Clear(); Input.axes.Clear();
			Application.openedURLs.Clear();
			uiButtons.Clear();
		}
		static readonly Dictionary<System.Reflection.FieldInfo, object> firstValues = new Dictionary<System.Reflection.FieldInfo, object>();
		public static void Start(int scene) { Engine.DoLoad(scene, false); }
		public static void Frames(int n) { for (int i = 0; i < n; i++) Step(); }
		// One frame; a held finger (and the first mouse button) stays down on its point through it.
		static void Step()
		{
			if (holdAt is Vector3 h)
			{
				Input.touches.RemoveAll(t => t.fingerId == 9);
				Input.touches.Insert(0, new Touch { position = h, phase = TouchPhase.Moved, fingerId = 9 });
				Input.mousePosition = h;
				Input.held.Add("mouse0");
			}
			Engine.Frame();
		}
		static Vector3? holdAt;
		// Seconds of play at the fixed frame length (real frames, so a paused game still runs them).
		public static void Wait(float seconds) { Frames(Mathf.CeilToInt(seconds / Time.frameLength)); }

		public static GameObject Make(string name, Transform parent = null, Vector3 position = default(Vector3))
		{
			var go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = position;
			return go;
		}
		// A prefab: an object kept out of the scene (nothing runs on it and Find does not see it) for Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			foreach (var t in go.transform.SelfAndDescendants()) Engine.objects.Remove(t.gameObject);
			return go;
		}
		public static GameObject MakeUI(string name, Transform parent = null)
		{
			var go = new GameObject(name, new RectTransform());
			if (parent != null) go.transform.parent = parent;
			return go;
		}
		public static T Add<T>(this GameObject go) where T : Component, new()
		{
			var c = new T();
			go.Attach(c);
			if (c is MonoBehaviour b && go.activeInHierarchy && !Engine.building) Engine.Awake(b);
			return c;
		}

		// Scene data: the camera draws into that render texture instead of the screen.
		public static void RenderInto(Camera cam, RenderTexture texture) { cam.targetTexture = texture; }

		static Vector3 ScreenPoint(Camera cam, Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(cam.transform.rotation) * (w - cam.transform.position);
			float h = Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3((l.x / l.z / (h * cam.aspect) + 1) / 2 * Screen.width, (l.y / l.z / h + 1) / 2 * Screen.height, l.z);
		}

		// A touch (and, on a desktop, a click of the first mouse button) at a screen point, for one frame.
		static void TouchAt(Vector3 p)
		{
			Input.mousePosition = p;
			Input.Press("Fire1", "mouse0");
			Input.touches.RemoveAll(t => t.phase == TouchPhase.Ended); // fingers lifted before are gone
			Input.touches.Add(new Touch { position = p, phase = TouchPhase.Began });
			Step();
		}
		// Touches the named object where the main camera (or the camera it is under) sees it (a GUI texture or
		// text where it is drawn); false when it is not on screen.
		public static bool Touch(string name)
		{
			if (!Find(name, out Vector3 p)) return false;
			TouchAt(p);
			return true;
		}
		static bool Find(string name, out Vector3 p)
		{
			p = Vector3.zero;
			var go = GameObject.Find(name);
			var cam = Camera.main;
			for (var t = go?.transform; t != null; t = t.parent) if (t.camera is Camera c && c.enabled) { cam = c; break; } // seen by the camera it is under
			if (go == null || cam == null) return false;
			if (go.GetComponent<GUIElement>() is GUIElement g) { Rect r = g.ScreenRect(); p = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 1); return true; }
			p = ScreenPoint(cam, go.collider != null ? go.collider.WorldBounds().center : go.transform.position);
			return OnScreen(p);
		}
		// Presses on the named object, drags by (dx, dy) pixels over ten frames (a touch that moves, the
		// first mouse button held) and lets go.
		public static bool Drag(string name, float dx, float dy)
		{
			if (!Find(name, out Vector3 p)) return false;
			TouchAt(p);
			for (int i = 1; i <= 10; i++)
			{
				Input.mousePosition = p + new Vector3(dx, dy, 0) * (i / 10f);
				Input.held.Add("mouse0"); Input.held.Add("Fire1");
				Input.touches.Clear();
				Input.touches.Add(new Touch { position = Input.mousePosition, phase = TouchPhase.Moved });
				Engine.Frame();
			}
			Input.held.Remove("mouse0"); Input.held.Remove("Fire1"); Input.touches.Clear();
			return true;
		}
		// Holds a finger on the named GUI texture, off its centre by dx, dy (-1..1 of its half size), until Release.
		public static bool Hold(string name, float dx, float dy)
		{
			var go = GameObject.Find(name);
			if (go == null || !(go.guiTexture is GUITexture g)) return false;
			Rect r = g.ScreenRect();
			dx = Mathf.Clamp(dx, -0.99f, 0.99f); dy = Mathf.Clamp(dy, -0.99f, 0.99f); // its far edges are outside it
			holdAt = new Vector3(r.x + (1 + dx) * r.width / 2, r.y + (1 + dy) * r.height / 2, 0);
			return true;
		}
		public static void Release()
		{
			if (holdAt == null) return;
			holdAt = null;
			Input.touches.RemoveAll(t => t.fingerId == 9);
			Input.held.Remove("mouse0");
		}
		// A uGUI button as a scene declares it: clicking it by its object's name calls the method on the target.
		public static void UIButton(GameObject button, GameObject target, string method) { uiButtons.Add((button, target, method)); }
		static readonly List<(GameObject button, GameObject target, string method)> uiButtons = new List<(GameObject, GameObject, string)>();

		// Clicks an on-screen button by its label (or a uGUI button by its object's name), or the on-screen
		// GUI at a point "x y" (pixels from the top left), as a slider takes it.
		public static void Click(string label)
		{
			var b = uiButtons.FirstOrDefault(u => u.button && u.button.activeInHierarchy && u.button.name == label);
			var xy = label.Split(' ');
			if (b.button != null) b.target.SendMessage(b.method);
			else if (xy.Length == 2 && float.TryParse(xy[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float x)
				&& float.TryParse(xy[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float y)) GUI.pendingClickPoint = new Vector2(x, y);
			else GUI.pendingClickLabel = label;
			Step();
		}
		public static void Button(string name) { Input.Press(name); Step(); }
		public static void Axis(string name, float value) { Input.axes[name] = value; }
		public static void Tilt(Vector3 acceleration) { Input.acceleration = acceleration; }
		public static void Orient(DeviceOrientation o) { Input.deviceOrientation = o; }
		public static void Type(string text)
		{
			var kb = TouchScreenKeyboard.current;
			if (kb == null) return;
			kb.text = text;
			kb.done = true;
		}

		// The texts on screen now: GUI texts (but those drawn into a render texture), UI texts, texts read
		// into the textures of objects the main camera sees, bars (sliders), the sounds playing (but loops),
		// uGUI buttons and what the menus drew in the last frame.
		public static List<string> ScreenTexts()
		{
			var list = new List<string>();
			var cam = Camera.main;
			var offscreen = Engine.objects.Where(g => g.activeInHierarchy && g.camera is Camera c && c.enabled && c.targetTexture != null).Select(g => g.layer).ToList();
			var shown = new HashSet<Texture2D>(); // a texture over several objects (a book's two pages) is one text
			foreach (var go in Engine.objects.Where(g => g.activeInHierarchy))
				foreach (var c in go.components)
				{
					if (c is GUIText gt && gt.enabled && !string.IsNullOrEmpty(gt.text) && !offscreen.Contains(go.layer)) list.Add(go.name + ": " + gt.text);
					if (c is Renderer r && r.enabled && cam != null && InView(cam, go.transform.position))
						foreach (var m in r.sharedMaterials)
							if (m != null && m.mainTexture is Texture2D tex && !string.IsNullOrEmpty(tex.text) && shown.Add(tex)) list.Add(go.name + ": " + tex.text);
					if (c is UI.Text t && t.enabled && !string.IsNullOrEmpty(t.text)) list.Add(go.name + ": " + t.text);
					if (c is Renderer pic && pic.enabled && cam != null && InView(cam, go.transform.position)) // a picture (plain texture) by its name
						foreach (var m in pic.sharedMaterials)
							if (m != null && m.mainTexture != null && !(m.mainTexture is Texture2D)) list.Add(go.name + ": " + m.mainTexture.name);
					if (c is UI.Slider sl && sl.enabled && !(go.GetComponent<UI.Image>() is UI.Image im && !im.enabled)) list.Add(go.name + ": " + sl.value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
				}
			foreach (var go in Engine.objects.Where(g => g.activeInHierarchy))
				if (go.audio is AudioSource a && a.isPlaying && !a.loop) list.Add("(sound) " + go.name);
			foreach (var u in uiButtons) if (u.button && u.button.activeInHierarchy) list.Add("[" + u.button.name + "]");
			list.AddRange(GUI.drawn);
			return list;
		}
		static bool InView(Camera cam, Vector3 w) { return OnScreen(ScreenPoint(cam, w)); }
		static bool OnScreen(Vector3 p) { return p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height; }
	}
}

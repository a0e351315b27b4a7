// The few engine members that only the start (host/) and the tests use to drive the stand-in: register and
// build scenes, add components, step frames, feed the player's input and read what is on the screen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Player
	{
		public static Action<string> Log { get { return Engine.log; } set { Engine.log = value; } }
		public static List<string> Errors { get { return Engine.errors; } }
		public static List<string> OpenedURLs { get { return Application.openedURLs; } }

		public static void RegisterScene(int index, string name, Action build) { Engine.scenes[index] = (name, build); }
		public static void RegisterResource(string path, Object prefab) { Resources.registered[path] = prefab; }

		// Drops every object and timer, as a fresh start of the program would.
		public static void Reset()
		{
			Engine.objects.Clear(); Engine.coroutines.Clear(); Engine.invokes.Clear(); Engine.errors.Clear();
			Engine.pendingLevel = null; Engine.fixedAccumulator = 0;
			Time.time = 0; Time.frameCount = 0; Time.timeScale = 1;
			Input.touches.Clear(); Input.held.Clear(); Input.down.Clear(); Input.up.Clear(); Input.axes.Clear();
			Application.openedURLs.Clear();
		}
		public static void Start(int scene) { Engine.DoLoad(scene); }
		public static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }
		// Seconds of play at the fixed frame length (real frames, so a paused game still runs them).
		public static void Wait(float seconds) { Frames(Mathf.CeilToInt(seconds / Time.frameLength)); }

		public static GameObject Make(string name, Transform parent = null, Vector3 position = default(Vector3))
		{
			var go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = position;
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

		public static Vector3 ScreenPoint(Camera cam, Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(cam.transform.rotation) * (w - cam.transform.position);
			float h = Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3((l.x / l.z / (h * cam.aspect) + 1) / 2 * Screen.width, (l.y / l.z / h + 1) / 2 * Screen.height, l.z);
		}

		// A touch (and, on a desktop, a click of the first mouse button) at a screen point, for one frame.
		public static void TouchAt(Vector3 p)
		{
			Input.mousePosition = p;
			Input.Press("Fire1", "mouse0");
			Input.touches.RemoveAll(t => t.phase == TouchPhase.Ended); // fingers lifted before are gone
			Input.touches.Add(new Touch { position = p, phase = TouchPhase.Began });
			GUI.pendingClickPoint = new Vector2(p.x, Screen.height - p.y);
			Engine.Frame();
		}
		// Touches the named object where the main camera sees it (a GUI texture or text where it is drawn);
		// false when it is not on screen.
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
		public static void Click(string label) { GUI.pendingClickLabel = label; Engine.Frame(); }
		public static void Button(string name) { Input.Press(name); Engine.Frame(); }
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
		// into the textures of objects the main camera sees, and what the menus drew in the last frame.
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
				}
			list.AddRange(GUI.drawn);
			return list;
		}
		static bool InView(Camera cam, Vector3 w) { return OnScreen(ScreenPoint(cam, w)); }
		static bool OnScreen(Vector3 p) { return p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height; }
	}
}

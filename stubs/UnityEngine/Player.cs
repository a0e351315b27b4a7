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
			holdAt = null; uiButtons.Clear();
		}
		public static void Start(int scene) { Engine.DoLoad(scene); }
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
			Input.touches.Add(new Touch { position = p, phase = TouchPhase.Began });
			GUI.pendingClickPoint = new Vector2(p.x, Screen.height - p.y);
			Step();
		}
		// Touches the named object where the main camera sees it (an on-screen GUI texture where it is drawn);
		// false when it is not on screen.
		public static bool Touch(string name)
		{
			var go = GameObject.Find(name);
			if (go != null && go.guiTexture is GUITexture g) { Rect r = g.ScreenRect(); TouchAt(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0)); return true; }
			var cam = Camera.main;
			if (go == null || cam == null) return false;
			Vector3 p = ScreenPoint(cam, go.collider != null ? go.collider.WorldBounds().center : go.transform.position);
			if (p.z <= 0) return false;
			TouchAt(p);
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

		public static void Click(string label)
		{
			var b = uiButtons.FirstOrDefault(u => u.button && u.button.activeInHierarchy && u.button.name == label);
			if (b.button != null) b.target.SendMessage(b.method);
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

		// The texts on screen now: GUI texts, UI texts, bars (sliders), the sounds playing (but loops), uGUI buttons
		// and what the menus drew in the last frame.
		public static List<string> ScreenTexts()
		{
			var list = new List<string>();
			foreach (var go in Engine.objects.Where(g => g.activeInHierarchy))
				foreach (var c in go.components)
				{
					if (c is GUIText gt && gt.enabled && !string.IsNullOrEmpty(gt.text)) list.Add(go.name + ": " + gt.text);
					if (c is UI.Text t && t.enabled && !string.IsNullOrEmpty(t.text)) list.Add(go.name + ": " + t.text);
					if (c is UI.Slider sl && sl.enabled && !(go.GetComponent<UI.Image>() is UI.Image im && !im.enabled)) list.Add(go.name + ": " + sl.value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
				}
			foreach (var go in Engine.objects.Where(g => g.activeInHierarchy))
				if (go.audio is AudioSource a && a.isPlaying && !a.loop) list.Add("(sound) " + go.name);
			foreach (var u in uiButtons) if (u.button && u.button.activeInHierarchy) list.Add("[" + u.button.name + "]");
			list.AddRange(GUI.drawn);
			return list;
		}
	}
}

// Plain stand-in for the engine's frame loop, written from the game scripts' callers: lifecycle calls,
// messages by name, coroutines and Invoke, time, scene loading through builders that the start registers,
// and the static services the scripts call (Time, Application, Screen, Input, Debug, Resources, Camera).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float waitUntil;
		internal int waitFrame;
		internal bool endOfFrame, done;
		internal Coroutine waitFor;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class ExecuteInEditMode : Attribute { }

	internal sealed class Invocation { internal MonoBehaviour target; internal string method; internal float at; }

	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<(Object obj, float at)> toDestroy = new List<(Object, float)>();
		internal static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		internal static int? pendingLevel;
		internal static bool building, inFixed;
		internal static float fixedAccumulator;
		internal static Action<string> log = Console.WriteLine;
		internal static readonly List<string> errors = new List<string>();

		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		internal static MethodInfo[] FindMethods(Type t, string name)
		{
			if (methodCache.TryGetValue((t, name), out var found)) return found;
			var list = new List<MethodInfo>();
			for (Type b = t; b != null && b != typeof(MonoBehaviour); b = b.BaseType)
				foreach (var m in b.GetMethods(All | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !list.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition())) list.Add(m);
			return methodCache[(t, name)] = list.ToArray();
		}

		// Calls the named method on one behaviour; true when it has one.
		internal static bool Call(MonoBehaviour b, string name, object arg, bool hasArg)
		{
			var ms = FindMethods(b.GetType(), name);
			if (ms.Length == 0) return false;
			var m = ms.FirstOrDefault(x => x.GetParameters().Length == (hasArg ? 1 : 0)) ?? ms[0];
			var args = m.GetParameters().Length == 1 ? new[] { arg } : null;
			try
			{
				if (args != null && arg == null && m.GetParameters()[0].ParameterType.IsValueType) args[0] = Activator.CreateInstance(m.GetParameters()[0].ParameterType);
				object r = m.Invoke(b, args);
				if (r is IEnumerator e) StartCoroutine(b, e, name);
			}
			catch (Exception ex) { Error(ex, b.GetType().Name + "." + name); }
			return true;
		}

		internal static void Error(Exception ex, string where)
		{
			if (ex is TargetInvocationException t && t.InnerException != null) ex = t.InnerException;
			string line = ex.GetType().Name + ": " + ex.Message + " (in " + where + ")\n" + ex.StackTrace;
			errors.Add(line);
			log("ERROR " + line);
		}

		internal static void Send(GameObject go, string name, object arg, bool hasArg, SendMessageOptions o)
		{
			if (go == null) return;
			bool any = false;
			foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
				if (!b.destroyed) any |= Call(b, name, arg, hasArg);
			if (!any && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
		}
		internal static void Broadcast(GameObject go, string name, object arg, bool hasArg, SendMessageOptions o)
		{
			bool any = false;
			foreach (var t in go.transform.SelfAndDescendants().ToArray())
				if (t.gameObject.activeInHierarchy)
					foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
						if (!b.destroyed) any |= Call(b, name, arg, hasArg);
			if (!any && o == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + name + " has no receiver! (" + go.name + ")");
		}
		internal static void Upwards(GameObject go, string name, object arg, bool hasArg, SendMessageOptions o)
		{
			bool any = false;
			for (Transform t = go.transform; t != null; t = t.parent)
				foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
					if (!b.destroyed) any |= Call(b, name, arg, hasArg);
			if (!any && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessageUpwards " + name + " has no receiver! (" + go.name + ")");
		}

		// Awake for the behaviours of an object (and its children) that became active.
		internal static void Activated(GameObject go)
		{
			if (building) return;
			foreach (var t in go.transform.SelfAndDescendants().ToArray())
				if (t.gameObject.activeInHierarchy)
					foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().ToArray()) Awake(b);
		}
		internal static void Awake(MonoBehaviour b)
		{
			if (b.awoken || b.destroyed) return;
			b.awoken = true;
			Call(b, "Awake", null, false);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name = null)
		{
			var c = new Coroutine { owner = owner, methodName = name };
			if (routine == null) { c.done = true; return c; }
			c.stack.Push(routine);
			Step(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (var c in coroutines.Where(c => c.owner == owner && (name == null || c.methodName == name))) c.done = true;
		}
		static void Step(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				bool more;
				try { more = c.stack.Peek().MoveNext(); }
				catch (Exception ex) { Error(ex, c.owner.GetType().Name + " coroutine"); c.done = true; return; }
				if (!more) { c.stack.Pop(); continue; }
				object y = c.stack.Peek().Current;
				if (y is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
				else if (y is WaitForEndOfFrame) c.endOfFrame = true;
				else if (y is Coroutine other) { if (other.done) continue; c.waitFor = other; }
				else if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.waitFrame = Time.frameCount;
				return;
			}
			c.done = true;
		}
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (c.endOfFrame != endOfFrame) continue;
				if (!endOfFrame && (c.waitFrame >= Time.frameCount || Time.time < c.waitUntil)) continue;
				if (c.waitFor != null && !c.waitFor.done) continue;
				c.waitFor = null; c.endOfFrame = false; c.waitUntil = 0;
				Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void Invoke(MonoBehaviour b, string method, float t)
		{
			invokes.Add(new Invocation { target = b, method = method, at = Time.time + t });
		}

		internal static void Destroy(Object o, float t)
		{
			if (o == null) return;
			toDestroy.Add((o, Time.time + t));
		}
		/// <summary>
		/// No OnDisable or OnDestroy is called on the behaviours removed here, unlike Unity, which
		/// calls OnDestroy on them. Destroying a Transform also takes its whole GameObject here,
		/// while Unity refuses to destroy a Transform and logs an error.
		/// </summary>
		static void DestroyNow(Object o)
		{
			if (o is GameObject go)
			{
				foreach (var t in go.transform.SelfAndDescendants().ToArray())
				{
					t.gameObject.destroyed = true;
					foreach (var c in t.gameObject.components) c.destroyed = true;
					objects.Remove(t.gameObject);
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
			else if (o is Transform tr) DestroyNow(tr.gameObject);
			else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			else o.destroyed = true;
		}

		// Instantiate: copies the object, its children and their components' fields; references inside
		// the copied hierarchy point to the copy.
		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(src.transform, null, map);
			foreach (var pair in map.ToArray())
				if (pair.Value is Component comp) Remap(comp, map);
			if (pos.HasValue) copy.transform.position = pos.Value;
			if (rot.HasValue) copy.transform.rotation = rot.Value;
			if (copy.activeInHierarchy) Activated(copy);
			return map[original];
		}
		static GameObject CopyTree(Transform t, Transform parent, Dictionary<Object, Object> map)
		{
			var srcGo = t.gameObject;
			var nt = (Transform)CopyComponent(t);
			var go = new GameObject(srcGo.name + (parent == null ? "(Clone)" : ""), nt) { tag = srcGo.tag, layer = srcGo.layer, activeSelf = srcGo.activeSelf };
			nt.ResetHierarchy();
			map[srcGo] = go; map[t] = nt;
			if (parent != null) { nt.parent = parent; nt.localPosition = t.localPosition; nt.localRotation = t.localRotation; nt.localScale = t.localScale; }
			foreach (var c in srcGo.components)
				if (c != t) { var nc = CopyComponent(c); go.Attach(nc); map[c] = nc; }
			foreach (var child in t.children.ToArray()) CopyTree(child, nt, map);
			return go;
		}
		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static Component CopyComponent(Component c)
		{
			// MemberwiseClone copies every field, private and unserialized ones included. Any List
			// or other reference that Remap does not replace stays shared with the original. Unity
			// copies only serialized fields and gives the clone its own lists.
			var n = (Component)memberwise.Invoke(c, null);
			if (n is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
			n.CopiedFrom(c);
			return n;
		}
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out var m)) f.SetValue(c, m);
					else if (v is Array a && !f.IsStatic && f.FieldType.GetElementType() is Type et && !(f.IsInitOnly))
					{
						var na = (Array)a.Clone();
						if (typeof(Object).IsAssignableFrom(et))
							for (int i = 0; i < na.Length; i++)
								if (na.GetValue(i) is Object e && map.TryGetValue(e, out var me)) na.SetValue(me, i);
						f.SetValue(c, na);
					}
				}
		}

		internal static void LoadLevel(int level)
		{
			if (!scenes.ContainsKey(level)) { Debug.LogError("Level " + level + " couldn't be loaded: no scene registered"); return; }
			pendingLevel = level;
		}
		internal static void DoLoad(int level, bool loaded = true)
		{
			foreach (var go in objects.ToArray())
				if (go.transform.parent == null && !go.keep) DestroyNow(go);
			coroutines.RemoveAll(c => c.owner.destroyed);
			invokes.RemoveAll(i => i.target.destroyed);
			Application.loadedLevel = level;
			Application.loadedLevelName = scenes[level].name;
			log("-- scene " + level + ": " + scenes[level].name);
			int before = objects.Count;
			building = true;
			try { scenes[level].build(); }
			finally { building = false; }
			foreach (var go in objects.Skip(before).ToArray())
				if (go.activeInHierarchy)
					foreach (var b in go.components.OfType<MonoBehaviour>().ToArray()) Awake(b);
			if (!loaded) return; // the scene the program starts with gets no OnLevelWasLoaded, as in the engine
			foreach (var go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (var b in go.components.OfType<MonoBehaviour>().ToArray()) Call(b, "OnLevelWasLoaded", level, true);
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (var go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
						if (b.enabled && !b.destroyed && go.activeInHierarchy) yield return b;
		}

		// One frame of play, in the engine's order.
		internal static void Frame()
		{
			Time.frameCount++;
			Time.unscaled += Time.frameLength;
			Time.deltaTime = Time.frameLength * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Live()) if (!b.started) { b.started = true; Call(b, "Start", null, false); }
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				inFixed = true;
				foreach (var b in Live()) if (b.started) Call(b, "FixedUpdate", null, false);
				Physics.Step(Time.fixedDeltaTime);
				inFixed = false;
			}
			foreach (var b in Live()) if (b.started) Call(b, "Update", null, false);
			foreach (var i in invokes.Where(i => i.at <= Time.time).ToArray())
			{
				invokes.Remove(i);
				if (!i.target.destroyed) Call(i.target, i.method, null, false);
			}
			RunCoroutines(false);
			foreach (var b in Live()) if (b.started) Call(b, "LateUpdate", null, false);
			foreach (var go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (var c in go.components.ToArray()) c.EngineTick();
			RenderTexture.RenderAll();
			GUI.BeginFrame();
			// OnGUI runs once per frame here, unlike Unity, which calls it again for each GUI
			// event, such as layout, repaint and input.
			foreach (var b in Live()) if (b.started) Call(b, "OnGUI", null, false);
			GUI.pendingClickLabel = null; GUI.pendingClickPoint = null;
			RunCoroutines(true);
			foreach (var d in toDestroy.Where(d => d.at <= Time.time).ToArray()) { toDestroy.Remove(d); DestroyNow(d.obj); }
			Input.EndFrame();
			if (pendingLevel.HasValue) { int l = pendingLevel.Value; pendingLevel = null; DoLoad(l); }
		}
	}

	public static class Time
	{
		/// <summary>
		/// Every frame advances time by this fixed 0.02 s times timeScale, unlike Unity, where
		/// deltaTime is measured from real elapsed time.
		/// </summary>
		internal static float frameLength = 0.02f, unscaled;
		public static float fixedDeltaTime = 0.02f;
		static float dt;
		/// <summary>
		/// Inside FixedUpdate this still returns the frame's time, unlike Unity, which returns
		/// fixedTime there.
		/// </summary>
		public static float time { get; internal set; }
		public static float deltaTime { get { return Engine.inFixed ? fixedDeltaTime : dt; } internal set { dt = value; } }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Application
	{
		/// <summary>
		/// A fixed value, unlike Unity, which reports the platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isEditor;
		public static int targetFrameRate;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		internal static readonly List<string> openedURLs = new List<string>();
		public static void LoadLevel(int level) { Engine.LoadLevel(level); }
		public static void LoadLevel(string name)
		{
			foreach (var s in Engine.scenes) if (s.Value.name == name) { Engine.LoadLevel(s.Key); return; }
			Debug.LogError("Level '" + name + "' couldn't be loaded: no scene registered");
		}
		/// <summary>
		/// Only records and logs the URL and opens no browser, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// A null message throws a NullReferenceException here from ToString, unlike Unity, which
		/// logs it as Null.
		/// </summary>
		public static void LogError(object message) { Engine.errors.Add(message.ToString()); Engine.log("ERROR " + message); }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
		/// <summary>
		/// Returns only objects placed in registered under the exact path, and nothing is read from
		/// disk as Unity does from Resources folders.
		/// </summary>
		public static Object Load(string path) { return registered.TryGetValue(path, out var o) ? o : null; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values that nothing here updates, unlike Unity, where they follow the real screen.
		/// </summary>
		public static int width = 1024, height = 768;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool showCursor = true;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class Input
	{
		/// <summary>
		/// A fixed tilt, unlike Unity, which reads the device's accelerometer.
		/// </summary>
		public static Vector3 acceleration = new Vector3(0, -0.7f, -0.7f);
		public static DeviceOrientation deviceOrientation = DeviceOrientation.LandscapeLeft;
		public static Vector3 mousePosition;
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		// A button read as an axis is 1 while it is held, as the engine's button axes are.
		public static float GetAxis(string name) { return axes.TryGetValue(name, out var v) ? v : (held.Contains(name) ? 1 : 0); }
		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return down.Contains(name); }
		public static bool GetButtonUp(string name) { return up.Contains(name); }
		public static bool GetMouseButton(int b) { return held.Contains("mouse" + b); }
		public static bool GetMouseButtonDown(int b) { return down.Contains("mouse" + b); }
		public static bool GetMouseButtonUp(int b) { return up.Contains("mouse" + b); }

		// A press lasts one frame: down this frame, released the next.
		internal static void Press(params string[] names)
		{
			foreach (var n in names) { down.Add(n); held.Add(n); }
		}
		internal static void EndFrame()
		{
			up.Clear();
			foreach (var n in down) { held.Remove(n); up.Add(n); }
			down.Clear();
			for (int i = 0; i < touches.Count; i++)
			{
				var t = touches[i];
				if (t.phase == TouchPhase.Ended) { touches.RemoveAt(i--); continue; }
				t.phase = TouchPhase.Ended;
				touches[i] = t;
			}
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		internal RenderTexture targetTexture; // set by the scene (Player.RenderInto): this camera draws there, not on screen
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public static Camera main
		{
			get
			{
				foreach (var go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera is Camera c && c.enabled) return c;
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float x = (p.x / Screen.width * 2 - 1) * h * aspect, y = (p.y / Screen.height * 2 - 1) * h;
			return new Ray(transform.position, transform.TransformDirection(new Vector3(x, y, 1)));
		}
	}
}

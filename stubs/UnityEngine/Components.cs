// Plain stand-in for the engine's data components and assets (renderers, materials, textures, meshes,
// lights, terrain, fog, text assets, particles, audio, animation, touch and the on-screen keyboard),
// written from the game scripts' callers. Nothing is drawn or heard: values are kept so they can be read
// back, and the timing the scripts rely on (clip lengths, animation events, particle lifetimes) is real.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { public int width = 256, height = 256; }

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		internal string text; // what ReadPixels copied from the active render texture
		/// <summary>
		/// Unity copies pixels from RenderTexture.active into this texture; this stub ignores the
		/// source rect and destination and keeps only the text the camera last drew there, or null
		/// when no render texture is active.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { text = RenderTexture.active != null ? RenderTexture.active.drawn : null; }
		public void Apply() { }
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		internal string drawn; // what its camera drew in the last frame rendered
		public RenderTexture() { }
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }

		// Each frame's rendering: a camera with a target texture draws there the GUI texts on its layer,
		// set side by side in order of their screen x, line by line.
		internal static void RenderAll()
		{
			// Unity renders geometry and GUI into the target texture; here only enabled GUIText
			// strings on the camera's layer are gathered into lines of text, and every other kind
			// of drawing is left out.
			foreach (var cam in Engine.objects.Where(g => g.activeInHierarchy && g.camera is Camera c && c.enabled && c.targetTexture != null).ToArray())
			{
				var cols = Engine.objects.Where(g => g.activeInHierarchy && g.layer == cam.layer && g.guiText is GUIText t && t.enabled)
					.OrderBy(g => g.transform.position.x).Select(g => (g.guiText.text ?? "").Split('\n')).ToList();
				var lines = new List<string>();
				for (int i = 0; i < cols.Select(c => c.Length).DefaultIfEmpty(0).Max(); i++)
				{
					string line = string.Join("  ", cols.Where(c => i < c.Length && c[i].Trim() != "").Select(c => c[i].Trim()));
					if (line != "") lines.Add(line);
				}
				cam.camera.targetTexture.drawn = string.Join("\n", lines);
			}
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material() { }
		public Material(Material source)
		{
			name = source.name; color = source.color; mainTexture = source.mainTexture;
			offsets = new Dictionary<string, Vector2>(source.offsets);
			floats = new Dictionary<string, float>(source.floats);
		}
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out var v) ? v : Vector2.zero; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { return floats.TryGetValue(propertyName, out var v) ? v : 0f; }
	}

	// As in the engine, material/materials give this renderer its own copies on first use, while
	// sharedMaterial(s) are the assets the scene assigned.
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = { new Material { name = "Default-Material" } };
		bool instanced;

		public Material sharedMaterial
		{
			get { return mats.Length > 0 ? mats[0] : null; }
			set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; }
		}
		public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = value ?? new Material[0]; instanced = false; } }
		public Material material
		{
			get { var m = Instanced(); return m.Length > 0 ? m[0] : null; }
			set { Instanced(); if (mats.Length == 0) mats = new Material[1]; mats[0] = value; }
		}
		public Material[] materials { get { return (Material[])Instanced().Clone(); } set { mats = value ?? new Material[0]; instanced = true; } }

		Material[] Instanced()
		{
			if (!instanced)
			{
				mats = mats.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
				instanced = true;
			}
			return mats;
		}
		internal override void CopiedFrom(Component original) { mats = (Material[])mats.Clone(); instanced = false; }
	}

	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];
		Vector2[] uvs = new Vector2[0];
		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = (Vector3[])(value ?? new Vector3[0]).Clone(); } }
		public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = (Vector2[])(value ?? new Vector2[0]).Clone(); } }
	}

	public class MeshFilter : Component
	{
		Mesh m;
		public Mesh mesh { get { return m ?? (m = new Mesh()); } set { m = value; } }
	}

	public class Light : Behaviour { public float intensity = 1f; }

	public class Terrain : Behaviour
	{
		public float basemapDistance = 1000f, heightmapPixelError = 5f;
		public int heightmapMaximumLOD;
		public static Terrain activeTerrain
		{
			get
			{
				foreach (var go in Engine.objects)
					if (go.activeInHierarchy && go.GetComponent<Terrain>() is Terrain t && t.enabled) return t;
				return null;
			}
		}
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static FogMode fogMode = FogMode.Linear;
		public static float fogStartDistance, fogEndDistance = 300f;
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset() : this("") { }
		public TextAsset(string text) { this.text = text ?? ""; }
	}

	public class Font : Object { }
	public class Sprite : Object { }

	// Particles are counted, each living its lifetime of game time.
	internal sealed class ParticleCount
	{
		List<float> deaths = new List<float>();
		float carry;
		internal void Add(int n, float life) { for (int i = 0; i < n && deaths.Count < 100000; i++) deaths.Add(Time.time + life); }
		internal void Emit(float rate, float dt, float life) { carry += rate * dt; int n = (int)carry; carry -= n; Add(n, life); }
		internal void Clear() { deaths.Clear(); carry = 0; }
		internal int Count { get { deaths.RemoveAll(d => d <= Time.time); return deaths.Count; } }
		internal ParticleCount Copy() { return new ParticleCount { deaths = new List<float>(deaths), carry = carry }; }
	}

	public class ParticleSystem : Component
	{
		public float duration = 5f, startLifetime = 5f, emissionRate = 10f, startSize = 1f;
		public bool loop = true, playOnAwake = true;
		public float time;
		bool playing, touched;
		ParticleCount particles = new ParticleCount();

		public bool isPlaying { get { return playing || (!touched && playOnAwake); } }
		public void Play() { touched = true; if (!playing) { playing = true; time = 0; } }
		public void Stop() { touched = true; playing = false; }
		public void Clear() { particles.Clear(); }
		public bool IsAlive() { return isPlaying || particles.Count > 0; }

		internal override void EngineTick()
		{
			if (!touched) { touched = true; if (playOnAwake) Play(); }
			if (!playing) return;
			time += Time.deltaTime;
			particles.Emit(emissionRate, Time.deltaTime, startLifetime);
			if (!loop && time >= duration) playing = false;
		}
		internal override void CopiedFrom(Component original) { particles = particles.Copy(); }
	}

	public class ParticleEmitter : Component
	{
		public float minSize = 0.1f, maxSize = 0.1f, minEnergy = 3f, maxEnergy = 3f, minEmission = 50f, maxEmission = 50f;
		public Vector3 rndVelocity;
		ParticleCount particles = new ParticleCount();

		/// <summary>
		/// Unity's legacy emitter emits a random count between minEmission and maxEmission and
		/// gives each particle a random energy between minEnergy and maxEnergy; this stub always
		/// uses the midpoints, so min 40 and max 61 give FloorToInt(50.5) = 50 particles, each
		/// living for the average energy.
		/// </summary>
		public void Emit() { Emit(Mathf.FloorToInt((minEmission + maxEmission) * 0.5f)); }
		public void Emit(int count) { particles.Add(count, (minEnergy + maxEnergy) * 0.5f); }
		public void ClearParticles() { particles.Clear(); }

		internal override void EngineTick()
		{
			particles.Emit((minEmission + maxEmission) * 0.5f, Time.deltaTime, (minEnergy + maxEnergy) * 0.5f);
		}
		internal override void CopiedFrom(Component original) { particles = particles.Copy(); }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	// Plays its clip for the clip's length at its pitch, in game time; Stop and the clip's end rewind.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f, time;
		public bool loop, mute, playOnAwake;
		float vol = 1f, delay;
		bool playing, awoke;

		public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
		public bool isPlaying { get { return playing; } }
		public void Play() { awoke = true; if (clip == null) return; if (playing) time = 0; playing = true; delay = 0; }
		public void PlayDelayed(float seconds) { Play(); delay = seconds; }
		public void Stop() { awoke = true; playing = false; time = 0; delay = 0; }

		internal override void EngineTick()
		{
			if (!awoke) { awoke = true; if (playOnAwake && enabled) Play(); return; }
			if (!playing || !enabled) return;
			float dt = Time.deltaTime;
			if (delay > 0) { delay -= dt; if (delay > 0) return; dt = -delay; delay = 0; }
			float len = clip != null ? clip.length : 0;
			time += dt * Mathf.Abs(pitch);
			if (time >= len - 1e-4f)
			{
				if (loop && len > 0) time %= len;
				else { playing = false; time = 0; }
			}
		}
	}

	public class AudioListener : Behaviour { public static float volume = 1f; }

	public class AnimationEvent
	{
		public float time, floatParameter;
		public int intParameter;
		public string functionName, stringParameter;
	}

	public class AnimationClip : Object
	{
		public float length { get; private set; }
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1f, time;
		internal bool playing, fresh;
		public float length { get { return clip != null ? clip.length : 0f; } }
		public bool enabled { get { return playing; } }
		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	// Plays the clips the scene added: a state's time runs by its speed and stops at the clip's end (or at
	// 0 when reversed), where it rewinds to 0 as a clip that plays once does; events passed on the way are
	// sent to the object (and logged, so the start shows them).
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		List<AnimationState> states = new List<AnimationState>();

		public void AddClip(AnimationClip clip, string newName)
		{
			var s = Find(newName);
			if (s == null) states.Add(s = new AnimationState { name = newName });
			s.clip = clip;
			if (this.clip == null) this.clip = clip;
		}
		AnimationState Find(string name) { return states.FirstOrDefault(s => s.name == name); }
		public AnimationClip GetClip(string name) { return Find(name)?.clip; }
		public AnimationState this[string name] { get { return Find(name); } }
		public bool isPlaying { get { return states.Any(s => s.playing); } }

		public bool Play()
		{
			var s = clip == null ? null : states.FirstOrDefault(x => x.clip == clip);
			if (s == null) { Debug.Log("Animation on " + name + ": no default clip to play"); return false; }
			return Play(s.name);
		}
		public bool Play(string animation)
		{
			var s = Find(animation);
			if (s == null) { Debug.Log("The animation state " + animation + " could not be played because it couldn't be found! (" + name + ")"); return false; }
			foreach (var o in states) if (o != s && o.playing) { o.playing = false; o.time = 0; }
			if (!s.playing) { s.playing = true; s.fresh = true; }
			return true;
		}
		public void Stop() { foreach (var s in states) { s.playing = false; s.time = 0; } }

		internal override void EngineTick()
		{
			if (!enabled) return;
			foreach (var s in states.ToArray())
			{
				if (!s.playing) continue;
				bool fwd = s.speed >= 0, fresh = s.fresh;
				float t0 = s.time, t1 = t0 + Time.deltaTime * s.speed, len = s.length;
				bool ended = fwd ? t1 >= len - 1e-4f : t1 <= 1e-4f; // allows for float drift
				if (ended) t1 = fwd ? len : 0;
				s.time = t1; s.fresh = false;
				if (s.clip != null)
				{
					var evs = fwd ? s.clip.events.OrderBy(e => e.time) : s.clip.events.OrderByDescending(e => e.time);
					foreach (var e in evs.ToArray())
					{
						bool passed = fwd ? (e.time > t0 || (fresh && e.time == t0)) && e.time <= t1
						                  : (e.time < t0 || (fresh && e.time == t0)) && e.time >= t1;
						if (!passed) continue;
						Fire(e);
						if (!s.playing || s.time != t1 || destroyed) break;
					}
				}
				if (ended && s.playing && s.time == t1) { s.playing = false; s.time = 0; }
			}
		}
		void Fire(AnimationEvent e)
		{
			if (string.IsNullOrEmpty(e.functionName)) return;
			Debug.Log("event " + e.functionName + " (" + name + ")");
			// Unity chooses the argument from the receiving method's signature and logs an error
			// when no receiver exists; this stub picks by whichever parameter is set and never
			// requires a receiver, so an event whose float or int parameter is 0 is sent with no
			// argument.
			if (e.stringParameter != null) gameObject.SendMessage(e.functionName, e.stringParameter, SendMessageOptions.DontRequireReceiver);
			else if (e.floatParameter != 0) gameObject.SendMessage(e.functionName, e.floatParameter, SendMessageOptions.DontRequireReceiver);
			else if (e.intParameter != 0) gameObject.SendMessage(e.functionName, e.intParameter, SendMessageOptions.DontRequireReceiver);
			else gameObject.SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
		}
		internal override void CopiedFrom(Component original) { states = states.Select(s => s.Copy()).ToList(); }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out var v) && v; }
		internal override void CopiedFrom(Component original) { bools = new Dictionary<string, bool>(bools); }
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	// The start types into current: it sets text, then done.
	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard current;
		public string text;
		public bool done, active;
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
		{
			// Unity opens the device's native keyboard; this stub ignores every argument except
			// the starting text and only records the keyboard so the host can type into it later.
			return current = new TouchScreenKeyboard { text = text ?? "", active = true };
		}
	}

	public static class Handheld
	{
		internal static bool activityIndicator;
		/// <summary>
		/// Unity shows a spinner on handheld devices; here the call only sets a flag that can be
		/// read back.
		/// </summary>
		public static void StartActivityIndicator() { activityIndicator = true; }
		public static void StopActivityIndicator() { activityIndicator = false; }
	}
}

// Plain stand-in for the engine's screen text and GUI (GUIText, GUITexture, the immediate-mode GUI, and the
// UnityEngine.UI components with Canvas and RectTransform), written from the game scripts' callers. Nothing
// is drawn: values are kept, GUI calls record what they would draw, and clicks the start feeds in reach the
// buttons and sliders they fall on.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
		internal virtual Rect ScreenRect() { return new Rect(); }
		// Screen point in pixels, y up from the bottom.
		public bool HitTest(Vector3 screenPosition) { return ScreenRect().Contains(screenPosition); }
		internal Vector2 ViewportOrigin() { var p = transform.position; return new Vector2(p.x * Screen.width, p.y * Screen.height); }
	}

	public class GUITexture : GUIElement
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Texture texture;
		internal override Rect ScreenRect()
		{
			var o = ViewportOrigin();
			return new Rect(o.x + pixelInset.x, o.y + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material { name = "Font Material" }); } set { mat = value; } }
		// A rough box from the upper-left anchor: half a font size per character.
		internal override Rect ScreenRect()
		{
			var o = ViewportOrigin();
			float size = fontSize > 0 ? fontSize : 16;
			return new Rect(o.x + pixelOffset.x, o.y + pixelOffset.y - size, (text ?? "").Length * size * 0.5f, size);
		}
		internal override void CopiedFrom(Component original) { if (mat != null) mat = new Material(mat); }
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public float fixedHeight, fixedWidth;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle { alignment = TextAnchor.MiddleCenter };
		public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
	}

	// Immediate-mode GUI in GUI coordinates (pixels, y down from the top).
	public static class GUI
	{
		internal static readonly List<string> drawn = new List<string>();
		internal static string pendingClickLabel;
		internal static Vector2? pendingClickPoint;
		static readonly Stack<Rect> groups = new Stack<Rect>();
		static GUISkin current;

		public static GUISkin skin { get { return current ?? (current = new GUISkin { name = "Default Skin" }); } set { current = value; } }
		public static Color contentColor = Color.white;

		internal static void BeginFrame()
		{
			drawn.Clear(); groups.Clear(); current = null; contentColor = Color.white;
		}

		public static void BeginGroup(Rect position) { groups.Push(Clip(Abs(position))); }
		public static void EndGroup() { if (groups.Count > 0) groups.Pop(); }

		static Rect Abs(Rect r)
		{
			if (groups.Count == 0) return r;
			var g = groups.Peek();
			return new Rect(r.x + g.x, r.y + g.y, r.width, r.height);
		}
		static Rect Clip(Rect r)
		{
			if (groups.Count == 0) return r;
			var g = groups.Peek();
			float x0 = Mathf.Max(r.x, g.x), y0 = Mathf.Max(r.y, g.y);
			float x1 = Mathf.Min(r.x + r.width, g.x + g.width), y1 = Mathf.Min(r.y + r.height, g.y + g.height);
			return new Rect(x0, y0, Mathf.Max(0, x1 - x0), Mathf.Max(0, y1 - y0));
		}
		static bool Clicked(Rect r, out Vector2 point)
		{
			point = pendingClickPoint ?? Vector2.zero;
			return pendingClickPoint.HasValue && Clip(Abs(r)).Contains(point);
		}

		public static void Box(Rect position, Texture image) { drawn.Add("Box: " + (image != null ? image.name : "")); }
		public static void Label(Rect position, string text) { drawn.Add("Label: " + text); }

		/// <summary>
		/// Besides a pending click point inside the clipped rect, a pending click label equal to
		/// the button's text, ignoring case, counts as a press here, and the first control that
		/// takes either kind of pending click clears both; Unity's GUI.Button has no such label
		/// match and reacts only to input events.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			drawn.Add("[" + text + "]");
			bool hit = (pendingClickLabel != null && string.Equals(pendingClickLabel, text, System.StringComparison.OrdinalIgnoreCase))
				|| Clicked(position, out _);
			if (hit) { pendingClickLabel = null; pendingClickPoint = null; }
			return hit;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Clicked(position, out var p))
			{
				var a = Abs(position);
				value = leftValue + (a.width > 0 ? (p.x - a.x) / a.width : 0) * (rightValue - leftValue);
				pendingClickLabel = null; pendingClickPoint = null;
			}
			value = Mathf.Clamp(value, Mathf.Min(leftValue, rightValue), Mathf.Max(leftValue, rightValue));
			drawn.Add("Slider: " + value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
			return value;
		}
	}

	public class Canvas : Behaviour { }

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta = new Vector2(100f, 100f);
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour { public Color color = Color.white; }

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic { public Sprite sprite; }

	public class Slider : Behaviour
	{
		public float minValue, maxValue = 1f;
		float v;
		/// <summary>
		/// minValue and maxValue are plain fields, so changing them later leaves value outside the
		/// new range until value is set again, unlike Unity's Slider, whose range setters clamp the
		/// current value again.
		/// </summary>
		public float value { get { return v; } set { v = Mathf.Clamp(value, minValue, maxValue); } }
	}

	public class Scrollbar : Behaviour
	{
		float v;
		public float value { get { return v; } set { v = Mathf.Clamp01(value); } }
	}

	public class CanvasScaler : Behaviour { public Vector2 referenceResolution = new Vector2(800f, 600f); }

	// Sizes the object's RectTransform to its Text's width, roughly half a font size per character.
	public class ContentSizeFitter : Behaviour
	{
		public void SetLayoutHorizontal()
		{
			var rt = transform as RectTransform;
			var t = GetComponent<Text>();
			if (rt != null && t != null) rt.sizeDelta = new Vector2((t.text ?? "").Length * t.fontSize * 0.5f, rt.sizeDelta.y);
		}
	}
}

// Stand-in for the Unity engine: the immediate-mode GUI and the screen. No pixels are drawn; each
// frame keeps what was drawn (text or texture, absolute rect, colour) for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, MiddleCenter, MiddleRight }

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState onHover = new GUIStyleState();
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
	}

	// One thing the GUI drew: a text or a texture, its rect on screen (from the top left) and its
	// colour.
	public class Drawn
	{
		public string text;
		public Texture texture;
		public Rect rect;
		public Color color;
	}

	public static class GUI
	{
		internal static List<Drawn> drawing = new List<Drawn>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		static Rect Absolute(Rect r)
		{
			Vector2 o = groups.Count > 0 ? groups.Peek() : Vector2.zero;
			return new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawing.Add(new Drawn { text = text, rect = Absolute(position), color = style.normal.textColor });
		}
		public static void Label(Rect position, Texture image)
		{
			drawing.Add(new Drawn { texture = image, rect = Absolute(position), color = Color.white });
		}
		public static void DrawTexture(Rect position, Texture image) { Label(position, image); }

		public static void BeginGroup(Rect position)
		{
			Rect r = Absolute(position);
			groups.Push(new Vector2(r.x, r.y));
		}
		public static void BeginGroup(Rect position, GUIStyle style) { BeginGroup(position); }
		public static void EndGroup() { groups.Pop(); }

		internal static void NewFrame()
		{
			drawing = new List<Drawn>();
			groups.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool showCursor = true;
	}
}

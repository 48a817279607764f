// A stand-in for the Unity engine (not Unity's code): the immediate mode GUI. Nothing is rendered;
// what a frame draws is kept in Host.screen, and a button is pressed by the host's click.
namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		public static Color color = new Color (1f, 1f, 1f, 1f);

		public static void Label (Rect position, string text)
		{
			Label (position, text, null);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Host.screen.Add (text);
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Host.screen.Add ("[button " + text + "]");
			return Host.click.HasValue && position.Contains (Host.click.Value);
		}

		public static void DrawTexture (Rect position, Texture2D image)
		{
			Host.screen.Add ("[" + (image ? image.name : "no texture") + "]");
		}

		public static void DrawTexture (Rect position, Texture2D image, ScaleMode scaleMode, bool alphaBlend)
		{
			DrawTexture (position, image);
		}
	}

	public enum ScaleMode
	{
		StretchToFill
	}

	public class GUIStyle
	{
		public int fontSize;
		public float fixedWidth;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle ();
		public GUIStyle verticalSlider = new GUIStyle ();
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public class Texture2D : Object
	{
		public Texture2D (int width, int height)
		{
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}
}

// Stand-in for Unity's immediate-mode GUI (UnityEngine.GUI, GUIStyle, GUIStyleState, RectOffset, TextAnchor, TextClipping): nothing is drawn; each element is kept with its rect on the screen for the host to print, and a button answers the touch let go inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
	}

	public enum TextClipping
	{
		Overflow,
	}

	public sealed class RectOffset
	{
		public int left;
		public int right;
		public int top;
		public int bottom;
	}

	public sealed class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public sealed class GUIStyle
	{
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public TextAnchor alignment;
		public RectOffset border = new RectOffset();
		public RectOffset padding = new RectOffset();
		public bool wordWrap;
		public TextClipping clipping;
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Color color;
		public static bool enabled;
		public static Matrix4x4 matrix;
		internal static bool clickUsed;
		private static Vector2 offset;
		private static readonly Stack<Vector2> groups = new Stack<Vector2>();

		internal static void Reset()
		{
			color = Color.white;
			enabled = true;
			matrix = Matrix4x4.identity;
			offset = Vector2.zero;
			groups.Clear();
		}

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, null);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect onScreen = Draw("button", position, text != string.Empty || style == null ? text : "[" + Name(style.normal.background) + "]", text == string.Empty ? null : style);
			if (enabled && !clickUsed && Input.GetMouseButtonUp(0) && onScreen.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			{
				clickUsed = true;
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text)
		{
			Draw("label", position, text, null);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("label", position, text, style);
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			Draw("box", position, text, style);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("texture", position, Name(image), null);
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup()
		{
			offset = groups.Pop();
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			// Unity draws windows after the other controls and may return a moved rect; this stub
			// runs func at once and returns clientRect unchanged.
			Draw("window", clientRect, text, style);
			BeginGroup(clientRect);
			func(id);
			EndGroup();
			return clientRect;
		}

		private static string Name(Object asset)
		{
			return asset == null ? string.Empty : asset.name;
		}

		/// <summary>
		/// Nothing is rendered here, unlike Unity: the rect is shifted by open groups, mapped
		/// through matrix and stored for the host.
		/// </summary>
		private static Rect Draw(string kind, Rect position, string text, GUIStyle style)
		{
			Vector3 from = matrix.MultiplyPoint3x4(new Vector3(offset.x + position.x, offset.y + position.y, 0f));
			Vector3 to = matrix.MultiplyPoint3x4(new Vector3(offset.x + position.x + position.width, offset.y + position.y + position.height, 0f));
			Rect onScreen = new Rect(from.x, from.y, to.x - from.x, to.y - from.y);
			Player.drawing.Add(new Player.Drawn { kind = kind, rect = onScreen, text = text, alpha = color.a, textColor = style == null ? Color.white : style.normal.textColor });
			return onScreen;
		}
	}
}

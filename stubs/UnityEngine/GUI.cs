// Stand-in for the Unity 3.x immediate-mode GUI. It draws nothing: each control records what it
// would draw (kind, text, clipped screen rect) for the host to print, and a pending click lands on
// the first Button, Toggle or Slider of the pass whose clipped rect holds the point. Not the real engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle(string styleName)
		{
			if( !styles.ContainsKey(styleName) )
				styles[styleName] = new GUIStyle();
			return styles[styleName];
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Only adds the angle to a counter that DrawTexture prints. The pivot is ignored and
		/// nothing turns, whereas Unity rotates GUI.matrix about the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.rotation += angle;
		}
	}

	public static class GUI
	{
		public class Drawn
		{
			public string kind;
			public string text;
			public Rect rect;
		}

		public static GUISkin skin = new GUISkin();
		/// <summary>What the last pass drew, in order.</summary>
		public static List<Drawn> drawn = new List<Drawn>();
		/// <summary>A click the host put in for the next pass.</summary>
		public static Vector2? click;
		internal static float rotation;
		static Stack<Rect[]> groups = new Stack<Rect[]>();

		internal static void BeginPass()
		{
			drawn.Clear();
			groups.Clear();
			rotation = 0f;
			Rect screen = new Rect(0, 0, Screen.width, Screen.height);
			groups.Push(new Rect[] { screen, screen });
		}

		internal static void EndPass()
		{
			click = null;
		}

		static Rect Absolute(Rect r)
		{
			Rect origin = groups.Peek()[0];
			return new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height);
		}

		static Rect Clip(Rect r)
		{
			Rect c = groups.Peek()[1];
			float x0 = Math.Max(r.x, c.x), y0 = Math.Max(r.y, c.y);
			float x1 = Math.Min(r.x + r.width, c.x + c.width), y1 = Math.Min(r.y + r.height, c.y + c.height);
			return new Rect(x0, y0, Math.Max(0f, x1 - x0), Math.Max(0f, y1 - y0));
		}

		static Rect Record(string kind, string text, Rect position)
		{
			Drawn d = new Drawn();
			d.kind = kind;
			d.text = text;
			d.rect = Clip(Absolute(position));
			drawn.Add(d);
			return d.rect;
		}

		static bool Clicked(Rect clipped)
		{
			if( click.HasValue && clipped.Contains(click.Value) )
			{
				click = null;
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text)
		{
			Record("label", text, position);
		}

		/// <summary>
		/// The style is ignored here, whereas Unity draws the label with it.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("label", text, position);
		}

		/// <summary>
		/// The style is ignored, and a pending click inside the clipped rect counts at once,
		/// whereas Unity reports a click on mouse release over the button.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Clicked(Record("button", text, position));
		}

		public static bool Toggle(Rect position, bool value, string text)
		{
			return Clicked(Record(value ? "toggle on" : "toggle off", text, position)) ? !value : value;
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			return Toggle(position, value, text);
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Rect abs = Absolute(position);
			Vector2? point = click;
			if( Clicked(Record("slider", string.Format("{0:0.###}", value), position)) )
				return leftValue + (point.Value.x - abs.x) / abs.width * (rightValue - leftValue);
			return value;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("texture", string.Format("{0} turned {1:0.#}", image == null ? "" : image.name, rotation), position);
		}

		public static void BeginGroup(Rect position)
		{
			Rect abs = Absolute(position);
			groups.Push(new Rect[] { abs, Clip(abs) });
		}

		public static void BeginGroup(Rect position, string text)
		{
			BeginGroup(position);
		}

		public static void EndGroup()
		{
			groups.Pop();
		}
	}
}

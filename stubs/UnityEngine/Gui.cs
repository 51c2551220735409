// Stand-in for the Unity engine: the immediate-mode GUI (GUI, GUISkin, GUIStyle, GUIContent, ScaleMode).
// Nothing is drawn: each call is recorded in Engine's record of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIContent
	{
		public string text;
		public GUIContent() { text = ""; }
		public GUIContent(string text) { this.text = text; }
	}

	/// <summary>Plain metrics: a character is half the font size wide, a line 1.2 times its height.</summary>
	public class GUIStyle
	{
		public int fontSize;
		public bool wordWrap;

		float Size => fontSize > 0 ? fontSize : 13;

		/// <summary>
		/// Sizes come from fixed ratios rather than from a font's glyphs as in Unity, so text that
		/// fits here may not fit there.
		/// </summary>
		public Vector2 CalcSize(GUIContent content)
		{
			string[] lines = Lines(content.text);
			int longest = 0;
			foreach (string l in lines) longest = Math.Max(longest, l.Length);
			return new Vector2(longest * Size * 0.5f, lines.Length * Size * 1.2f);
		}

		public float CalcHeight(GUIContent content, float width)
		{
			int perLine = Math.Max(1, (int)(width / (Size * 0.5f)));
			int count = 0;
			foreach (string para in Lines(content.text))
			{
				int used = 0;
				count++;
				foreach (string word in para.Split(' '))
				{
					int need = used == 0 ? word.Length : used + 1 + word.Length;
					if (need > perLine && used > 0)
					{
						count++;
						need = word.Length;
					}
					used = need;
				}
			}
			return count * Size * 1.2f;
		}

		static string[] Lines(string text) { return (text ?? "").Replace("\r", "").Split('\n'); }
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle box = new GUIStyle();
		public GUIStyle textField = new GUIStyle();

		public GUIStyle GetStyle(string styleName)
		{
			switch (styleName.ToLowerInvariant())
			{
				case "box": return box;
				case "textfield": return textField;
				default: return label;
			}
		}
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current = defaultSkin;
		static readonly Stack<(Vector2 offset, Rect clip)> scrollViews = new Stack<(Vector2, Rect)>();
		static string nextControlName;
		static int fieldIndex;

		/// <summary>Setting null selects the default skin, as Unity does.</summary>
		public static GUISkin skin
		{
			get { return current; }
			set { current = value ?? defaultSkin; }
		}

		public static Color color = Color.white;
		public static Color contentColor = Color.white;

		internal static void BeginFrame()
		{
			current = defaultSkin;
			color = Color.white;
			contentColor = Color.white;
			scrollViews.Clear();
			fieldIndex = 0;
		}

		public static void Label(Rect position, string text)
		{
			Record(Engine.Labels, text, position, (color * contentColor).a);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
		{
			DrawTexture(position, image, scaleMode, alphaBlend, 0f);
		}

		/// <summary>
		/// scaleMode, alphaBlend and imageAspect are ignored, and the whole position is recorded.
		/// With ScaleToFit or ScaleAndCrop, Unity instead draws the image at its aspect inside the
		/// rect or cropped to it.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			if (image != null) Record(Engine.Textures, image.name, position, color.a);
		}

		public static void SetNextControlName(string name) { nextControlName = name; }

		/// <summary>A click inside the field gives it keyboard focus; typed text reaches the focused field.</summary>
		public static string TextField(Rect position, string text, int maxLength)
		{
			string id = nextControlName ?? "field" + fieldIndex;
			nextControlName = null;
			fieldIndex++;
			if (Input.GetMouseButtonDown(0))
			{
				if (position.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) Engine.focus = id;
				else if (Engine.focus == id) Engine.focus = null;
			}
			if (Engine.focus == id && Engine.typed.Length > 0)
			{
				// Typed text is always added at the end, and keys such as Backspace are not
				// applied, unlike Unity, which edits at the cursor.
				text = (text ?? "") + Engine.typed;
				if (text.Length > maxLength) text = text.Substring(0, maxLength);
			}
			Record(Engine.Fields, text, position, color.a);
			return text;
		}

		/// <summary>Clamps the scroll to the content; what is drawn until EndScrollView is moved and clipped.</summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.x = Math.Clamp(scrollPosition.x, 0, Math.Max(0, viewRect.width - position.width));
			scrollPosition.y = Math.Clamp(scrollPosition.y, 0, Math.Max(0, viewRect.height - position.height));
			Vector2 offset = new Vector2(position.x - viewRect.x - scrollPosition.x, position.y - viewRect.y - scrollPosition.y);
			scrollViews.Push((offset, position));
			return scrollPosition;
		}

		public static void EndScrollView() { scrollViews.Pop(); }

		static void Record(List<Shown> list, string text, Rect r, float alpha)
		{
			Rect clip = new Rect(0, 0, Screen.width, Screen.height);
			if (scrollViews.Count > 0)
			{
				(Vector2 offset, Rect view) = scrollViews.Peek();
				r = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
				clip = view;
			}
			if (r.xMax <= clip.xMin || r.xMin >= clip.xMax || r.yMax <= clip.yMin || r.yMin >= clip.yMax) return;
			list.Add(new Shown(text, r, alpha));
		}
	}
}

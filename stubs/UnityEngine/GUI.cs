// Stand-in for the Unity engine, which cannot run here: immediate-mode GUI that records what was drawn each frame and answers clicks and typed text.
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIStyleState {
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle {
		public int fontSize;
		public Font font;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
	}

	public class GUISettings {
		public Color cursorColor, selectionColor;
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), textArea = new GUIStyle(), textField = new GUIStyle();
		public GUISettings settings = new GUISettings();
	}

	public class GUIContent {
		public string text = "";
		public GUIContent() {}
		public GUIContent(string text) { this.text = text; }
	}

	public class TextEditor {
		public static string clipboard = "";
		public GUIContent content = new GUIContent();
		bool selected;
		public void SelectAll() { selected = true; }
		/// <summary>
		/// Here the whole text is cleared only after SelectAll, and Paste appends to the end or
		/// replaces everything. Unity's TextEditor works on the real selection and cursor position
		/// instead.
		/// </summary>
		public void DeleteSelection() {
			if (selected) content = new GUIContent("");
			selected = false;
		}
		public void Copy() { if (selected) clipboard = content.text; }
		public void Paste() {
			content = new GUIContent(selected ? clipboard : content.text + clipboard);
			selected = false;
		}
	}

	public static class GUI {
		public class Item {
			public string kind;
			public Rect rect;
			public string text;
		}

		static GUISkin defaultSkin = new GUISkin(), current;
		static bool clickTaken;
		static int fieldIndex, focus = -1;
		static Vector2 pressedAt;
		public static List<Item> drawn = new List<Item>();
		public static string typed = "";

		public static GUISkin skin { get { return current ? current : defaultSkin; } set { current = value; } }

		static Vector2 Mouse() { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); }

		internal static void BeginFrame() {
			drawn = new List<Item>();
			clickTaken = false;
			fieldIndex = 0;
			if (Input.GetMouseButtonDown(0)) {
				pressedAt = Mouse();
				focus = -1;
			}
		}

		static void Record(string kind, Rect rect, string text) { drawn.Add(new Item { kind = kind, rect = rect, text = text ?? "" }); }
		static string Name(Texture t) { return t ? t.name : ""; }

		public static void Label(Rect position, string text) { Record("label", position, text); }
		public static void Label(Rect position, Texture image) { Record("label", position, Name(image)); }
		public static void DrawTexture(Rect position, Texture image) { Record("texture", position, Name(image)); }

		public static bool Button(Rect position, string text) {
			Record("button", position, text);
			if (clickTaken || !Input.GetMouseButtonUp(0) || !position.Contains(Mouse()) || !position.Contains(pressedAt)) return false;
			clickTaken = true;
			return true;
		}
		public static bool Button(Rect position, Texture image) { return Button(position, Name(image)); }

		public static string TextField(Rect position, string text) { return Field("textField", position, text); }
		public static string TextArea(Rect position, string text) { return Field("textArea", position, text); }

		static string Field(string kind, Rect position, string text) {
			int index = fieldIndex++;
			if (Input.GetMouseButtonDown(0) && position.Contains(Mouse())) focus = index;
			// Typed text goes to the field clicked this frame or earlier, or to the first field
			// drawn when none has focus. Unity gives keys only to a focused control.
			if (typed != "" && (focus == index || (focus == -1 && index == 0))) {
				text = (text ?? "") + typed;
				typed = "";
			}
			Record(kind, position, text);
			return text;
		}
	}
}

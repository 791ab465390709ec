// The example's player: runs the frame loop and turns a player's typed actions into mouse, key and text input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Turns one typed command at a time into input and frames. Each press, move and release is set on
/// its own frame so scripts reading the mouse or keys see each state. Commands that act on a scene
/// end with a wait so the scene can respond before the next command runs.
/// </summary>
public class Player {
	public Scenes scenes;

	/// <summary>
	/// Hooks scene loading into Runtime, so a load by name is logged and built through this
	/// player's Scenes. It clears Runtime.quit so a fresh Player starts running frames even after
	/// an earlier one quit.
	/// </summary>
	public Player(bool demo) {
		scenes = new Scenes(demo);
		Runtime.sceneBuilder = name => {
			Runtime.log("scene " + name);
			return scenes.Build(name);
		};
		Runtime.buildOrder = Scenes.buildOrder;
		Runtime.quit = false;
	}

	/// <summary>
	/// Logs rather than throws when the scene name isn't known, and runs a second of frames either
	/// way.
	/// </summary>
	public void Start(string scene) {
		if (!Runtime.LoadScene(scene)) Runtime.log("scene " + scene + " is not built here");
		Wait(1);
	}

	/// <summary>
	/// Stops early once a frame sets Runtime.quit. The quit line is logged on every call made while
	/// quit is set, including calls that ran no frames.
	/// </summary>
	public void Frames(int count) {
		for (int i = 0; i < count && !Runtime.quit; i++) Runtime.Frame();
		if (Runtime.quit) Runtime.log("application quit");
	}

	/// <summary>
	/// Rounds the frame count up. For example, 0.5 s at a deltaTime of 0.03 gives 16.67, so 17
	/// frames run.
	/// </summary>
	public void Wait(float seconds) { Frames((int)Math.Ceiling(seconds / Time.deltaTime)); }

	public void Run(string line) {
		// The command is the first word. rest keeps everything after it with its inner spaces, so
		// "press BEGIN LEVEL" passes "BEGIN LEVEL".
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # do nothing. Commands that read words[1] and later
		// need those words, or indexing throws.
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0]) {
			case "click": Click(Number(words[1]), Number(words[2])); break;
			case "tap": Tap(rest); break;
			case "press": Press(rest); break;
			// Five or more words make a drag from the screen point x y by dx dy. Fewer make a drag
			// from the named object.
			case "drag":
				if (words.Length > 4) Drag(new Vector3(Number(words[1]), Number(words[2])), Number(words[3]), Number(words[4]));
				else Drag(words[1], Number(words[2]), Number(words[3]));
				break;
			case "key": Key(rest); break;
			case "type":
				// Two frames run after the text is set.
				GUI.typed = rest;
				Frames(2);
				break;
			case "clipboard": TextEditor.clipboard = rest; break;
			case "pref":
				// value is rest with the key removed. A whole number is stored as an int ("pref
				// muted 1"), anything else as a string. A level string containing letters, or
				// digits too long for an int, stays a string.
				string value = rest.Substring(words[1].Length).Trim();
				int number;
				if (int.TryParse(value, out number)) PlayerPrefs.SetInt(words[1], number);
				else PlayerPrefs.SetString(words[1], value);
				break;
			case "wait": Wait(Number(words[1])); break;
			case "load": Start(words[1]); break;
			case "show": Show(); break;
			case "objects": Objects(rest); break;
			case "prefs":
				foreach (KeyValuePair<string, object> pair in PlayerPrefs.All()) Runtime.log("pref " + pair.Key + " = " + pair.Value);
				break;
			default: Runtime.log("unknown command: " + words[0]); break;
		}
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same in every locale. A non-number throws.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Moving first, then pressing, then releasing on separate frames lets a click register as down
	/// and up at one point. A second of frames follows.
	/// </summary>
	public void Click(float x, float y) {
		Input.SetMouse(x, y);
		Frames(1);
		Input.SetMouseButton(0, true);
		Frames(1);
		Input.SetMouseButton(0, false);
		Frames(1);
		Wait(1);
	}

	public void Key(string name) {
		KeyCode key;
		// Names match KeyCode members without regard to case, so "key return" presses
		// KeyCode.Return. An unknown name is logged and no key is pressed.
		if (!Enum.TryParse(name, true, out key)) {
			Runtime.log("unknown key: " + name);
			return;
		}
		Input.SetKey(key, true);
		Frames(1);
		Input.SetKey(key, false);
		Frames(1);
		Wait(0.5f);
	}

	public GameObject Find(string name) {
		// Only active objects are searched. An exact name wins; otherwise the first name starting
		// with the text is used, so "levelFile" reaches "levelFile(Clone)". It returns null after
		// logging when nothing matches.
		List<GameObject> all = Runtime.Objects().Where(go => go.activeInHierarchy).ToList();
		GameObject found = all.FirstOrDefault(go => go.name == name) ?? all.FirstOrDefault(go => go.name.StartsWith(name));
		if (!found) Runtime.log("no object named " + name);
		return found;
	}

	public Vector3 ScreenPoint(GameObject go) {
		Vector3 world = go.transform.position;
		BoxCollider box = go.GetComponent<BoxCollider>();
		// The collider's centre is aimed at when there is one, so a click hits the box the object
		// is picked by rather than its pivot.
		if (box) world = go.transform.TransformPoint(box.center);
		Camera best = null;
		foreach (Camera cam in UnityEngine.Object.FindObjectsOfType<Camera>()) {
			// Picks the deepest camera that renders the object's layer. Because of >=, a tie goes
			// to the camera found later. Camera.main is used only when no camera renders that
			// layer.
			if ((cam.cullingMask & (1 << go.layer)) != 0 && cam.depth >= (best ? best.depth : float.MinValue)) best = cam;
		}
		if (!best) best = Camera.main;
		return best.WorldToScreenPoint(world);
	}

	public void Tap(string name) {
		GameObject go = Find(name);
		if (!go) return;
		Vector3 p = ScreenPoint(go);
		Click(p.x, p.y);
	}

	public void Drag(string name, float dx, float dy) {
		GameObject go = Find(name);
		if (go) Drag(ScreenPoint(go), dx, dy);
	}

	/// <summary>
	/// The drag presses at p, then moves in 10 equal steps of 3 frames each. It holds 10 frames at
	/// the end before release. For dx 80, dy 55, the steps land at +8,+5.5 through +80,+55.
	/// </summary>
	public void Drag(Vector3 p, float dx, float dy) {
		Input.SetMouse(p.x, p.y);
		Frames(1);
		Input.SetMouseButton(0, true);
		Frames(1);
		int steps = 10;
		for (int i = 1; i <= steps; i++) {
			Input.SetMouse(p.x + dx * i / steps, p.y + dy * i / steps);
			Frames(3);
		}
		Frames(10);
		Input.SetMouseButton(0, false);
		Frames(1);
		Wait(1);
	}

	/// <summary>
	/// Splitting on whitespace and rejoining collapses runs of spaces, so "PLAY  &gt;" and "play
	/// &gt;" compare equal.
	/// </summary>
	static string Normal(string text) { return string.Join(" ", text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).ToLowerInvariant(); }

	// A point of the item, in screen pixels, that no button drawn before it covers (the first button drawn takes a click).
	static Vector2 ClickPoint(GUI.Item item) {
		// Rows run centre, 20%, 80%, then near the edges, with columns inside each row. That gives
		// up to 25 candidate points, centre first.
		float[] parts = { 0.5f, 0.2f, 0.8f, 0.05f, 0.95f };
		foreach (float fy in parts) {
			foreach (float fx in parts) {
				// A label is always probed 10 px in from its left edge, or at half its width if it
				// is narrower than 20 px.
				float x = item.kind == "label" ? item.rect.x + Math.Min(10, item.rect.width / 2) : item.rect.x + item.rect.width * fx;
				Vector2 p = new Vector2(x, item.rect.y + item.rect.height * fy);
				// GUI.drawn is searched from the start, so the first button drawn that contains p
				// counts as the one on top.
				GUI.Item top = GUI.drawn.FirstOrDefault(i => i.kind == "button" && i.rect.Contains(p));
				// Only buttons are checked for cover; any other kind returns its first point. y is
				// flipped from GUI rects, which count down from the top, to screen pixels, which
				// count up from the bottom. For example, a rect with y 100 and height 50 on a 1200
				// px screen gives 1200 - 125 = 1075.
				if (top == null || top == item || item.kind != "button") return new Vector2(p.x, Screen.height - p.y);
			}
		}
		// Falls back to the centre when every candidate point is covered.
		return new Vector2(item.rect.x + item.rect.width / 2, Screen.height - (item.rect.y + item.rect.height / 2));
	}

	static bool OnScreen(GUI.Item item) {
		// Only the chosen click point has to be on screen, so a partly visible item still counts.
		Vector2 p = ClickPoint(item);
		return p.x >= 0 && p.x < Screen.width && p.y >= 0 && p.y < Screen.height;
	}

	public void Press(string label) {
		string wanted = Normal(label);
		// Kinds are tried in this order, so a button wins over a label with the same text. Within
		// a kind, the first drawn match on screen is clicked.
		foreach (string kind in new[] { "button", "label", "texture", "textField", "textArea" }) {
			GUI.Item item = GUI.drawn.FirstOrDefault(i => i.kind == kind && Normal(i.text) == wanted && OnScreen(i));
			if (item == null) continue;
			Vector2 p = ClickPoint(item);
			Click(p.x, p.y);
			return;
		}
		Runtime.log("nothing drawn reads " + label);
	}

	public void Show() {
		Runtime.log("scene: " + Runtime.sceneName);
		// Tests match against these lines, such as "label: ..." and "text levelName: ...".
		// Newlines show as " / ".
		foreach (GUI.Item item in GUI.drawn) {
			if (OnScreen(item) && item.text != "") Runtime.log("  " + item.kind + ": " + item.text.Replace("\n", " / "));
		}
		foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>()) {
			// A TextMesh is listed only if it has text, a non-zero alpha, no renderer or an
			// enabled one, and a position some camera sees.
			if (text.text != "" && text.color.a > 0 && (!text.renderer || text.renderer.enabled) && Visible(text.gameObject)) Runtime.log("  text " + text.gameObject.name + ": " + text.text.Replace("\n", " / "));
		}
	}

	public bool Visible(GameObject go) {
		foreach (Camera cam in UnityEngine.Object.FindObjectsOfType<Camera>()) {
			Vector3 p = cam.WorldToScreenPoint(go.transform.position);
			// Only the object's position is tested, in front of the camera and within the screen
			// edges inclusive, not its bounds.
			if ((cam.cullingMask & (1 << go.layer)) != 0 && p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height) return true;
		}
		return false;
	}

	/// <summary>
	/// An empty prefix lists every active object. The screen point is added only when it lies in
	/// front of the camera.
	/// </summary>
	public void Objects(string prefix) {
		foreach (GameObject go in Runtime.Objects()) {
			if (!go.activeInHierarchy || !go.name.StartsWith(prefix)) continue;
			Vector3 p = go.transform.position;
			Vector3 s = ScreenPoint(go);
			string line = string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0.##}, {2:0.##}, {3:0.##})", go.name, p.x, p.y, p.z);
			if (s.z > 0) line += string.Format(CultureInfo.InvariantCulture, " on screen {0:0}, {1:0}", s.x, s.y);
			Renderer r = go.renderer;
			if (r && !r.enabled) line += " hidden";
			else if (r && r.sharedMaterial != null && r.sharedMaterial.color.a < 1) line += " see-through";
			Runtime.log(line);
		}
	}
}

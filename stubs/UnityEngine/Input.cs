// Stand-in for the Unity engine, which cannot run here: input, time, screen, preferences and scene loading, set by the example in place of a device.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		None, Backspace, Tab, Return, Escape, Space, Delete, UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift, LeftAlt, LeftControl,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input {
		static Vector3 mouse, lastMouse;
		static bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// This is always 0 here, while Unity counts the touches on the device.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// Any axis other than Mouse X and Mouse Y gives 0 here, including axes Unity defines by
		/// default such as Horizontal.
		/// </summary>
		public static float GetAxis(string axis) {
			if (axis == "Mouse X") return (mouse.x - lastMouse.x) * 0.1f;
			if (axis == "Mouse Y") return (mouse.y - lastMouse.y) * 0.1f;
			return 0;
		}

		public static void SetMouse(float x, float y) { mouse = new Vector3(x, y, 0); }
		public static void SetMouseButton(int button, bool pressed) {
			if (pressed && !held[button]) down[button] = true;
			if (!pressed && held[button]) up[button] = true;
			held[button] = pressed;
		}
		public static void SetKey(KeyCode key, bool pressed) {
			if (pressed && keys.Add(key)) keysDown.Add(key);
			if (!pressed) keys.Remove(key);
		}
		internal static void EndFrame() {
			lastMouse = mouse;
			down = new bool[3];
			up = new bool[3];
			keysDown.Clear();
		}
	}

	public static class Time {
		/// <summary>
		/// This stays at 1/30 unless assigned, while Unity measures each frame.
		/// </summary>
		public static float deltaTime = 1f / 30;
		public static float time;
	}

	public static class Screen {
		/// <summary>
		/// The screen stays 640 by 1136 unless assigned, while Unity reports the real display.
		/// </summary>
		public static int width = 640;
		public static int height = 1136;
	}

	public static class Debug {
		public static void Log(object message) { Runtime.log(message == null ? "Null" : message.ToString()); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return prefs.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
		/// <summary>
		/// This does nothing, so preferences live only in memory, unlike Unity, which writes them
		/// to disk.
		/// </summary>
		public static void Save() {}
		public static SortedDictionary<string, object> All() { return new SortedDictionary<string, object>(prefs); }
	}

	public static class Application {
		public static int loadedLevel { get { return Array.IndexOf(Runtime.buildOrder, Runtime.sceneName); } }
		public static void LoadLevel(string name) { Runtime.pendingScene = name; }
		public static void LoadLevel(int index) { LoadLevel(index >= 0 && index < Runtime.buildOrder.Length ? Runtime.buildOrder[index] : index.ToString()); }
		public static void Quit() { Runtime.Quit(); }
	}
}

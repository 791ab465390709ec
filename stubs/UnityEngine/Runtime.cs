// Stand-in for the Unity engine, which cannot run here: the scene and its frame loop, which Unity's player runs and the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Runtime {
		static List<GameObject> scene = new List<GameObject>();
		static List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static bool building;
		static GameObject mouseOver, mousePressed;
		internal static string pendingScene;
		public static Func<string, bool> sceneBuilder;
		public static string[] buildOrder = new string[0];
		public static string sceneName = "";
		public static bool quit;
		public static Action<string> log = Console.WriteLine;
		public static List<string> errors = new List<string>();

		internal static void Register(GameObject go) {
			go.inScene = true;
			scene.Add(go);
		}

		public static IEnumerable<GameObject> Objects() { return new List<GameObject>(scene); }

		public static void Prefab(GameObject go) {
			foreach (Transform t in go.transform.SelfAndDescendants()) {
				t.gameObject.inScene = false;
				scene.Remove(t.gameObject);
			}
		}

		public static bool LoadScene(string name) {
			foreach (GameObject go in scene) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			scene.Clear();
			toDestroy.Clear();
			mouseOver = mousePressed = null;
			sceneName = name;
			GUI.skin = null;
			building = true;
			bool built;
			try {
				built = sceneBuilder(name);
			} finally {
				building = false;
			}
			foreach (GameObject go in Objects()) if (go.transform.parent == null) AwakeTree(go);
			return built;
		}

		internal static void AwakeTree(GameObject root) {
			if (building || !root.activeInHierarchy) return;
			foreach (Transform t in root.transform.SelfAndDescendants()) {
				if (!t.gameObject.activeInHierarchy) continue;
				foreach (Component c in new List<Component>(t.gameObject.components)) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.awoken) continue;
					b.awoken = true;
					// Only Awake is sent; Unity follows it with OnEnable, which nothing in this
					// stub ever calls.
					Invoke(b, "Awake");
				}
			}
		}

		internal static GameObject Clone(GameObject original) {
			return Clone(original, original.transform.position, original.transform.rotation);
		}

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CopyTree(original, null, map);
			clone.name = original.name + "(Clone)";
			clone.transform.localPosition = position;
			clone.transform.localRotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
			}
			AwakeTree(clone);
			return clone;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.activeSelfFlag = src.activeSelfFlag;
			go.transform.SetParentRaw(parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components) {
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map) {
			for (Type t = src.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Public fields are copied even when readonly, and values other than Objects,
					// arrays and generic lists keep their reference, so a public Dictionary or
					// plain class ends up shared by original and clone; Unity skips such fields or
					// deep-copies serializable classes.
					bool serialized = f.IsPublic || t.Assembly == typeof(Runtime).Assembly || f.IsDefined(typeof(SerializeField), false);
					if (!serialized) continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
			if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a) {
				Array copy = (Array)a.Clone();
				if (a.Rank == 1) for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		internal static void ScheduleDestroy(Object obj, float delay) {
			toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		/// <summary>
		/// No OnDisable or OnDestroy message is sent here, which Unity sends to destroyed
		/// behaviours.
		/// </summary>
		static void DestroyNow(Object obj) {
			if (obj is GameObject go) {
				foreach (Transform t in go.transform.SelfAndDescendants()) {
					t.gameObject.destroyed = true;
					foreach (Component c in t.gameObject.components) c.destroyed = true;
					scene.Remove(t.gameObject);
				}
				go.transform.SetParentRaw(null);
			} else if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			} else {
				obj.destroyed = true;
			}
		}

		public static List<Object> FindAll(Type type) {
			List<Object> list = new List<Object>();
			foreach (GameObject go in scene) {
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) list.Add(c);
			}
			return list;
		}

		static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in scene) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (c is MonoBehaviour b && b.enabled && b.awoken) list.Add(b);
				}
			}
			return list;
		}

		static void Each(string method) {
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.destroyed) Invoke(b, method);
			}
		}

		static void Invoke(MonoBehaviour b, string method) {
			try {
				b.Call(method);
			} catch (TargetInvocationException e) {
				Exception inner = e.InnerException ?? e;
				errors.Add(inner.ToString());
				string at = (inner.StackTrace ?? "").Split('\n')[0].Trim();
				log(b.GetType().Name + "." + method + ": " + inner.GetType().Name + ": " + inner.Message + " " + at);
			}
		}

		public static void Frame() {
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.started) {
					b.started = true;
					Invoke(b, "Start");
				}
			}
			MouseEvents();
			Each("Update");
			// Coroutines of disabled or inactive behaviours pause and later resume; in Unity,
			// disabling a behaviour leaves them running and deactivating its object stops them.
			foreach (MonoBehaviour b in Behaviours()) {
				foreach (IEnumerator routine in new List<IEnumerator>(b.coroutines)) {
					// Any other yielded value resumes next frame, so a yielded Coroutine or
					// IEnumerator is not waited on as Unity does.
					if (routine.Current is WaitForSeconds w && w.until > Time.time) continue;
					try {
						if (!Step(routine)) b.coroutines.Remove(routine);
					} catch (Exception e) {
						b.coroutines.Remove(routine);
						errors.Add(e.ToString());
						log(b.GetType().Name + " coroutine: " + e.Message);
					}
				}
			}
			Each("LateUpdate");
			GUI.BeginFrame();
			Each("OnGUI");
			foreach (KeyValuePair<Object, float> pair in new List<KeyValuePair<Object, float>>(toDestroy)) {
				if (pair.Value <= Time.time) {
					toDestroy.Remove(pair);
					DestroyNow(pair.Key);
				}
			}
			Time.time += Time.deltaTime;
			Input.EndFrame();
			if (pendingScene != null) {
				string next = pendingScene;
				pendingScene = null;
				if (!LoadScene(next)) log("scene " + next + " is not built here");
			}
		}

		internal static bool Step(IEnumerator routine) {
			return routine.MoveNext();
		}

		static void MouseEvents() {
			GameObject over = null;
			List<Object> cams = FindAll(typeof(Camera));
			cams.Sort((a, b) => ((Camera)b).depth.CompareTo(((Camera)a).depth));
			foreach (Object o in cams) {
				RaycastHit hit;
				Camera cam = (Camera)o;
				if (over == null && cam.enabled && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity, cam.cullingMask & ~(1 << 2))) over = hit.collider.gameObject;
			}
			if (mouseOver && mouseOver != over) Send(mouseOver, "OnMouseExit");
			if (over && over != mouseOver) Send(over, "OnMouseEnter");
			mouseOver = over;
			if (over) Send(over, "OnMouseOver");
			if (Input.GetMouseButtonDown(0) && over) {
				mousePressed = over;
				Send(over, "OnMouseDown");
			}
			if (Input.GetMouseButtonUp(0) && mousePressed) {
				GameObject pressed = mousePressed;
				mousePressed = null;
				Send(pressed, "OnMouseUp");
				if (pressed == over) Send(pressed, "OnMouseUpAsButton");
			}
		}

		static void Send(GameObject go, string method) {
			if (!go.activeInHierarchy) return;
			foreach (Component c in new List<Component>(go.components)) {
				if (c is MonoBehaviour b && b.enabled && b.awoken) Invoke(b, method);
			}
		}

		internal static void Quit() {
			Each("OnApplicationQuit");
			quit = true;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {}
}

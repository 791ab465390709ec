// Stand-in for the Unity engine, which cannot run here: the object model (Object, GameObject, Component, MonoBehaviour), written from what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name = "";
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			bool an = !a, bn = !b;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) {
			GameObject go = original is Component c ? c.gameObject : (GameObject)original;
			GameObject clone = Runtime.Clone(go);
			if (original is Component) return clone.GetComponent(original.GetType());
			return clone;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject go = original is Component c ? c.gameObject : (GameObject)original;
			GameObject clone = Runtime.Clone(go, position, rotation);
			if (original is Component) return clone.GetComponent(original.GetType());
			return clone;
		}
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj) Runtime.ScheduleDestroy(obj, t); }
		public static Object[] FindObjectsOfType(Type type) { return Runtime.FindAll(type).ToArray(); }
		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> list = new List<T>();
			foreach (Object o in Runtime.FindAll(typeof(T))) list.Add((T)o);
			return list.ToArray();
		}
	}

	public enum Space { World, Self }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		/// <summary>
		/// The type argument is ignored, so adding a component here never adds the components it
		/// requires, as Unity's RequireComponent does.
		/// </summary>
		public RequireComponent(Type type) {}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool activeSelfFlag = true;
		internal bool inScene;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject() : this("New Game Object") {}
		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Runtime.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value) {
			activeSelfFlag = value;
			if (value && inScene) Runtime.AwakeTree(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (inScene && activeInHierarchy) Runtime.AwakeTree(this);
			return c;
		}

		public static GameObject Find(string name) {
			// Names are matched whole, so a name containing '/' is not followed as a hierarchy
			// path the way Unity's GameObject.Find follows it.
			foreach (GameObject go in Runtime.Objects()) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Runtime.Objects()) if (go.tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public Transform transform { get { return go.transform; } }
		public new string name { get { return go.name; } set { go.name = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public Camera camera { get { return go.camera; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public override string ToString() { return go.name + " (" + GetType().Name + ")"; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal List<IEnumerator> coroutines = new List<IEnumerator>();

		public Coroutine StartCoroutine(IEnumerator routine) {
			if (Runtime.Step(routine)) coroutines.Add(routine);
			return new Coroutine();
		}
		public static void print(object message) { Debug.Log(message); }

		internal void Call(string method) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != 0) return;
			object r = m.Invoke(this, null);
			if (r is IEnumerator e) StartCoroutine(e);
		}
	}

	public class Coroutine {}

	public class YieldInstruction {}

	public class WaitForSeconds : YieldInstruction {
		internal float until;
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}
}

// Stand-in for the Unity engine, which cannot run here: cameras and ray casts against box colliders, written from what the game's scripts call.
using System;

namespace UnityEngine {
	public enum TransparencySortMode { Default, Perspective, Orthographic }

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public float depth;
		public int cullingMask = -1;
		public float nearClipPlane = 0.3f;
		public Color backgroundColor = Color.black;
		public TransparencySortMode transparencySortMode;

		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = go.GetComponent<Camera>();
					if (c && c.enabled) return c;
				}
				return null;
			}
		}

		float TanHalf() { return Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2); }
		float Aspect() { return (float)Screen.width / Screen.height; }

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = local.z * TanHalf();
			float x = local.x / (h * Aspect());
			float y = local.y / h;
			return new Vector3((x * 0.5f + 0.5f) * Screen.width, (y * 0.5f + 0.5f) * Screen.height, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s) {
			float h = s.z * TanHalf();
			Vector3 local = new Vector3((s.x / Screen.width * 2 - 1) * h * Aspect(), (s.y / Screen.height * 2 - 1) * h, s.z);
			return transform.position + transform.rotation * local;
		}

		public Ray ScreenPointToRay(Vector3 s) {
			Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
			return new Ray(near, near - transform.position);
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity, ~(1 << 2)); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray, out hit, distance, ~(1 << 2)); }

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) {
			hit = new RaycastHit();
			bool found = false;
			// Only BoxCollider components are tested; Unity's ray casts also hit sphere, capsule
			// and mesh colliders, which this stub does not define.
			foreach (Object o in Runtime.FindAll(typeof(BoxCollider))) {
				BoxCollider box = (BoxCollider)o;
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
				float t;
				Vector3 normal;
				if (Intersect(box, ray, out t, out normal) && t <= distance && (!found || t < hit.distance)) {
					found = true;
					hit.collider = box;
					hit.distance = t;
					hit.point = ray.GetPoint(t);
					hit.normal = normal;
				}
			}
			return found;
		}

		static bool Intersect(BoxCollider box, Ray ray, out float hitT, out Vector3 normal) {
			Transform tr = box.transform;
			Vector3 o = tr.InverseTransformPoint(ray.origin);
			Vector3 d = tr.InverseTransformPoint(ray.origin + ray.direction) - o;
			Vector3 min = box.center - box.size * 0.5f, max = box.center + box.size * 0.5f;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0;
			float sign = 0;
			for (int i = 0; i < 3; i++) {
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z;
				float di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float lo = i == 0 ? min.x : i == 1 ? min.y : min.z;
				float hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
				if (Math.Abs(di) < 1e-9) {
					if (oi < lo || oi > hi) { hitT = 0; normal = Vector3.zero; return false; }
					continue;
				}
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				float s = -1;
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; s = 1; }
				if (t1 > near) { near = t1; axis = i; sign = s; }
				if (t2 < far) far = t2;
			}
			hitT = near;
			Vector3 n = axis == 0 ? new Vector3(sign, 0, 0) : axis == 1 ? new Vector3(0, sign, 0) : new Vector3(0, 0, sign);
			normal = (tr.rotation * n).normalized;
			return near <= far && near >= 0;
		}
	}
}

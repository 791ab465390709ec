// Stand-in for the Unity engine, which cannot run here: renderers, materials, meshes, text, lights, audio and particles only hold what the scripts set and read; nothing is drawn or heard.
namespace UnityEngine {
	public class Texture : Object {}
	public class Texture2D : Texture {
		public Texture2D() {}
		public Texture2D(string name) { this.name = name; }
	}
	public class Font : Object {}
	public class AudioClip : Object {}

	public class Shader : Object {
		/// <summary>
		/// Any name gives a new shader here, unlike Unity, which returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		Vector2 offset;
		System.Collections.Generic.Dictionary<string, float> floats = new System.Collections.Generic.Dictionary<string, float>();
		public Material(string name) { this.name = name; }
		public Material(Material source) {
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			shader = source.shader;
			offset = source.offset;
			floats = new System.Collections.Generic.Dictionary<string, float>(source.floats);
		}
		public Vector2 mainTextureOffset { get { return offset; } set { offset = value; } }
		public void SetFloat(string property, float value) { floats[property] = value; }
		/// <summary>
		/// The property name is ignored: every texture shares one offset, while Unity keeps an
		/// offset per texture property.
		/// </summary>
		public Vector2 GetTextureOffset(string property) { return offset; }
		public void SetTextureOffset(string property, Vector2 value) { offset = value; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public bool castShadows = true;
		public bool receiveShadows = true;
		Material shared;
		bool owned;
		public Material sharedMaterial { get { return shared; } set { shared = value; owned = false; } }
		public Material material {
			get {
				if (shared != null && !owned) {
					shared = new Material(shared);
					owned = true;
				}
				return shared;
			}
			set { shared = value; owned = false; }
		}
	}
	public class MeshRenderer : Renderer {}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public void RecalculateBounds() {}
	}

	public class MeshFilter : Component {
		public Mesh mesh;
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
		public Font font;
		public int fontSize;
	}

	public class Light : Behaviour {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool mute;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
		public int emitted;
		public void Emit(int count) { emitted += count; }
	}
}

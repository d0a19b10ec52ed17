// Stand-in for the Unity engine: GUI, sound, meshes, materials, cameras and lights. Nothing is
// drawn or played; the GUI records its texts and the sources their state.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Imitates the engine's media classes so game code runs without drawing or playing anything:
	/// GUI calls add their texts to EngineHost.drawn, and sources time their play against
	/// EngineHost.clock.
	/// </summary>
	public class Font : Object { }

	public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) {
			normal.textColor = other.normal.textColor;
			active.textColor = other.active.textColor;
			font = other.font;
			fontSize = other.fontSize;
			alignment = other.alignment;
		}
	}

	public class GUISkin {
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin();

		public static void Label(Rect position, string text, GUIStyle style) {
			EngineHost.drawn.Add(text);
		}

		/// <summary>True once for a click the host queued on this text.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			EngineHost.drawn.Add("[" + text + "]");
			return EngineHost.clicks.Remove(text);
		}
	}

	public class AudioClip : Object {
		public float length;
		public AudioClip() { }
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public float pitch = 1;
		bool playing;
		float started;

		public void Play() {
			playing = true;
			started = EngineHost.clock;
			EngineHost.played.Add(clip == null ? "?" : clip.name);
		}

		public void Stop() { playing = false; }

		public bool isPlaying { get { return playing && (loop || EngineHost.clock - started < (clip == null ? 0 : clip.length)); } }
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];

		public void Clear() {
			vertices = new Vector3[0];
			normals = new Vector3[0];
			uv = new Vector2[0];
			triangles = new int[0];
		}

		/// <summary>Each vertex's normal is the sum of the faces it belongs to, made unit.</summary>
		public void RecalculateNormals() {
			Vector3[] n = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3) {
				int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
				Vector3 f = Vector3.Cross(vertices[b] - vertices[a], vertices[c] - vertices[a]);
				n[a] += f; n[b] += f; n[c] += f;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			normals = n;
		}

		/// <summary>
		/// The body is empty in this stub, unlike Unity, whose RecalculateBounds recomputes the
		/// mesh's bounds from its vertices.
		/// </summary>
		public void RecalculateBounds() { }
		public void Optimize() { }
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
	}

	public class Material : Object {
		public Color color = Color.white;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string name, Color value) { colors[name] = value; }
	}

	public class Renderer : Component {
		public Material material = new Material();
		public string sortingLayerName = "Default";
	}

	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour {
		public Color backgroundColor;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;
		public float fieldOfView = 60;
	}

	public class Light : Behaviour {
		public Color color = Color.white;
	}

	public static class RenderSettings {
		public static bool fog;
		public static float fogStartDistance;
		public static float fogEndDistance;
		public static Color fogColor;
	}

	public class ParticleSystem : Component {
		/// <summary>
		/// Emits nothing in this stub, unlike Unity, where Play starts the system's particles.
		/// </summary>
		public void Play() { }
	}
}

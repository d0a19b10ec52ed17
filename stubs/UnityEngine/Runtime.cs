// Stand-in for the Unity engine: time, input, screen, application, random numbers, saved
// preferences, resources and scene loading.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Random {
		static System.Random rng = new System.Random(0);
		static int seedValue;

		public static int seed {
			get { return seedValue; }
			set { seedValue = value; rng = new System.Random(value); }
		}

		/// <summary>From min to max, max excluded.</summary>
		public static int Range(int min, int max) { return rng.Next(min, max); }
	}

	public static class Time {
		/// <summary>The host's frame length in seconds, before timeScale.</summary>
		public static float frameTime = 1f / 30f;
		public static float timeScale = 1;
		public static float deltaTime { get { return frameTime * timeScale; } }
		public static float unscaledDeltaTime { get { return frameTime; } }
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public static class QualitySettings {
		public static int vSyncCount;
		public static int antiAliasing;
	}

	public static class Application {
		public static int targetFrameRate;
		public static bool genuineCheckAvailable { get { return true; } }
		/// <summary>The stand-in cannot vouch for a build, so it is not genuine unless a test says so.</summary>
		public static bool genuine { get; private set; }
		/// <summary>Not part of the engine: only a test's own call sets genuine.</summary>
		public static void SetGenuineForTest(bool value) { genuine = value; }
		public static void OpenURL(string url) { EngineHost.opened.Add(url); }
		public static void Quit() { EngineHost.quitRequested = true; }
	}

	public enum KeyCode { LeftArrow, RightArrow }

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		public static bool GetKey(KeyCode key) { return EngineHost.keys.Contains(key); }
		public static bool GetMouseButton(int button) { return false; }
		public static float GetAxis(string axis) { return 0; }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { return new Touch(); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, string> values = new Dictionary<string, string>();
		public static string GetString(string key) { string v; return values.TryGetValue(key, out v) ? v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Resources {
		/// <summary>The game ships no art or sound: a blank clip of that name.</summary>
		public static Object Load(string path, System.Type type) {
			return type == typeof(AudioClip) ? new AudioClip(path) : null;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>The host replaces the scene after the frame.</summary>
		public static void LoadScene(string name) { EngineHost.sceneRequest = name; }
	}
}

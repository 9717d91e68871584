// Stand-in for the Unity engine's runtime services the scripts call: Time, Screen, Input, PlayerPrefs,
// Application, Debug, blank assets, audio, Shader globals, the immediate GUI, SceneManager and the
// Social sign-in. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280 by 720 here, unlike Unity, which reports the size of the actual screen or
		/// window.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	// One-frame input set by the host through PlayerLoop.
	public static class Input {
		internal static KeyCode keyUp;
		internal static Touch? touch;
		internal static bool mouseDown;
		internal static Vector3 mouse;

		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
		public static Vector3 mousePosition { get { return mouse; } }

		/// <summary>
		/// The index is ignored and the one stored touch is returned, unlike Unity, which returns
		/// the touch at that index.
		/// </summary>
		public static Touch GetTouch (int index) {
			return touch.Value;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseDown;
		}

		public static bool GetKeyUp (KeyCode key) {
			return key == keyUp;
		}
	}

	// Kept in a file in persistentDataPath, so a later run sees them.
	public static class PlayerPrefs {
		static Dictionary<string, string> prefs;
		static string loadedFrom;

		static string FilePath {
			get { return Application.persistentDataPath + "/PlayerPrefs.txt"; }
		}

		static Dictionary<string, string> Prefs {
			get {
				if (loadedFrom != FilePath) {
					loadedFrom = FilePath;
					prefs = new Dictionary<string, string> ();
					if (File.Exists (loadedFrom))
						foreach (string line in File.ReadAllLines (loadedFrom))
							prefs [line.Substring (0, line.IndexOf ('='))] = line.Substring (line.IndexOf ('=') + 1);
				}
				return prefs;
			}
		}

		/// <summary>
		/// Every set rewrites the whole file at once, whereas Unity writes PlayerPrefs to disk on
		/// PlayerPrefs.Save or when the application quits.
		/// </summary>
		static void Set (string key, string value) {
			Prefs [key] = value;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> p in prefs) lines.Add (p.Key + "=" + p.Value);
			File.WriteAllLines (loadedFrom, lines);
		}

		public static bool HasKey (string key) { return Prefs.ContainsKey (key); }
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { return HasKey (key) ? int.Parse (prefs [key]) : defaultValue; }
		public static void SetInt (string key, int value) { Set (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static float GetFloat (string key) { return HasKey (key) ? float.Parse (prefs [key], CultureInfo.InvariantCulture) : 0; }
		public static void SetFloat (string key, float value) { Set (key, value.ToString ("R", CultureInfo.InvariantCulture)); }
	}

	public static class Application {
		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty (path)) path = Path.Combine (Directory.GetCurrentDirectory (), "persistent");
				Directory.CreateDirectory (path);
				return path;
			}
		}

		/// <summary>
		/// Only logs the URL, while Unity opens it.
		/// </summary>
		public static void OpenURL (string url) {
			Debug.Log ("[Application] OpenURL " + url);
		}

		/// <summary>
		/// Only logs, while Unity closes the player.
		/// </summary>
		public static void Quit () {
			Debug.Log ("[Application] Quit");
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public class Texture : Object {
	}

	public class Cubemap : Texture {
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public AudioClip clip;
		public bool isPlaying;

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Shader {
		static Dictionary<string, object> globals = new Dictionary<string, object> ();

		public static void SetGlobalColor (string name, Color value) { globals [name] = value; }
		public static void SetGlobalTexture (string name, Texture value) { globals [name] = value; }
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public class GUISkin {
		public GUIStyle button = new GUIStyle ();
	}

	// Drawn labels are kept for the host to read; a button is true in the frame the host pressed it.
	public static class GUI {
		public static GUISkin skin = new GUISkin ();

		public static void Label (Rect position, string text) {
			PlayerLoop.guiLabels.Add (text);
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Label (position, text);
		}

		public static bool Button (Rect position, string text) {
			return text == PlayerLoop.pressedButton;
		}
	}

	public static class Social {
		public static SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser ();

		public static void ShowAchievementsUI () {
			Debug.Log ("[Social] achievements shown");
		}

		public static void ShowLeaderboardUI () {
			Debug.Log ("[Social] leaderboard shown");
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	// Stand-in for the sign-in service: signing in always succeeds.
	public class LocalUser {
		public bool authenticated { get; private set; }

		public void Authenticate (Action<bool> callback) {
			authenticated = true;
			Debug.Log ("[Social] local user signed in");
			callback (true);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static int requestedScene { get; internal set; } = -1;

		/// <summary>
		/// Only records the index for the host to read, while Unity loads the scene.
		/// </summary>
		public static void LoadScene (int sceneBuildIndex) {
			requestedScene = sceneBuildIndex;
			Debug.Log ("[SceneManager] LoadScene " + sceneBuildIndex);
		}
	}
}

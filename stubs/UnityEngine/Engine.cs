// Stand-in for the Unity engine, which is not here: time, saved settings, the application, input,
// sound, assets and the other engine types that the scripts name, with only the members they call.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt (string key) { return GetInt(key, 0); }
		public static int GetInt (string key, int defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static float GetFloat (string key, float defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }

	public static class Application {
		/// <summary>
		/// Fixed at Android in this stub, whatever the machine, unlike Unity, which reports the
		/// platform it runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string bundleIdentifier;
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (int index) { SceneHost.LoadLater(index); }
		public static AsyncOperation LoadLevelAsync (int index) { return SceneHost.LoadAsync(index); }
		/// <summary>
		/// Only prints the address here, where Unity opens it.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine("Open URL: " + url); }
		public static void Quit () { SceneHost.quit = true; }
	}

	public class AsyncOperation {
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Coroutine { }

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return SceneHost.pressed.Contains(key); }
	}

	public class SerializeField : Attribute { }

	public class RequireComponent : Attribute {
		/// <summary>
		/// The type is ignored here, while Unity adds the required component when the script is
		/// added.
		/// </summary>
		public RequireComponent (Type type) { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public float volume = 1;
		public void PlayOneShot (AudioClip clip) { Console.WriteLine("Sound: " + clip.name); }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Console.WriteLine("Sound: " + clip.name + " at " + position); }
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}

	public class Sprite : Object { }
	public class Texture : Object { }
	public class Shader : Object { }

	public class Material : Object {
		public Shader shader;
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material material;
	}

	public class TextMesh : Component {
		public string text;
	}

	public static class RenderSettings {
		public static Color ambientLight;
		public static Material skybox;
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public float fillAmount;
		public Sprite sprite;
	}

	public class Slider : Behaviour {
		public float value;
	}
}

// Stand-in for the rest of the game engine the scripts call: values, settings, input, prefs and
// the platform calls. Each keeps what it was told so that it can be read back; AndroidJavaClass
// stands in for the Java bridge and the ad plug-in behind it, and logs the call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public struct Quaternion { }

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Collider : Component { }
	public class Collision
	{
		public Transform transform;
	}
	public class Camera : Behaviour
	{
		public float aspect;
	}
	public class Light : Behaviour { }
	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object
	{
		public Texture mainTexture;
	}
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}
	public class MeshRenderer : Renderer { }

	/// <summary>Plays until stopped or given another clip.</summary>
	public class AudioSource : Behaviour
	{
		AudioClip sound;
		public bool isPlaying { get; private set; }

		public AudioClip clip {
			get { return sound; }
			set {
				sound = value;
				isPlaying = false;
			}
		}

		public void Play() {
			isPlaying = true;
		}
		public void Stop() {
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>The state last crossfaded to.</summary>
		public string state;

		/// <summary>
		/// The duration is ignored and the state is recorded at once, whereas Unity blends into it
		/// over that time.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration) {
			state = stateName;
		}
	}

	/// <summary>Reads the file of a file:// address; its texture is named after the file.</summary>
	public class WWW : IDisposable
	{
		public byte[] bytes;
		public Texture2D texture;

		/// <summary>
		/// The file is read at once in the constructor, and the texture gets only the file's name,
		/// not its pixels. Unity's WWW loads in the background and decodes the image.
		/// </summary>
		public WWW(string url) {
			string path = new Uri(url).LocalPath;
			bytes = File.ReadAllBytes(path);
			texture = new Texture2D { name = Path.GetFileName(path) };
		}
		public void Dispose() { }
	}

	public static class RenderSettings
	{
		public static float ambientIntensity;
		public static Material skybox;
		public static bool fog;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			return ints.GetValueOrDefault(key);
		}
		public static void SetInt(string key, int value) {
			ints[key] = value;
		}
		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public enum KeyCode { H, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) {
			return Engine.down.Contains(key.ToString());
		}
		public static bool GetButtonDown(string buttonName) {
			return Engine.down.Contains(buttonName);
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static bool quitting;

		public static void OpenURL(string url) {
			Debug.Log("OpenURL: " + url);
		}
		public static void Quit() {
			quitting = true;
			Debug.Log("Quit");
		}
		/// <summary>The scene loads at the start of the next frame.</summary>
		public static void LoadLevel(string name) {
			Engine.pending = name;
		}
		/// <summary>
		/// This loads at the next frame exactly as LoadLevel does, whereas Unity's asynchronous
		/// load spreads over frames.
		/// </summary>
		public static void LoadLevelAsync(string name) {
			LoadLevel(name);
		}
	}

	public static class Screen
	{
		public static int width, height;
		public static bool fullScreen;

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel(int index, bool applyExpensiveChanges) {
			level = index;
		}
		public static int GetQualityLevel() {
			return level;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Random
	{
		static System.Random source = new System.Random();

		public static float Range(float min, float max) {
			return min + (float)source.NextDouble() * (max - min);
		}
	}

	public static class Mathf
	{
		public static float Floor(float f) {
			return (float)Math.Floor(f);
		}
	}

	public static class Debug
	{
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public class AndroidJavaClass
	{
		string className;

		public AndroidJavaClass(string className) {
			this.className = className;
		}
		public void CallStatic(string methodName, params object[] args) {
			Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadSceneAsync(string sceneName) {
			Application.LoadLevel(sceneName);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
	public class InputField : Behaviour
	{
		public string text;
	}
	public class Toggle : Behaviour
	{
		public bool isOn;
	}
	public class Slider : Behaviour
	{
		public float value;
	}
}

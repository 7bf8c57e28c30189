// Stand-in for the Unity 4.6 engine (not Unity's code): time, input that the host sets frame by
// frame, the screen, the application and level loading, preferences in memory, the log, resources
// read from Resources/, and the Android and social calls, which only log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape }

	/// <summary>What the player does in the next frame; the host sets it through Set.</summary>
	public static class Input
	{
		static Vector3 nextPosition;
		static bool nextHeld, held, wasHeld;
		static Touch[] nextTouches = new Touch[0], touches = new Touch[0];
		static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration;
		public static bool multiTouchEnabled;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		/// <summary>Host API: the mouse (y from the bottom, as in Unity), its left button, and the
		/// touches and keys pressed, for the next frame.</summary>
		public static void Set(Vector3 mouse, bool buttonHeld, Touch[] frameTouches = null, KeyCode key = KeyCode.None)
		{
			nextPosition = mouse;
			nextHeld = buttonHeld;
			nextTouches = frameTouches ?? new Touch[0];
			if (key != KeyCode.None)
				nextKeys.Add(key);
		}

		internal static void BeginFrame()
		{
			mousePosition = nextPosition;
			wasHeld = held;
			held = nextHeld;
			touches = nextTouches;
			nextTouches = new Touch[0];
			keys.Clear();
			keys.UnionWith(nextKeys);
			nextKeys.Clear();
		}
	}

	public enum ScreenOrientation { LandscapeLeft, AutoRotation }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;
		public static int sleepTimeout;
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static int loadedLevel { get; internal set; }

		/// <summary>Takes effect at the end of the frame, through the host's scene loader.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }

		public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(Engine.levelNames, name)); }

		public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }

		public static void Quit()
		{
			Debug.Log("Application quit");
			Engine.quit = true;
		}
	}

	/// <summary>Preferences held in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		/// <summary>Keeps the line for the host, which prints it.</summary>
		public static void Log(object message) { Engine.log.Add(message + ""); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	/// <summary>Loads Resources/&lt;path&gt;.png as a texture or a skin, and .wav as a clip.</summary>
	public static class Resources
	{
		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path) + (type == typeof(AudioClip) ? ".wav" : ".png");
			if (!File.Exists(file))
				return null;
			if (type == typeof(AudioClip))
				return new AudioClip { name = path };
			byte[] header = new byte[24];
			using (FileStream f = File.OpenRead(file))
				f.ReadExactly(header, 0, 24);
			Texture2D texture = new Texture2D(BigEndian(header, 16), BigEndian(header, 20)) { name = path };
			return type == typeof(GUISkin) ? new GUISkin(texture) : (Object)texture;
		}

		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}

	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("Handheld: vibrate"); }
	}

	public static class Social
	{
		public static void ShowLeaderboardUI() { Debug.Log("Social: leaderboard shown"); }
	}

	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args)
		{
			Debug.Log("Android: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("Android: " + className + "." + methodName + "()");
			return (T)(object)new AndroidJavaObject(className);
		}
	}
}

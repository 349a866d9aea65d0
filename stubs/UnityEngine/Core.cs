// Stand-in for the Unity engine: time, input, screen, application, player prefs and the small
// enums and attributes the scripts use. The host sets the input before each frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float maximumDeltaTime = 0.3333333f;
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public sealed class Gyroscope
	{
		public bool enabled;
	}

	public static class Input
	{
		public static readonly Gyroscope gyro = new Gyroscope ();
		public static Vector3 mousePosition { get { return Engine.mouse; } }
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch GetTouch (int index) { return Engine.touches [index]; }
		public static bool GetKey (KeyCode key) { return Engine.held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return Engine.pressed.Contains (key); }
		public static bool GetMouseButton (int button) { return GetKey (KeyCode.Mouse0 + button); }

		public static float GetAxis (string axisName)
		{
			float v;
			return Engine.axes.TryGetValue (axisName, out v) ? v : 0;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; }
		public static bool isPlaying { get { return true; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) { Engine.pendingLoad = name; }
		public static void LoadLevel (int index) { LoadLevel (Engine.levels [index]); }

		public static void OpenURL (string url) { Debug.Log ("url: " + url); }

		public static void Quit ()
		{
			Debug.Log ("quit");
			Engine.quit = true;
		}
	}

	// Kept in a file beside the program, so a later run reads what an earlier one saved.
	public static class PlayerPrefs
	{
		internal static string path = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		internal static Dictionary<string, string> All {
			get {
				if (values == null)
					values = File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split (new[] { '=' }, 2)).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();
				return values;
			}
		}

		public static string GetString (string key)
		{
			string v;
			return All.TryGetValue (key, out v) ? v : "";
		}

		public static int GetInt (string key)
		{
			int v;
			return int.TryParse (GetString (key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
		}

		public static void SetString (string key, string value) { All [key] = value; }
		public static void SetInt (string key, int value) { SetString (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static void Save () { File.WriteAllLines (path, All.Select (p => p.Key + "=" + p.Value)); }

		public static void DeleteAll ()
		{
			All.Clear ();
			Save ();
		}
	}

	public static class Handheld
	{
		internal static bool indicator;
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle value) { style = value; }

		public static void StartActivityIndicator ()
		{
			if (!indicator)
				Debug.Log ("activity indicator: " + style);
			indicator = true;
		}
	}

	public static class Resources
	{
		// A file of that name in the Resources folder beside the program, else null.
		public static Object Load (string path, Type systemTypeInstance)
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists (folder) || !Directory.GetFiles (folder, path + ".*").Any ())
				return null;
			return new Texture2D { name = path };
		}
	}

	public enum KeyCode
	{
		None, Escape, Space, Return, Tab, LeftShift, LeftControl,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Mouse0, Mouse1, Mouse2
	}

	public enum RuntimePlatform { Android, WindowsEditor }
	public enum Space { World, Self }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum PlayMode { StopSameLayer, StopAll }
	public enum AndroidActivityIndicatorStyle { DontShow, Large, InversedLarge, Small, InversedSmall }

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}
}

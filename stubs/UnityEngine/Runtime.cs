// A stand-in for the Unity engine (not Unity's code): time, input, scenes, saved settings, screen
// and log. The host drives them through Host.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode
	{
		Space,
		Escape,
		B,
		F,
		L,
		M,
		N,
		P,
		R,
		U,
		Y
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();

		// True on each frame the host presses the key.
		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}

		// True only on the first of the consecutive frames the key is pressed.
		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}

		public static bool anyKey {
			get { return held.Count > 0; }
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static bool isPlaying { get; internal set; }

		public static string loadedLevelName {
			get { return Host.sceneNames [loadedLevel]; }
		}

		// The scene loads at the end of the frame.
		public static void LoadLevel (int index)
		{
			Host.pendingLevel = index;
		}

		public static void LoadLevel (string name)
		{
			int index = Host.sceneNames.IndexOf (name);
			if (index < 0) {
				Debug.LogWarning ("Level '" + name + "' is not in the build list");
			} else {
				LoadLevel (index);
			}
		}

		public static void Quit ()
		{
			Host.quit = true;
		}

		public static void OpenURL (string url)
		{
			Host.openedUrl = url;
		}

		// No renderer: the file holds a blank 1x1 PNG placeholder.
		public static void CaptureScreenshot (string filename, int superSize)
		{
			File.WriteAllBytes (filename, Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg=="));
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		static T Get<T> (string key, T unset)
		{
			object value;
			return values.TryGetValue (key, out value) && value is T ? (T)value : unset;
		}

		public static string GetString (string key)
		{
			return Get (key, "");
		}

		public static int GetInt (string key)
		{
			return Get (key, 0);
		}

		public static float GetFloat (string key)
		{
			return Get (key, 0f);
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			values [key] = value;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Host.log.Add (message.ToString ());
			Console.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			Log ("Warning: " + message);
		}

		public static void LogWarning (object message, Object context)
		{
			LogWarning (message);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}

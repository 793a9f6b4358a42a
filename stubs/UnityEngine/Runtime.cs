// Stands in for the Unity engine's runtime services: time, screen, touch input, application, log and player prefs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static float dpi { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static KeyCode? keyUp;

		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static bool multiTouchEnabled { get; set; }

		/// <summary>Follows the first touch, as on a phone.</summary>
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyUp(KeyCode key) { return keyUp == key; }
	}

	public enum RuntimePlatform { OSXEditor, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;

		/// <summary>The named scene replaces the current one at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void OpenURL(string url) { Console.WriteLine("open url " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Kept in memory for the life of the process.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int v;
			return values.TryGetValue(key, out v) ? v : 0;
		}

		public static void SetInt(string key, int value) { values[key] = value; }

		public static void Save() {}
	}
}

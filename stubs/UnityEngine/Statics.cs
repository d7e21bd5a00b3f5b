// Stand-in for the Unity engine's static services: Time, Input, PlayerPrefs (kept in memory for
// the run), Application, Debug, Random and AudioListener.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>
		/// The time of the frame now running, scaled by timeScale.
		/// </summary>
		public static float deltaTime => PlayerLoop.frameTime * timeScale;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}

		/// <summary>
		/// The host presses a key: GetKeyDown is true for it during the next frame.
		/// </summary>
		public static void Press (KeyCode key)
		{
			down.Add (key);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static string GetString (string key)
		{
			return values.TryGetValue (key, out object value) && value is string text ? text : "";
		}

		public static int GetInt (string key)
		{
			return values.TryGetValue (key, out object value) && value is int number ? number : 0;
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

		/// <summary>
		/// Raised by Quit; the host ends on it.
		/// </summary>
		public static event Action quitting;

		public static void Quit ()
		{
			quitting?.Invoke ();
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static void InitState (int seed)
		{
			generator = new System.Random (seed);
		}

		/// <summary>
		/// From min up to but not including max.
		/// </summary>
		public static int Range (int min, int max)
		{
			return generator.Next (min, max);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}

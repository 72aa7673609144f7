// Plain stand-in for the Unity engine: scene loading, input and saved preferences.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Loads take effect at the end of the frame, in the order asked; what a scene holds comes from
	/// the host. A level asked for by number is the scene named by that number.
	/// </summary>
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			EngineHost.Load(name, false);
		}

		public static void LoadLevelAdditive(int index)
		{
			EngineHost.Load(index.ToString(), true);
		}

		public static void LoadLevelAdditive(string name)
		{
			EngineHost.Load(name, true);
		}

		public static void Quit()
		{
			foreach (MonoBehaviour b in EngineHost.Behaviours())
				b.Send("OnApplicationQuit");
			EngineHost.quit = true;
		}
	}

	/// <summary>
	/// The touches and keys the host gives for a frame, during that frame only.
	/// </summary>
	public static class Input
	{
		internal static KeyCode[] keys = new KeyCode[0];

		public static Touch[] touches { get; internal set; } = new Touch[0];

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Array.IndexOf(keys, key) >= 0;
		}
	}

	/// <summary>
	/// Kept in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): time, input, screen, settings, scenes and resources, only what the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, timeScale = 1;
	}

	public enum KeyCode { A, B, Escape }

	// The host presses a key for one frame; it is up in the next.
	public static class Input
	{
		internal static KeyCode? down, up;

		public static bool GetKey(KeyCode key) => down == key;
		public static bool GetKey(string name) => down?.ToString().ToLower() == name;
		public static bool GetKeyUp(KeyCode key) => up == key;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();

		public static string GetString(string key) => prefs.GetValueOrDefault(key, "");
		public static void SetString(string key, string value) => prefs[key] = value;
	}

	public static class Application
	{
		public static int loadedLevel;

		// Both loads replace the scene at the end of a frame; the async one a frame later.
		public static void LoadLevel(int index) => Engine.LoadAfter(index, 0);
		public static AsyncOperation LoadLevelAsync(int index) => Engine.LoadAfter(index, 1);
		public static void Quit() => Engine.quit = true;
		// There is no browser: the host reads the URL.
		public static void OpenURL(string url) => Engine.url = url;
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance) => Engine.resources.GetValueOrDefault(path);
	}

	public sealed class ExecuteInEditMode : Attribute
	{
	}
}

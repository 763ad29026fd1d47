// Stands in for Unity: Input, Application, PlayerPrefs and GUI, each with the few members that the
// host sets or reads (marked "host").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 deltaPosition { get; set; }
	}

	// The host sets the mouse, keys, touches and axes; a press lasts one frame.
	public static class Input
	{
		static bool held, wasHeld;
		public static bool mouseHeld { get => held; set { held = value; wasHeld &= value; } }  // host: button 0 is held
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();  // host: pressed this frame
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();  // host
		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonDown(int button) => GetMouseButton(button) && !wasHeld;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		internal static void EndFrame()
		{
			wasHeld = held;
			keysDown.Clear();
		}
	}

	public static class Application
	{
		internal static int pendingLevel = -1;
		public static readonly List<string> openedURLs = new List<string>();  // host
		public static bool quit;  // host
		public static int loadedLevel { get; set; }  // the host sets it when it builds a scene
		public static SystemLanguage systemLanguage { get; set; } =
			(Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English;
		public static void LoadLevel(int index) => pendingLevel = index;
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
			openedURLs.Add(url);
		}
		public static void Quit()
		{
			Console.WriteLine("Quit");
			quit = true;
		}
	}

	// Ints kept in a file (key=value lines): Save writes it, the next start reads it back.
	public static class PlayerPrefs
	{
		static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity3d", "playerprefs");
		static Dictionary<string, int> prefs = Load();
		public static string path { get => file; set { file = value; prefs = Load(); } }  // host
		static Dictionary<string, int> Load() => !File.Exists(file) ? new Dictionary<string, int>()
			: File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		public static int GetInt(string key) => prefs.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public TextAnchor alignment { get; set; }
	}

	public static class GUI
	{
		public static readonly List<string> texts = new List<string>();  // host: this frame's texts
		public static void Label(Rect position, string text, GUIStyle style) => texts.Add(text);
		public static void Box(Rect position, string text, GUIStyle style) => texts.Add(text);
	}
}

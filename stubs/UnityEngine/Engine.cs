// Stand-in for the Unity engine (UnityEngine): the player's services that scripts call (screen,
// input, time, application, log, preferences, resources), nothing drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None, Escape, Space, Return }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer, WindowsEditor, OSXEditor }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static float dpi { get; internal set; }
	}

	public static class Input
	{
		internal static bool held, heldBefore;
		internal static KeyCode key;
		internal static Touch[] touchList = new Touch[0];
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0, the left button, is tracked here; any other button number always gives
		/// false, unlike Unity, which reports the right and middle buttons too.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !heldBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && heldBefore; }
		public static bool GetKeyDown(KeyCode code) { return code == key; }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Application
	{
		internal static int pendingLevel = -1;
		public static RuntimePlatform platform { get; internal set; }
		public static bool isEditor { get; internal set; }
		public static int levelCount { get; internal set; }
		public static int loadedLevel { get; internal set; }
		/// <summary>The level loads at the end of this frame.</summary>
		public static void LoadLevel(int index) { pendingLevel = index; }
		/// <summary>
		/// No browser opens in this stub, unlike Unity: the URL is only logged and added to
		/// Host.urls.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); Host.urls.Add(url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message); }
		public static void LogError(object message) { Write("Error: " + message); }
		private static void Write(object message) { Console.WriteLine(message); Host.log.Add("" + message); }
	}

	/// <summary>Player preferences, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// In this stub the value is the machine name's hash printed as eight hex digits, not an
		/// identifier the device provides as in Unity.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return Environment.MachineName.GetHashCode().ToString("x8"); } }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Font : Object { }

	public class AudioClip : Object { }

	/// <summary>Assets are files under Resources/ beside the program: .png, .txt, .prefab, .ttf, .wav.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = new[] { ".png", ".txt", ".prefab", ".ttf", ".wav" }.Select(e => Path.Combine(root, path + e)).FirstOrDefault(File.Exists);
			if (file == null)
				return null;
			Object asset = Read(file);
			asset.name = Path.GetFileName(path);
			return asset;
		}

		private static Object Read(string file)
		{
			switch (Path.GetExtension(file))
			{
				case ".png":
					byte[] png = File.ReadAllBytes(file);
					// Only the size is read: by the PNG standard, the IHDR chunk holds width and
					// height as big-endian 32-bit values at byte offsets 16 and 20. No pixels are
					// kept, unlike a Unity texture.
					return new Texture2D(BigEndian(png, 16), BigEndian(png, 20));
				case ".txt":
					return new TextAsset { text = File.ReadAllText(file) };
				case ".prefab":
					return Prefab(File.ReadAllLines(file).Where(l => l.Trim() != "").ToArray());
				case ".ttf":
					return new Font();
				default:
					return new AudioClip();
			}
		}

		private static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

		/// <summary>One line an object, "Name: Component field=value Component...": the root, then its
		/// children; a field=value sets a string field of the component before it.</summary>
		private static GameObject Prefab(string[] lines)
		{
			GameObject root = null;
			foreach (string line in lines)
			{
				string[] parts = line.Split(':');
				GameObject go = new GameObject(parts[0].Trim(), true);
				Component last = null;
				foreach (string word in parts[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
				{
					string[] field = word.Split('=');
					if (field.Length == 2)
						last.GetType().GetField(field[0]).SetValue(last, field[1]);
					else
						last = go.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(word) ?? a.GetType("UnityEngine." + word)).First(t => t != null));
				}
				if (root == null)
					root = go;
				else
					go.transform.parent = root.transform;
			}
			return root;
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): the player's side, which Unity's own player does and
// the example and the tests call: reset, step a frame in the engine's order, load a scene through a
// callback, feed input, and read back what GUI drew, which URLs were opened and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		private static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();

		public static readonly List<GUIDrawn> drawn = new List<GUIDrawn>();
		public static readonly List<string> urls = new List<string>();
		public static readonly List<string> log = new List<string>();

		/// <summary>Physics steps in a frame: FixedUpdate runs this many times, 0 on a short frame.</summary>
		public static int fixedSteps;

		/// <summary>Builds the objects of a scene when it loads, as its scene file would.</summary>
		public static Action<int> sceneLoader;

		/// <summary>Destroys everything and sets the player back to its start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				go.DestroyTree();
			coroutines.Clear();
			drawn.Clear();
			urls.Clear();
			log.Clear();
			PlayerPrefs.DeleteAll();
			GUI.Reset();
			SetScreen(2048, 1536, 132);
			SetMouse(0, 0, false);
			Input.heldBefore = false;
			Input.key = KeyCode.None;
			Input.touchList = new Touch[0];
			Time.deltaTime = 1 / 60f;
			fixedSteps = 1;
			Time.timeScale = 1;
			Time.realtimeSinceStartup = 0;
			Time.frameCount = 0;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.isEditor = false;
			Application.levelCount = 43;
			Application.loadedLevel = 0;
			Application.pendingLevel = -1;
			Random.seed = 1;
			sceneLoader = null;
		}

		public static void SetScreen(int width, int height, float dpi)
		{
			Screen.width = width;
			Screen.height = height;
			Screen.dpi = dpi;
		}

		public static void SetPlatform(RuntimePlatform platform, bool isEditor = false)
		{
			Application.platform = platform;
			Application.isEditor = isEditor;
		}

		public static void SetLevelCount(int count) { Application.levelCount = count; }

		/// <summary>The mouse in screen pixels from the bottom left, and whether its left button is held.</summary>
		public static void SetMouse(float x, float y, bool held)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.held = held;
		}

		/// <summary>A key pressed in the next frame.</summary>
		public static void PressKey(KeyCode key) { Input.key = key; }

		public static void SetTouches(params Touch[] touches) { Input.touchList = touches; }

		/// <summary>Loads a scene now: every object not kept is destroyed, then the scene is built.</summary>
		public static void LoadLevel(int level)
		{
			Application.pendingLevel = -1;
			foreach (GameObject go in objects.Where(g => !g.kept && g.transform.parent == null).ToArray())
				Object.Destroy(go);
			Application.loadedLevel = level;
			if (sceneLoader != null)
				sceneLoader(level);
		}

		/// <summary>One frame: Start, FixedUpdate, Update, coroutines, OnGUI, then a pending level load.</summary>
		public static void Step()
		{
			Time.frameCount++;
			Time.realtimeSinceStartup += Time.deltaTime;
			drawn.Clear();
			GUI.Reset();
			MonoBehaviour[] scripts = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour s in scripts.Where(Runs).Where(s => !s.started))
			{
				s.started = true;
				Call(s, "Start");
			}
			foreach (string message in Enumerable.Repeat("FixedUpdate", fixedSteps).Append("Update"))
				foreach (MonoBehaviour s in scripts.Where(s => s.started && Runs(s)))
					Call(s, message);
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> c in coroutines.ToArray())
			{
				WWW www = c.Value.Current as WWW;
				if (!c.Key || www != null && !www.isDone)
					continue;
				if (!c.Value.MoveNext() || !c.Key)
					coroutines.Remove(c);
			}
			foreach (MonoBehaviour s in scripts.Where(s => s.started && Runs(s)))
				Call(s, "OnGUI");
			Input.heldBefore = Input.held;
			Input.key = KeyCode.None;
			if (Application.pendingLevel >= 0)
				LoadLevel(Application.pendingLevel);
		}

		public static void Step(int frames)
		{
			for (int i = 0; i < frames; i++)
				Step();
		}

		private static bool Runs(MonoBehaviour s)
		{
			return s && s.enabled && s.gameObject.activeInHierarchy;
		}

		/// <summary>Calls a script's method by name, as the engine's messages do: found on its class or a
		/// base class, public or not, with or without the one argument.</summary>
		internal static void Call(Component target, string name, object argument = null)
		{
			if (!target)
				return;
			MethodInfo method = Find(target.GetType(), name);
			if (method == null)
				return;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		private static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (_methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return _methods[key] = found;
		}
	}
}

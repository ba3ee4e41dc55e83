// Stand-in for the Unity engine (UnityEngine): the built-in components, the immediate-mode GUI
// (recorded, not drawn), WWW over HttpClient, and the Android plug-in bridge (logged only).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>An orthographic camera that fills the screen.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 768;
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled); } }

		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z); }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 view = ScreenToViewportPoint(p);
			float height = 2 * orthographicSize, width = height * pixelWidth / pixelHeight;
			Vector3 at = transform.position;
			return new Vector3(at.x + (view.x - 0.5f) * width, at.y + (view.y - 0.5f) * height, at.z + p.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour, IEnumerable
	{
		private readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();
		public bool isPlaying { get; private set; }
		/// <summary>The clip played last, "" for the default one.</summary>
		public string clipPlaying { get; private set; }

		public AnimationState this[string clip]
		{
			get
			{
				if (!_states.ContainsKey(clip))
					_states[clip] = new AnimationState();
				return _states[clip];
			}
		}

		public void Play() { Play(""); }
		public void Play(string clip) { clipPlaying = clip; isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public IEnumerator GetEnumerator() { return _states.Values.GetEnumerator(); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public void Clear() { }
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
	}

	/// <summary>What one GUI call drew, in screen pixels from the top left.</summary>
	public class GUIDrawn
	{
		public Rect rect;
		public Texture texture;
		public Rect uv;
		public string text;
		public Color color;
	}

	public static class GUI
	{
		private static readonly Stack<Rect> _groups = new Stack<Rect>();
		public static Color color = Color.white;

		private static Rect Place(Rect r)
		{
			Rect at = _groups.Count == 0 ? new Rect() : _groups.Peek();
			return new Rect(r.x + at.x, r.y + at.y, r.width, r.height);
		}

		/// <summary>Records a drawing, unless it lies wholly outside the group's box, which clips it away.</summary>
		private static void Draw(GUIDrawn d)
		{
			if (_groups.Count == 0 || _groups.Peek().Overlaps(d.rect))
				Host.drawn.Add(d);
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
			Draw(new GUIDrawn { rect = Place(position), texture = image, uv = texCoords, color = color });
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw(new GUIDrawn { rect = Place(position), text = text, color = color });
		}

		public static void BeginGroup(Rect position)
		{
			_groups.Push(Place(position));
		}

		public static void EndGroup() { _groups.Pop(); }

		internal static void Reset() { _groups.Clear(); color = Color.white; }
	}

	/// <summary>Editor gizmos: nothing is drawn.</summary>
	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}

	/// <summary>An HTTP GET, made for real; a coroutine that yields it waits until it is done.</summary>
	public class WWW
	{
		private readonly Task<string> _task;
		private string _error;

		public WWW(string url)
		{
			_task = Get(url);
		}

		private async Task<string> Get(string url)
		{
			try
			{
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
				{
					HttpResponseMessage response = await client.GetAsync(url);
					if (!response.IsSuccessStatusCode)
						_error = (int)response.StatusCode + " " + response.ReasonPhrase;
					return await response.Content.ReadAsStringAsync();
				}
			}
			catch (Exception e)
			{
				_error = e.Message;
				return "";
			}
		}

		public bool isDone { get { return _task.IsCompleted; } }
		public string error { get { _task.Wait(); return _error; } }
		public string text { get { return _task.Result; } }
	}

	/// <summary>The Android plug-in bridge: the plug-in is not here, so each object and call is logged.</summary>
	public class AndroidJavaObject
	{
		private readonly string _className;

		public AndroidJavaObject(string className, params object[] args)
		{
			_className = className;
			Debug.Log("AndroidJavaObject " + className + "(" + string.Join(", ", args) + ")");
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaObject " + _className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}

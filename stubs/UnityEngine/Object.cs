// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy,
// with the engine's object lifetime (a destroyed object compares equal to null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		private static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// The destruction takes effect at once in this stub, unlike Unity, which destroys the
		/// object at the end of the current frame's update loop; OnDestroy is never called here.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (!Alive(o))
				return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				o.destroyed = true;
				Component c = o as Component;
				if (c != null)
					c.gameObject.components.Remove(c);
				return;
			}
			go.transform.parent = null;
			go.DestroyTree();
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component).gameObject;
			go.kept = true;
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			// Unity also accepts a component and clones its whole GameObject; this stub throws
			// instead.
			if (go == null)
				throw new NotSupportedException("Instantiate takes a GameObject here");
			List<Component> made = new List<Component>();
			GameObject copy = go.Copy(null, made);
			foreach (Component c in made)
				Host.Call(c, "Awake");
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>().Concat(new[] { g as T }))
				.Where(o => o != null).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		private readonly bool _template;
		private bool _active = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }

		/// <summary>A template (a loaded prefab) lives outside the scene until it is instantiated.</summary>
		internal GameObject(string name, bool template)
		{
			this.name = name;
			_template = template;
			transform = AddComponent<Transform>();
			if (!template)
				Host.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes in this stub: OnEnable and OnDisable are not called, as Unity
		/// would call them.
		/// </summary>
		public void SetActive(bool value) { _active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds a component and, as the engine does, calls its Awake at once.</summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!_template)
				Host.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		private void Collect<T>(List<T> found) where T : Component
		{
			if (!activeInHierarchy)
				return;
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>Calls the named method on every script of this object; a method without a
		/// parameter is called without the argument.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no component answers passes silently here, where Unity's default of
			// requiring a receiver logs an error.
			foreach (Component c in components.ToArray())
				Host.Call(c, methodName, value);
		}

		internal void DestroyTree()
		{
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children)
				child.gameObject.DestroyTree();
			Host.objects.Remove(this);
		}

		internal GameObject Copy(Transform parent, List<Component> made)
		{
			GameObject copy = new GameObject(name);
			copy._active = _active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				// MemberwiseClone is shallow, so list and array fields still point to the
				// original's. Unity copies serialized collections and remaps references into the
				// copied hierarchy, which this stub does not.
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				made.Add(clone);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform, made);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		[Obsolete("active is gameObject.activeSelf")]
		public bool active { get { return gameObject.activeSelf; } set { gameObject.SetActive(value); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: changing it calls neither OnEnable nor OnDisable, as Unity
		/// would.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield now; the host resumes it every frame, and a
		/// yielded WWW holds it until the download is done.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			KeyValuePair<MonoBehaviour, IEnumerator> running = new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine);
			Host.coroutines.Add(running);
			if (!routine.MoveNext())
				Host.coroutines.Remove(running);
		}

		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform _parent;
		private float _angle;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position and turn.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				float turn = worldAngle;
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (value != null)
					value.children.Add(this);
				position = world;
				_angle = turn - (value == null ? 0 : value.worldAngle);
			}
		}

		private float worldAngle { get { return _angle + (_parent == null ? 0 : _parent.worldAngle); } }

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Quaternion localRotation
		{
			get { return new Quaternion { angle = _angle }; }
			set { _angle = value.angle; }
		}

		public Quaternion rotation
		{
			get { return new Quaternion { angle = worldAngle }; }
			set { _angle = value.angle - (_parent == null ? 0 : _parent.worldAngle); }
		}

		public Vector3 eulerAngles
		{
			get { return new Vector3(0, 0, ((worldAngle % 360) + 360) % 360); }
			// Only z is used, and the getter always gives 0 for x and y, unlike Unity's full
			// three-axis rotation.
			set { rotation = new Quaternion { angle = value.z }; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public int GetChildCount() { return children.Count; }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Turn(new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z), _angle) + localPosition;
			return _parent == null ? local : _parent.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = Quaternion.Turn((_parent == null ? p : _parent.InverseTransformPoint(p)) - localPosition, -_angle);
			return new Vector3(Unscale(q.x, localScale.x), Unscale(q.y, localScale.y), Unscale(q.z, localScale.z));
		}

		private static float Unscale(float v, float scale) { return scale == 0 ? 0 : v / scale; }
	}
}

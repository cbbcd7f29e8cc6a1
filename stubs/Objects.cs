// Stand-in for the Unity engine's objects and components (UnityEngine): only the members these
// scripts and the host example use. Left out: physics simulation (a body keeps the velocity it is
// given, and contacts come from the host), rendering (GUI elements draw nothing) and sound output.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Only a GameObject is destroyed, and at once; any other object is ignored, whereas Unity
		/// also destroys components and defers destruction until the end of the frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject go) go.Kill();
		}

		/// <summary>
		/// The original is cast to GameObject, so passing a component throws here, whereas Unity
		/// clones that component's object and returns the matching component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in GameObject.all)
				if (go.active) found.AddRange(go.components.FindAll(type.IsInstanceOfType));
			Object[] result = (Object[])System.Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static void DontDestroyOnLoad(Object o)
		{
			(o as GameObject ?? ((Component)o).gameObject).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();

		internal List<Component> components = new List<Component>();

		internal bool kept;

		public bool active = true;

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		private Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			Collect(type, includeInactive, found);
			return found.ToArray();
		}

		private void Collect(Type type, bool includeInactive, List<Component> found)
		{
			if (!active && !includeInactive) return;
			found.AddRange(components.FindAll(type.IsInstanceOfType));
			foreach (Transform child in transform) child.gameObject.Collect(type, includeInactive, found);
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray()) PlayerLoop.Call(c, methodName, value);
		}

		internal GameObject Copy()
		{
			GameObject go = new GameObject(name);
			go.active = active;
			go.transform.position = transform.position;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components)
				if (!(c is Transform)) go.Add(c.Clone());
			foreach (Transform child in transform) child.gameObject.Copy().transform.parent = go.transform;
			return go;
		}

		internal void Kill()
		{
			transform.parent = null;
			foreach (Transform child in transform) child.gameObject.Kill();
			destroyed = true;
			all.Remove(this);
			foreach (Component c in components) c.destroyed = true;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public AudioSource audio => GetComponent<AudioSource>();

		public GUITexture guiTexture => GetComponent<GUITexture>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Component[] GetComponentsInChildren(Type type, bool includeInactive) => gameObject.GetComponentsInChildren(type, includeInactive);

		internal Component Clone()
		{
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	public sealed class Transform : Component, IEnumerable
	{
		private readonly List<Transform> _children = new List<Transform>();

		private Transform _parent;

		private Vector3 _position;

		/// <summary>
		/// Setting rotation turns nothing else: children keep their rotation and position, whereas
		/// in Unity they turn with their parent.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Moving a transform moves its children with it.</summary>
		public Vector3 position
		{
			get => _position;
			set
			{
				Vector3 shift = value - _position;
				_position = value;
				foreach (Transform child in _children) child.position += shift;
			}
		}

		public Transform parent
		{
			get => _parent;
			set
			{
				if (_parent != null) _parent._children.Remove(this);
				_parent = value;
				if (value != null) value._children.Add(this);
			}
		}

		public IEnumerator GetEnumerator() => _children.ToArray().GetEnumerator();
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message) => System.Console.WriteLine(message);

		/// <summary>Runs the coroutine through at once: its waits take no time.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext()) { }
		}
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;

		public bool isKinematic, useGravity = true;

		public float mass = 1;

		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

		public Vector3 GetPointVelocity(Vector3 point)
		{
			Vector3 r = point - transform.position, w = angularVelocity;
			return velocity + new Vector3(w.y * r.z - w.z * r.y, w.z * r.x - w.x * r.z, w.x * r.y - w.y * r.x);
		}

		/// <summary>
		/// The force changes velocity at once, by force times deltaTime over mass, whereas Unity
		/// applies it in the next physics step.
		/// </summary>
		public void AddForce(Vector3 force) => velocity += force * (Time.deltaTime / mass);

		public void WakeUp() { }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public Collider collider;

		public Rigidbody rigidbody;

		public GameObject gameObject;

		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;

		public Collider thisCollider, otherCollider;
	}

	public enum ConfigurableJointMotion { Locked, Limited, Free }

	public sealed class ConfigurableJoint : Component
	{
		public ConfigurableJointMotion xMotion, yMotion;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Component
	{
		public float volume = 1;

		public AudioClip clip;

		public bool loop, isPlaying;

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;

		public void Pause() => isPlaying = false;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public sealed class Material : Object
	{
		public Color color;

		/// <summary>
		/// The property name is ignored and any name sets the one color, whereas Unity sets the
		/// named shader property.
		/// </summary>
		public void SetColor(string propertyName, Color value) => color = value;
	}

	public sealed class Font : Object
	{
		public Material material = new Material();
	}

	public class GUIElement : Component
	{
		public virtual Rect GetScreenRect() => new Rect();

		public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
	}

	public sealed class GUITexture : GUIElement
	{
		public Texture texture;

		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public Rect pixelInset;

		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	/// <summary>Its screen rect is centred on its position, 10 pixels a character wide and 20 high.</summary>
	public sealed class GUIText : GUIElement
	{
		public string text = "";

		public Font font;

		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width - 5 * text.Length, p.y * Screen.height - 10, 10 * text.Length, 20);
		}
	}
}

// Stand-in for the Unity engine's services and player loop (UnityEngine): time, screen, input fed
// by the host, scene loading through the host, PlayerPrefs in memory, and an immediate-mode GUI
// that draws nothing. Left out: rendering, sound output, physics simulation and the editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>The frame's step times timeScale: a paused game's time stands still.</summary>
		public static float deltaTime { get; internal set; }

		public static float realtimeSinceStartup { get; internal set; }

		public static float fixedTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
	}

	public enum KeyCode { Alpha1 = '1', Alpha2, Alpha3 }

	/// <summary>The host feeds mousePosition, mouseDown and key before a frame; they last that frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;

		public static bool mouseDown;

		/// <summary>The key pressed this frame, by its name: "escape", "return", "left", "1" and so on.</summary>
		public static string key;

		private static bool _mouseUp;

		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

		/// <summary>The button comes up the frame after it went down.</summary>
		public static bool GetMouseButtonUp(int button) => button == 0 && _mouseUp;

		public static bool GetKeyDown(string name) => key == name;

		public static bool GetKey(KeyCode code) => key == ((char)code).ToString();

		internal static void EndFrame()
		{
			_mouseUp = mouseDown;
			mouseDown = false;
			key = null;
		}
	}

	public static class Application
	{
		internal static string levelToLoad;

		public static string loadedLevelName { get; internal set; }

		public static bool isEditor => false;

		/// <summary>Carried out at the end of the frame.</summary>
		public static void LoadLevel(string name) => levelToLoad = name;

		public static void OpenURL(string url) => System.Console.WriteLine("OpenURL: " + url);

		public static void Quit() => System.Console.WriteLine("Quit");
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		private static T Get<T>(string key, T defaultValue) => _values.TryGetValue(key, out object v) ? (T)v : defaultValue;

		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);

		public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);

		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);

		public static void SetInt(string key, int value) => _values[key] = value;

		public static void SetFloat(string key, float value) => _values[key] = value;

		public static void SetString(string key, string value) => _values[key] = value;
	}

	public static class GUI
	{
		public static Color contentColor;

		public static Matrix4x4 matrix;

		public static int depth;

		/// <summary>Flips on a click in its rect (GUI rects count y from the top).</summary>
		public static bool Toggle(Rect position, bool value, string text)
		{
			Vector3 mouse = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0);
			return Input.GetMouseButtonDown(0) && position.Contains(mouse) ? !value : value;
		}

		public static void Label(Rect position, string text) { }

		public static void DrawTexture(Rect position, Texture image) { }

		public static float VerticalScrollbar(Rect position, float value, float size, float topValue, float bottomValue) => value;
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public sealed class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	public sealed class HideInInspector : Attribute { }

	public sealed class ExecuteInEditMode : Attribute { }

	/// <summary>
	/// The stand-in's own entry: Frame runs one frame as the engine does. Touch and Untouch declare
	/// the contacts that a physics engine would find; buildScene is the host's, called to build
	/// the scene that a LoadLevel named.
	/// </summary>
	public static class PlayerLoop
	{
		private class Contact
		{
			public Collider a, b;
			public Vector3 normal;
			public bool begun, ending;
		}

		private static readonly List<Contact> _contacts = new List<Contact>();

		public static Action<string> buildScene;

		/// <summary>A contact of a with b begins; normal is the one a is given, b gets it reversed.</summary>
		public static void Touch(Collider a, Collider b, Vector3 normal) => _contacts.Add(new Contact { a = a, b = b, normal = normal });

		public static void Untouch(Collider a, Collider b) => _contacts.FindAll(c => c.a == a && c.b == b || c.a == b && c.b == a).ForEach(c => c.ending = true);

		/// <summary>Runs one frame of the given length; true when it ended by loading a scene.</summary>
		public static bool Frame(float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Begin();
			Each(c => c.started, "FixedUpdate");
			foreach (Rigidbody r in Object.FindObjectsOfType(typeof(Rigidbody)))
				if (!r.isKinematic) r.transform.position += r.velocity * Time.deltaTime;
			if (Time.deltaTime > 0) SendContacts();
			Each(c => c.started, "Update");
			Begin();
			Each(c => c.started, "LateUpdate");
			Each(c => c.started, "OnGUI");
			Time.realtimeSinceStartup += step;
			Time.fixedTime += Time.deltaTime;
			Input.EndFrame();
			string level = Application.levelToLoad;
			Application.levelToLoad = null;
			if (level == null) return false;
			foreach (GameObject go in GameObject.all.ToArray())
				if (go && !go.kept && go.transform.parent == null) Object.Destroy(go);
			_contacts.Clear();
			Application.loadedLevelName = level;
			buildScene(level);
			return true;
		}

		/// <summary>
		/// Awake and Start for what is active and has not had them; what is shown during Update
		/// has them before LateUpdate, and its first Update comes the next frame.
		/// </summary>
		private static void Begin()
		{
			Each(c => !c.awoken && (c.awoken = true), "Awake");
			Each(c => !c.started && (c.started = true), "Start");
		}

		private static void Each(Func<Component, bool> pick, string method)
		{
			foreach (GameObject go in GameObject.all.ToArray())
				foreach (Component c in go.components.ToArray())
					if (go.active && !c.destroyed && pick(c)) Call(c, method, null);
		}

		/// <summary>As in the engine, an error in one script is reported and the frame goes on.</summary>
		internal static void Call(Component c, string method, object arg)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
				null, arg == null ? Type.EmptyTypes : new[] { arg.GetType() }, null);
			try
			{
				if (m != null && m.Invoke(c, arg == null ? null : new[] { arg }) is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				System.Console.Error.WriteLine(e.InnerException);
			}
		}

		private static void SendContacts()
		{
			foreach (Contact c in _contacts.ToArray())
			{
				string phase = c.ending ? "Exit" : c.begun ? "Stay" : "Enter";
				if (c.ending || !c.a || !c.b) _contacts.Remove(c);
				// A hidden object takes part in no contact.
				if (!c.a || !c.b || !c.a.gameObject.active || !c.b.gameObject.active) continue;
				c.begun = true;
				bool trigger = c.a.isTrigger || c.b.isTrigger;
				Send(c.a, c.b, c.normal, trigger, phase);
				Send(c.b, c.a, -c.normal, trigger, phase);
			}
		}

		/// <summary>The message goes to the collider's object and to that of the body it belongs to.</summary>
		private static void Send(Collider self, Collider other, Vector3 normal, bool trigger, string phase)
		{
			Rigidbody body = Body(other), own = Body(self);
			object arg = trigger ? (object)other : new Collision
			{
				collider = other,
				rigidbody = body,
				gameObject = body ? body.gameObject : other.gameObject,
				contacts = new[] { new ContactPoint { point = (self.transform.position + other.transform.position) * 0.5f, normal = normal, thisCollider = self, otherCollider = other } }
			};
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
			self.gameObject.SendMessage(message, arg);
			if (own && own.gameObject != self.gameObject) own.gameObject.SendMessage(message, arg);
		}

		private static Rigidbody Body(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.rigidbody) return t.rigidbody;
			return null;
		}
	}
}

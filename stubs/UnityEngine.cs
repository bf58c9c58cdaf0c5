// Plain stand-in for the Unity engine, which hosts these scripts and is not rebuilt here: only the
// members that the scripts call, plus the scene registry and frame loop (Engine) that the example
// host drives in the engine's place. No rendering, physics, assets or editor.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.UI { }

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>A copy of the object with its components, in the current scene.</summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			copy.SetActive (original.activeSelf);
			foreach (var c in original.GetComponents<Component> ().Where (c => !(c is Transform)))
				copy.Attach (c.Copy ());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Removes the object from its scene after t seconds of game time.</summary>
		public static void Destroy (GameObject obj, float t)
		{
			Engine.doomed.Add ((obj, Time.time + t));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		internal Component Copy ()
		{
			var copy = (Component)MemberwiseClone ();
			if (copy is MonoBehaviour b) b.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component> ();

		public bool activeSelf { get; private set; } = true;

		/// <summary>A new object in the current scene.</summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = Attach (new Transform ());
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public T AddComponent<T> () where T : Component, new () { return Attach (new T ()); }

		internal T Attach<T> (T component) where T : Component
		{
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }

		/// <summary>Active objects only, as in Unity.</summary>
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.Where (o => o.activeSelf && o.tag == tag).ToArray ();
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Translate (float x, float y, float z, Space relativeTo = Space.Self)
		{
			var v = new Vector3 (x, y, z);
			position += relativeTo == Space.Self ? rotation * v : v;
		}

		public void Rotate (float x, float y, float z, Space relativeTo = Space.Self)
		{
			var q = Quaternion.Euler (x, y, z);
			rotation = relativeTo == Space.Self ? rotation * q : q * rotation;
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / m);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		/// <summary>A zero axis turns nothing.</summary>
		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			float m = axis.magnitude;
			if (m == 0) return identity;
			double half = angle * Math.PI / 360;
			float s = (float)Math.Sin (half) / m;
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (half));
		}

		/// <summary>Unity's order: z, then x, then y.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, new Vector3 (0, 1, 0)) * AngleAxis (x, new Vector3 (1, 0, 0)) * AngleAxis (z, new Vector3 (0, 0, 1));
		}

		/// <summary>Degrees about world up that the rotation turns the forward axis.</summary>
		public float yaw
		{
			get
			{
				var f = this * new Vector3 (0, 0, 1);
				return (float)((Math.Round (Math.Atan2 (f.x, f.z) * 180 / Math.PI, 2) + 360) % 360);
			}
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public static bool operator == (Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }

		public static bool operator != (Rect a, Rect b) { return !(a == b); }

		public override bool Equals (object o) { return o is Rect r && r == this; }

		public override int GetHashCode () { return (x, y, width, height).GetHashCode (); }

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", x, y, width, height);
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	/// <summary>
	/// Orthographic, about its own position and unrotated: a pixel is 2 * orthographicSize /
	/// Screen.height world units, and the screen's centre is the camera's position.
	/// </summary>
	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				var o = GameObject.FindGameObjectWithTag ("MainCamera");
				return o == null ? null : o.GetComponent<Camera> ();
			}
		}

		float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			return transform.position + new Vector3 ((p.x - Screen.width / 2f) * unitsPerPixel, (p.y - Screen.height / 2f) * unitsPerPixel, p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			var d = p - transform.position;
			return new Vector3 (d.x / unitsPerPixel + Screen.width / 2f, d.y / unitsPerPixel + Screen.height / 2f, d.z);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime, unscaledDeltaTime, time;
	}

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		/// <summary>Set by the host: the fingers on the screen.</summary>
		public static readonly List<Touch> touches = new List<Touch> ();
		/// <summary>Set by the host: keys that go down on the next frame.</summary>
		public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch (int index) { return touches[index]; }

		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
	}

	/// <summary>Plays no frames: a clip counts as playing for one second of game time.</summary>
	public class Animation : Behaviour
	{
		/// <summary>The name of the clip last played.</summary>
		public string clip;
		float playedAt;

		public bool isPlaying { get { return clip != null && Time.time - playedAt < 1f; } }

		public void Play (string animation)
		{
			clip = animation;
			playedAt = Time.time;
		}
	}

	/// <summary>Plays no sound: playing from Play until Stop.</summary>
	public class AudioSource : Behaviour
	{
		public float pitch = 1f;

		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }

		public void Stop () { isPlaying = false; }
	}

	/// <summary>In memory, for the life of the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) { return ints.TryGetValue (key, out int v) ? v : 0; }

		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	/// <summary>Plain stand-in for the phone's vibration: prints it.</summary>
	public static class Handheld
	{
		public static void Vibrate () { Console.WriteLine ("vibrate"); }
	}

	public class Collision { }

	public static class Application
	{
		public static int loadedLevel { get { return Engine.level; } }

		public static string loadedLevelName { get { return Engine.levelName; } }

		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel (int index) { Engine.pending = index; }

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	/// <summary>
	/// The host's side of the stand-in, the part Unity plays: scenes by build index and the frame
	/// loop that calls the scripts' Start, FixedUpdate, Update and LateUpdate by name.
	/// </summary>
	public static class Engine
	{
		public const float fixedDeltaTime = 0.02f;

		/// <summary>The current scene's objects.</summary>
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static readonly List<(GameObject obj, float at)> doomed = new List<(GameObject, float)> ();
		internal static int level;
		internal static string levelName;
		internal static int? pending;
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)> ();
		static float fixedTime;

		public static void Register (int index, string name, Action build) { scenes[index] = (name, build); }

		/// <summary>Drops the current scene's objects and builds scene index; statics stay.</summary>
		public static void Load (int index)
		{
			objects.Clear ();
			doomed.Clear ();
			pending = null;
			level = index;
			levelName = scenes[index].name;
			scenes[index].build ();
		}

		/// <summary>Plays one frame of the given length.</summary>
		public static void Frame (float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.down.UnionWith (Input.pressed);
			Input.pressed.Clear ();

			StartAll ();
			float frameDeltaTime = Time.deltaTime;
			Time.deltaTime = fixedDeltaTime;
			for (fixedTime += frameDeltaTime; fixedTime >= fixedDeltaTime - 1e-5f; fixedTime -= fixedDeltaTime)
				Call ("FixedUpdate");
			Time.deltaTime = frameDeltaTime;
			Call ("Update");
			Call ("LateUpdate");

			objects.RemoveAll (o => doomed.Any (d => d.obj == o && d.at <= Time.time));
			doomed.RemoveAll (d => d.at <= Time.time);
			Input.down.Clear ();
			EndFrame ();
		}

		/// <summary>Calls Start on the scripts not yet started, as Unity does before input reaches them.</summary>
		public static void StartAll ()
		{
			Call ("Start");
		}

		/// <summary>Carries out a scene load asked for since the last frame ended.</summary>
		public static void EndFrame ()
		{
			if (pending != null) Load (pending.Value);
		}

		/// <summary>Calls a method of the component by name, public or not, where it has one.</summary>
		public static void Invoke (Component component, string method, params object[] args)
		{
			var m = component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke (component, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw (); }
		}

		/// <summary>Each enabled script on an active object: Start once, the others only once started.</summary>
		static void Call (string method)
		{
			foreach (var b in objects.ToArray ().SelectMany (o => o.GetComponents<MonoBehaviour> ()))
			{
				if (!b.enabled || !b.gameObject.activeSelf || b.started != (method != "Start")) continue;
				b.started = true;
				Invoke (b, method);
			}
		}
	}
}

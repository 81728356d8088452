// Stand-in for the Unity engine (namespace UnityEngine): only the members that the scripts in src/
// call. Host.cs beside it runs them as the engine would; what a player would see or hear is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		internal Object Clone() { return (Object)MemberwiseClone(); }

		/// <summary>Removes the object, its children too, at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			// Only a GameObject is queued here, so a component passed to Destroy stays in place,
			// whereas Unity removes that single component.
			GameObject go = obj as GameObject;
			if (go != null) Host.destroyQueue.Add(go);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// This stub can only copy a GameObject, and any other original fails the cast, while
			// Unity clones any Object.
			return Host.Copy((GameObject)original, position, rotation);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null) AddComponent(required.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Host.Message(this, methodName, null, false, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Host.Message(this, methodName, value, true, options);
		}

		public void SetActiveRecursively(bool state) { Host.SetActive(this, state); }

		/// <summary>An active object by name, or by a path of names such as "a/b" from a root.</summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			GameObject found = Host.objects.Find(g => g.activeInHierarchy && g.name == path[0] && (path.Length == 1 || g.transform.parent == null));
			for (int i = 1; found != null && i < path.Length; i++)
			{
				Transform child = found.transform.children.Find(t => t.gameObject.activeSelf && t.name == path[i]);
				found = child == null ? null : child.gameObject;
			}
			return found;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>Turning a woken script on or off on an active object calls its OnEnable or OnDisable.</summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				MonoBehaviour script = this as MonoBehaviour;
				if (script != null && script.awoken && gameObject.activeInHierarchy)
					Host.Call(script, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Host.StartRoutine(this, routine); }

		public void StartCoroutine_Auto(IEnumerator routine) { Host.StartRoutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>World position is the parent's position plus the local offset; no rotation or scale in the hierarchy.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		Vector3 euler;
		internal Vector3 localPosition;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Each angle kept in [0, 360).</summary>
		public Vector3 eulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Angle(value.x), Angle(value.y), Angle(value.z)); }
		}

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = euler }; }
			set { eulerAngles = value.eulerAngles; }
		}

		/// <summary>Keeps the world position, as the engine does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public void Rotate(float x, float y, float z) { eulerAngles = euler + new Vector3(x, y, z); }

		static float Angle(float angle)
		{
			angle %= 360;
			if (angle < 0) angle += 360;
			return angle >= 360 ? 0 : angle;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>The ground is at y 0: Move stops there, and the controller is grounded while on it.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		public void Move(Vector3 motion)
		{
			Vector3 from = transform.position, to = from + motion;
			isGrounded = to.y <= 0;
			if (isGrounded) to.y = 0;
			velocity = Time.deltaTime > 0 ? (to - from) * (1 / Time.deltaTime) : Vector3.zero;
			transform.position = to;
		}
	}

	public class Renderer : Component
	{
		bool visible = true;

		public bool enabled
		{
			get { return visible; }
			set { if (visible != value) Host.Log(name + (value ? " shown" : " hidden")); visible = value; }
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		internal AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	/// <summary>A clip plays for its length (a looping one repeats); Pause keeps the place, and Play goes on from it.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float time;
		bool playing, paused;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			if (!paused) time = 0;
			Host.Log("sound " + clip.name + (paused ? " resumes at " + time.ToString("0.00", CultureInfo.InvariantCulture) + " s" : " plays"));
			playing = true;
			paused = false;
		}

		public void Stop()
		{
			if (playing || paused) Host.Log("sound " + clip.name + " stops");
			playing = paused = false;
			time = 0;
		}

		public void Pause()
		{
			if (playing) Host.Log("sound " + clip.name + " pauses");
			paused = paused || playing;
			playing = false;
		}

		public void PlayOneShot(AudioClip oneShot) { Host.Log("sound " + oneShot.name + " plays once"); }

		internal void Advance(float seconds)
		{
			if (!playing) return;
			time += seconds;
			if (time < clip.length) return;
			if (loop) time -= clip.length;
			else { playing = false; time = 0; }
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		internal readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { AnimationState state; states.TryGetValue(name, out state); return state; } }

		/// <summary>
		/// Play here only logs; unlike Unity it starts no clip and leaves every state and speed
		/// unchanged.
		/// </summary>
		public void Play() { Host.Log("animation plays on " + name); }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bool old;
			if (bools.TryGetValue(name, out old) && old == value) return;
			bools[name] = value;
			Host.Log("animator " + this.name + " " + name + " " + value.ToString().ToLower());
		}
	}

	/// <summary>Orthographic, size 5, on a 640 x 960 screen.</summary>
	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			Vector3 at = transform.position;
			float halfHeight = 5, halfWidth = halfHeight * Screen.width / Screen.height;
			return new Vector3(at.x + (point.x / Screen.width * 2 - 1) * halfWidth, at.y + (point.y / Screen.height * 2 - 1) * halfHeight, at.z + point.z);
		}
	}

	public class Mesh : Object { }

	public class Texture : Object { }

	public class MeshFilter : Component
	{
		Mesh shown;

		public Mesh mesh { get { return shown; } set { shown = value; Host.Log("mesh " + name + ": " + value.name); } }
	}

	public class Material : Object
	{
		Texture texture;

		public Texture mainTexture { get { return texture; } set { texture = value; Host.Log("texture " + name + ": " + value.name); } }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public Vector3 normalized { get { return Normalize(this); } }

		public static Vector3 Normalize(Vector3 v)
		{
			float length = Distance(v, zero);
			return length > 1E-05f ? new Vector3(v.x / length, v.y / length, v.z / length) : zero;
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
	}

	/// <summary>Holds the Euler angles only: nothing here turns a vector.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Touch
	{
		public Vector2 position, deltaPosition;
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>(); // the host's part: its touches this frame

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		static int seedValue;

		public static int seed
		{
			get { return seedValue; }
			set { seedValue = value; generator = new System.Random(value); }
		}

		/// <summary>max excluded.</summary>
		public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
	}

	/// <summary>Kept in memory; a missing key reads 0 or "".</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// OpenURL only logs the address, where Unity would open it.
		/// </summary>
		public static void OpenURL(string url) { Host.Log("open URL " + url); }

		/// <summary>Hands the level's name to the host, which loads it at the start of the next frame.</summary>
		public static void LoadLevel(string name)
		{
			Host.Log("load level " + name);
			Host.pendingLevel = name;
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	public static class GUI
	{
		/// <summary>True in the frame the host presses the button with this label.</summary>
		public static bool Button(Rect position, string text) { return text == Host.pressedButton; }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 640 x 960 here, whereas Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log("log " + message); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type) { this.type = type; }
	}
}

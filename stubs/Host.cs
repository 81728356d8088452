// The host's part of the engine stand-in: what Unity itself does around the scripts, called by the
// runner (the console host) and by the engine classes beside it. It wakes a scene, runs 0.02 s
// frames (Start, Update, coroutines, OnGUI, then the objects destroyed), delivers messages,
// triggers, collisions and app pauses, and prints, with the time, each thing a player would see
// or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Host
	{
		internal const float Step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		internal static string pendingLevel, pressedButton;
		internal static Action<string> levelLoader;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static TextWriter output = Console.Out;
		static double clock, gameTime;
		static int frameCount;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wake;
			public int frame;
		}

		/// <summary>A fresh engine: no objects, prefs or time, printing to this writer.</summary>
		internal static void Reset(TextWriter writer)
		{
			Unload();
			PlayerPrefs.prefs.Clear();
			Time.timeScale = 1;
			clock = gameTime = frameCount = 0;
			pendingLevel = pressedButton = null;
			output = writer;
		}

		internal static void Log(string text)
		{
			output.WriteLine(clock.ToString("0.00", CultureInfo.InvariantCulture) + " " + text);
		}

		/// <summary>Destroys every object, as a new scene does.</summary>
		internal static void Unload()
		{
			foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) Remove(go);
			destroyQueue.Clear();
		}

		/// <summary>Wakes the scene just built: Main and OnEnable, in creation order, before any Start.</summary>
		internal static void Wake()
		{
			foreach (GameObject go in objects.ToList())
				if (go.activeInHierarchy) Activate(go);
		}

		internal static void Frame()
		{
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				levelLoader(level);
			}
			frameCount++;
			clock += Step;
			Time.deltaTime = Step * Time.timeScale;
			gameTime += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts())
				if (!script.started && Running(script))
				{
					script.started = true;
					Call(script, "Start");
				}
			foreach (MonoBehaviour script in Scripts())
				if (script.started && Running(script)) Call(script, "Update");
			foreach (Routine routine in routines.ToList())
				if (routine.frame < frameCount && routine.wake <= gameTime && routines.Contains(routine)) Resume(routine);
			foreach (MonoBehaviour script in Scripts())
				if (script.started && Running(script)) Call(script, "OnGUI");
			pressedButton = null;
			foreach (AudioSource source in objects.SelectMany(g => g.components).OfType<AudioSource>()) source.Advance(Step);
			foreach (GameObject go in destroyQueue.ToList()) Remove(go);
			destroyQueue.Clear();
		}

		static List<MonoBehaviour> Scripts() { return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList(); }

		static bool Running(MonoBehaviour script) { return script.enabled && !script.destroyed && script.gameObject.activeInHierarchy; }

		static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> all = new List<GameObject> { go };
			foreach (Transform child in go.transform.children.ToList()) all.AddRange(Subtree(child.gameObject));
			return all;
		}

		/// <summary>An object that has become active: each script gets Main the first time, then OnEnable if enabled.</summary>
		static void Activate(GameObject go)
		{
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (!script.awoken)
				{
					script.awoken = true;
					Call(script, "Main");
				}
				if (script.enabled) Call(script, "OnEnable");
			}
		}

		/// <summary>An object that has become inactive: OnDisable, and its coroutines stop.</summary>
		static void Deactivate(GameObject go)
		{
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
				if (script.enabled && script.awoken) Call(script, "OnDisable");
			routines.RemoveAll(r => r.owner.gameObject == go);
		}

		internal static void SetActive(GameObject go, bool state)
		{
			List<GameObject> all = Subtree(go);
			List<bool> was = all.ConvertAll(g => g.activeInHierarchy);
			foreach (GameObject g in all) g.activeSelf = state;
			for (int i = 0; i < all.Count; i++)
				if (was[i] != all[i].activeInHierarchy)
				{
					if (state) Activate(all[i]);
					else Deactivate(all[i]);
				}
		}

		static void Remove(GameObject go)
		{
			if (go.destroyed) return;
			List<GameObject> all = Subtree(go);
			foreach (GameObject g in all.Where(g => g.activeInHierarchy).ToList()) Deactivate(g);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (GameObject g in all)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				objects.Remove(g);
			}
		}

		/// <summary>Instantiate: copies the object, its children and its components' fields (references inside the copy point into it).</summary>
		internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Clone(original, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in map.Values.OfType<Component>())
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = field.GetValue(component) as Object, inCopy;
						if (value != null && map.TryGetValue(value, out inCopy)) field.SetValue(component, inCopy);
					}
			Log("spawn " + copy.name + " at " + position);
			foreach (GameObject go in Subtree(copy))
				if (go.activeInHierarchy) Activate(go);
			return copy;
		}

		static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)component.Clone();
				clone.gameObject = copy;
				MonoBehaviour script = clone as MonoBehaviour;
				if (script != null) script.awoken = script.started = false;
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in original.transform.children)
			{
				Transform childCopy = Clone(child.gameObject, map).transform;
				childCopy.parent = copy.transform;
				childCopy.localPosition = child.localPosition;
			}
			return copy;
		}

		/// <summary>SendMessage: every script of an active object with a method of that name that the value fits.</summary>
		internal static void Message(GameObject go, string method, object value, bool hasValue, SendMessageOptions options)
		{
			bool taken = false;
			if (!go.destroyed && go.activeInHierarchy)
				foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
					taken |= Send(script, method, value, hasValue);
			if (!taken && options == SendMessageOptions.RequireReceiver) Log("error SendMessage " + method + " has no receiver!");
		}

		internal static void Call(MonoBehaviour script, string method) { Send(script, method, null, false); }

		/// <summary>Calls the script's method of that name, public or private, inherited too; one that returns IEnumerator runs as a coroutine. False when it has none.</summary>
		static bool Send(MonoBehaviour script, string method, object value, bool hasValue)
		{
			MethodInfo found = Find(script.GetType(), method);
			if (found == null) return false;
			ParameterInfo[] parameters = found.GetParameters();
			object[] args = null;
			if (parameters.Length == 1)
			{
				Type wanted = parameters[0].ParameterType;
				string fault = !hasValue ? "with no parameters but the function requires 1"
					: (value == null ? wanted.IsValueType : !wanted.IsInstanceOfType(value)) ? "with a " + (value == null ? "null" : value.GetType().Name) + " but the function requires a " + wanted.Name : null;
				if (fault != null)
				{
					Log("error Failed to call function " + method + " of class " + script.GetType().Name + ": calling function " + method + " " + fault + ".");
					return true;
				}
				args = new[] { value };
			}
			try
			{
				IEnumerator routine = found.Invoke(script, args) as IEnumerator;
				if (routine != null) StartRoutine(script, routine);
			}
			catch (TargetInvocationException e)
			{
				Fault(e.InnerException);
			}
			return true;
		}

		static MethodInfo Find(Type type, string method)
		{
			string key = type.FullName + "." + method;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
			return methods[key] = found;
		}

		static void Fault(Exception e) { Log("error " + e.GetType().Name + ": " + e.Message); }

		/// <summary>Runs to the first yield at once; WaitForSeconds counts scaled time, anything else waits a frame.</summary>
		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Resume(routine);
		}

		static void Resume(Routine routine)
		{
			bool more;
			try { more = routine.body.MoveNext(); }
			catch (Exception e) { Fault(e); more = false; }
			if (!more)
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.wake = gameTime + (wait == null ? 0 : wait.seconds) - 1E-4;
			routine.frame = frameCount;
		}

		/// <summary>Trigger enter or exit between two objects: both get it with the other's collider, unless either is inactive or its collider off.</summary>
		internal static void Contact(GameObject a, GameObject b, string method, bool collision)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (!a.activeInHierarchy || !b.activeInHierarchy || ca == null || cb == null || !ca.enabled || !cb.enabled) return;
			Message(a, method, collision ? (object)new Collision { gameObject = b } : cb, true, SendMessageOptions.DontRequireReceiver);
			Message(b, method, collision ? (object)new Collision { gameObject = a } : ca, true, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>Sends the message to every active object, as the engine does with OnApplicationPause.</summary>
		internal static void Broadcast(string method, object value)
		{
			foreach (GameObject go in objects.ToList()) Message(go, method, value, true, SendMessageOptions.DontRequireReceiver);
		}
	}
}

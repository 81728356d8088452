// The host: loads a scene (Scenes.cs builds it in code, as the engine would load it), runs 0.02 s
// frames and reads typed commands, one a line (README). All game behaviour is in src/ and all engine
// behaviour in stubs/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// With no arguments the janken scene runs in English, reading commands from the console
		// until its input ends.
		Run(args.Length > 0 ? args[0] : "janken", args.Length > 1 ? args[1] : "English", Console.In, Console.Out);
	}

	/// <summary>Runs the scene with these commands and returns what was printed.</summary>
	public static string Run(string scene, string language, params string[] commands)
	{
		// The commands are joined with newlines so that the reader loop below takes each one as
		// its own line, and everything logged lands in this writer.
		StringWriter output = new StringWriter();
		Run(scene, language, new StringReader(string.Join("\n", commands)), output);
		return output.ToString();
	}

	static void Run(string scene, string language, TextReader input, TextWriter output)
	{
		// Invariant culture keeps every float.Parse and number format on a dot decimal, so "wait
		// 0.5" or a position prints the same on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.Reset(output);
		SystemLanguage systemLanguage;
		if (!Enum.TryParse(language, out systemLanguage)) Host.Log("unknown language " + language + ", English taken");
		// Enum.TryParse also accepts a number such as "99" that names no language; IsDefined turns
		// that into English.
		Application.systemLanguage = Enum.IsDefined(systemLanguage) ? systemLanguage : SystemLanguage.English;
		// The same Load routine is handed to the host, so a level the game asks for through
		// Application.LoadLevel is built exactly as a typed scene is.
		Host.levelLoader = Load;
		Load(scene);
		for (string line; (line = input.ReadLine()) != null;)
		{
			// Repeated spaces are dropped, so a blank line gives an empty array. Only a number
			// that fails to parse or a missing word is caught and logged; any other exception ends
			// the run.
			try { Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Host.Log("bad command: " + line); }
		}
	}

	static void Load(string scene)
	{
		Action build;
		// An unknown name leaves the current scene in place, because Unload is only reached once
		// the builder exists.
		if (!Scenes.All.TryGetValue(scene, out build))
		{
			Host.Log("no scene " + scene);
			return;
		}
		// The old objects are unloaded before the new ones are built, and the level name is set
		// before Wake, so the woken scripts can read it.
		Host.Unload();
		build();
		Application.loadedLevelName = scene;
		Host.Log("scene " + scene + " loaded");
		Host.Wake();
	}

	static void Command(string[] w)
	{
		if (w.Length == 0) return;
		string rest = string.Join(" ", w.Skip(1));
		GameObject a = null, b = null;
		// These commands need a first object: show takes the whole rest of the line as its name,
		// so names with spaces work, and the others take the second word. When it is not found,
		// Find has already logged it and the command is dropped.
		if ("click send enter exit bump show".Split(' ').Contains(w[0]) && (a = Find(w[0] == "show" ? rest : w[1])) == null) return;
		if ("enter exit bump".Split(' ').Contains(w[0]) && (b = Find(w[2])) == null) return;
		switch (w[0])
		{
			case "wait":
				// Seconds become whole frames: "wait 1" runs 50 frames of 0.02 s, and "wait 0.5"
				// runs 25.
				for (int i = (int)Math.Round(float.Parse(w[1]) / Host.Step); i > 0; i--) Host.Frame();
				break;
			case "click":
				a.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				break;
			case "send":
				// Every word after the message name is joined into one argument, so "send Obj
				// SetText hello there" passes the single string "hello there" through Value.
				if (w.Length > 3) a.SendMessage(w[2], Value(string.Join(" ", w.Skip(3))), SendMessageOptions.RequireReceiver);
				else a.SendMessage(w[2], SendMessageOptions.RequireReceiver);
				break;
			case "enter":
			case "exit":
				// Only bump passes true, marking a collision rather than a trigger.
				Host.Contact(a, b, w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", false);
				break;
			case "bump":
				Host.Contact(a, b, "OnCollisionEnter", true);
				break;
			case "touch":
				// The touch is present for exactly one frame and then cleared. Only a horizontal
				// delta can be given.
				Input.touches.Add(new Touch { position = new Vector2(float.Parse(w[1]), float.Parse(w[2])), deltaPosition = new Vector2(float.Parse(w[3]), 0) });
				Host.Frame();
				Input.touches.Clear();
				break;
			case "drag":
				// The drag is handed straight to Gesture.Drag, and no frame is run.
				Gesture.Drag(new DragInfo { pos = new Vector2(float.Parse(w[1]), float.Parse(w[2])), delta = new Vector2(float.Parse(w[3]), float.Parse(w[4])), fingerCount = 1 });
				break;
			case "button":
				// GUI.Button returns true for this label during the frame. The label is not
				// cleared here.
				Host.pressedButton = rest;
				Host.Frame();
				break;
			case "pause":
			case "resume":
				Host.Broadcast("OnApplicationPause", w[0] == "pause");
				break;
			case "pref":
				int number;
				// A whole number is stored as an int, and anything else is stored as the remaining
				// text. "pref k 5" is therefore read back by GetInt, and GetString gives "".
				if (int.TryParse(w[2], out number)) PlayerPrefs.SetInt(w[1], number);
				else PlayerPrefs.SetString(w[1], string.Join(" ", w.Skip(2)));
				break;
			case "seed":
				UnityEngine.Random.seed = int.Parse(w[1]);
				break;
			case "load":
				Application.LoadLevel(w[1]);
				// The pending level set by LoadLevel is cleared and the scene is loaded at once,
				// so it is not loaded a second time on the next frame.
				Host.pendingLevel = null;
				Load(w[1]);
				break;
			case "show":
				Show(a);
				break;
			default:
				Host.Log("unknown command " + w[0]);
				break;
		}
	}

	/// <summary>Any object of the scene by name, active or not.</summary>
	static GameObject Find(string name)
	{
		// Unlike GameObject.Find, this ignores whether the object is active, and with duplicate
		// names it returns the one created first.
		GameObject found = Host.objects.Find(g => g.name == name);
		if (found == null) Host.Log("no object " + name);
		return found;
	}

	/// <summary>An int, a float (with a dot), true/false, another object's name, else a string.</summary>
	static object Value(string text)
	{
		int i;
		float f;
		bool flag;
		// The order decides the type: "3" is always an int, "3.5" is a float, and "1e5" has no
		// dot, so it stays a string unless an object has that name.
		if (int.TryParse(text, out i)) return i;
		if (text.Contains('.') && float.TryParse(text, out f)) return f;
		if (bool.TryParse(text, out flag)) return flag;
		return (object)Host.objects.Find(g => g.name == text) ?? text;
	}

	static void Show(GameObject go)
	{
		Transform t = go.transform;
		List<string> parts = new List<string> { "active " + go.activeInHierarchy.ToString().ToLower(), "position " + t.position, "rotation " + t.eulerAngles, "parent " + (t.parent == null ? "none" : t.parent.name) };
		// One component can add several parts, one for each of these types it is an instance of.
		foreach (Component c in go.components)
		{
			if (c is UILabel) parts.Add("text \"" + ((UILabel)c).text + "\"");
			if (c is UISprite) parts.Add("sprite " + ((UISprite)c).spriteName + ", fill " + ((UISprite)c).fillAmount.ToString("0.00"));
			if (c is UIWidget) parts.Add("alpha " + ((UIWidget)c).color.a.ToString("0.00"));
			if (c is Animation) parts.AddRange(((Animation)c).states.Select(s => s.Key + " speed " + s.Value.speed.ToString("0.00")));
			if (c is Behaviour) parts.Add(c.GetType().Name + (((Behaviour)c).enabled ? " on" : " off"));
			if (c is Collider) parts.Add(c.GetType().Name + (((Collider)c).enabled ? " on" : " off"));
			if (c is Renderer) parts.Add("Renderer " + (((Renderer)c).enabled ? "on" : "off"));
		}
		Host.Log(go.name + ": " + string.Join(", ", parts));
	}
}

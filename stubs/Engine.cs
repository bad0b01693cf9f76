// Stand-in for the game engine's host side: the build list of scenes, the frame loop that calls the
// behaviours, Invoke timers, coroutines, Destroy, the input of one frame and the list of what
// happened (scenes loaded, sounds, addresses, shares, ads, errors) for the example host and the
// tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine {

public static class Engine {
	public const float frameTime = 1f / 60;

	static readonly SortedDictionary<int, KeyValuePair<string, Action>> buildList = new SortedDictionary<int, KeyValuePair<string, Action>>();
	public static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
	static readonly List<Timer> timers = new List<Timer>();
	static readonly List<Coroutine> routines = new List<Coroutine>();
	static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
	internal static object pending;

	// What happened since the host last cleared it, and what the GUI drew in the last frame.
	public static readonly List<string> events = new List<string>();
	public static List<Drawn> screen = new List<Drawn>();
	internal static List<Drawn> drawing = new List<Drawn>();
	public static bool quit;

	// The input of the next frame, cleared after it.
	public static Vector2? click;
	public static readonly List<Touch> touches = new List<Touch>();
	public static readonly List<KeyCode> keys = new List<KeyCode>();
	public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
	public static Vector3 mousePosition;
	public static bool mouseButton;
	public static Vector3 acceleration = new Vector3(0, 0, -1);

	class Timer {
		public MonoBehaviour owner;
		public string method;
		public float due, rate;
		public bool cancelled;
	}

	public static IReadOnlyDictionary<string, object> savedPrefs { get { return prefs; } }

	// The file that keeps the saved values from one run to the next, as the phone does; without one
	// they live in memory only.
	public static string prefsFile;

	// Each value is a line: key, type and value between tabs.
	public static void ReadPrefs () {
		if (prefsFile == null || !File.Exists(prefsFile))
			return;
		foreach (string line in File.ReadAllLines(prefsFile)) {
			string[] p = line.Split('\t', 3);
			if (p.Length == 3)
				prefs[p[0]] = p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture) : p[2];
		}
	}

	internal static void WritePrefs () {
		if (prefsFile == null)
			return;
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, object> p in prefs)
			lines.Add(p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
		File.WriteAllLines(prefsFile, lines);
	}

	public static void AddScene (int index, string name, Action build) {
		buildList[index] = new KeyValuePair<string, Action>(name, build);
	}

	public static string SceneName (int index) { return buildList[index].Key; }

	// A fresh run: no scene, prefs, time or input.
	public static void Reset () {
		Drop();
		prefs.Clear();
		events.Clear();
		screen.Clear();
		quit = false;
		pending = null;
		ClearInput();
		Time.time = 0;
		Time.timeScale = 1;
		Time.frameCount = 0;
		AudioListener.volume = 1;
		GUI.skin = null;
	}

	// Loads a scene now, as the engine does when the program starts.
	public static void Load (object level) {
		pending = level;
		LoadPending();
	}

	public static void Run (float seconds) {
		for (int i = 0; i < MathF.Round(seconds / frameTime) && !quit; i++)
			Frame();
	}

	public static void Frame () {
		Time.deltaTime = frameTime * Time.timeScale;
		foreach (MonoBehaviour b in Live())
			if (!b.started) {
				b.started = true;
				Call(b, "Start");
			}
		foreach (MonoBehaviour b in Live())
			Call(b, "Update");
		foreach (Timer t in timers.ToArray()) {
			if (t.due > Time.time || t.cancelled)
				continue;
			if (t.rate < 0 || t.owner.destroyed)
				timers.Remove(t);
			else
				t.due += t.rate;
			if (!t.owner.destroyed && !Call(t.owner, t.method))
				Report("error Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
		}
		foreach (Coroutine c in routines.ToArray())
			if (c.due <= Time.time && c.frame < Time.frameCount)
				Step(c);
		foreach (MonoBehaviour b in Live())
			Call(b, "LateUpdate");
		drawing = new List<Drawn>();
		foreach (MonoBehaviour b in Live())
			Call(b, "OnGUI");
		screen = drawing;
		foreach (KeyValuePair<Object, float> d in doomed.ToArray())
			if (d.Value <= Time.time) {
				doomed.Remove(d);
				Remove(d.Key);
			}
		LoadPending();
		ClearInput();
		Time.time += Time.deltaTime;
		Time.frameCount++;
	}

	static List<MonoBehaviour> Live () {
		List<MonoBehaviour> live = new List<MonoBehaviour>();
		foreach (GameObject o in objects.ToArray())
			if (o.activeInHierarchy)
				foreach (Component c in o.components)
					if (c is MonoBehaviour b && b.enabled)
						live.Add(b);
		return live;
	}

	// Calls a script's method by name, as the engine does; an error is reported and the frame goes
	// on. False when the script has no such method.
	static bool Call (MonoBehaviour b, string method) {
		MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		if (m == null)
			return false;
		if (b.destroyed)
			return true;
		try {
			object result = m.Invoke(b, null);
			if (result is IEnumerator routine)
				b.StartCoroutine(routine);
		} catch (TargetInvocationException e) {
			Report("error " + b.GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + " " + e.InnerException.Message);
			Console.Error.WriteLine(e.InnerException);
		}
		return true;
	}

	internal static void AddTimer (MonoBehaviour owner, string method, float delay, float rate) {
		timers.Add(new Timer { owner = owner, method = method, due = Time.time + delay, rate = rate });
	}

	internal static void CancelTimers (MonoBehaviour owner, string method) {
		foreach (Timer t in timers)
			t.cancelled |= t.owner == owner && t.method == method;
		timers.RemoveAll(t => t.cancelled);
	}

	internal static void Step (Coroutine c) {
		routines.Remove(c);
		if (c.owner.destroyed || !c.routine.MoveNext())
			return;
		WaitForSeconds wait = c.routine.Current as WaitForSeconds;
		c.due = Time.time + (wait == null ? 0 : wait.seconds);
		c.frame = Time.frameCount;
		routines.Add(c);
	}

	// Destroy: a scene object or a component of one goes at the end of the frame, or after the
	// delay in game time; an asset is not destroyed.
	internal static void Later (Object obj, float delay) {
		if (obj == null)
			return;
		GameObject owner = obj as GameObject ?? (obj as Component)?.gameObject;
		if (owner == null || !owner.inScene)
			Console.Error.WriteLine("Destroying assets is not permitted to avoid data loss: " + obj.name);
		else
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
	}

	static void Remove (Object obj) {
		if (obj is Component c) {
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			if (c is Transform)
				Remove(c.gameObject);
			return;
		}
		GameObject o = (GameObject)obj;
		foreach (Transform child in o.transform.children.ToArray())
			Remove(child.gameObject);
		o.transform.parent = null;
		o.destroyed = true;
		foreach (Component part in o.components)
			part.destroyed = true;
		objects.Remove(o);
	}

	// Instantiate: the object with its children and components, into the scene.
	internal static GameObject Copy (GameObject original, Transform parent) {
		GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
		Transform from = original.transform, to = copy.transform;
		to.parent = parent;
		to.localPosition = from.localPosition;
		to.localRotation = from.localRotation;
		to.localScale = from.localScale;
		foreach (Component c in original.components)
			if (!(c is Transform))
				copy.components.Add(c.CopyTo(copy));
		foreach (Transform child in from.children)
			Copy(child.gameObject, to);
		return copy;
	}

	static void LoadPending () {
		object level = pending;
		pending = null;
		if (level == null)
			return;
		int index = -1;
		foreach (KeyValuePair<int, KeyValuePair<string, Action>> scene in buildList)
			if (level.Equals(scene.Key) || level.Equals(scene.Value.Key))
				index = scene.Key;
		if (index < 0) {
			Report("error level " + level + " is not in the build list");
			return;
		}
		Drop();
		Application.loadedLevel = index;
		Report("scene " + index + " " + buildList[index].Key);
		buildList[index].Value();
	}

	// Drops the scene with its pending invokes, coroutines and destroys.
	static void Drop () {
		foreach (GameObject o in objects) {
			o.destroyed = true;
			foreach (Component c in o.components)
				c.destroyed = true;
		}
		objects.Clear();
		timers.Clear();
		routines.Clear();
		doomed.Clear();
	}

	static void ClearInput () {
		click = null;
		touches.Clear();
		keys.Clear();
		axes.Clear();
		mouseButton = false;
	}

	public static void Report (string happened) { events.Add(happened); }

	internal static void Sound (AudioClip clip, bool sourceOn) {
		if (clip)
			Report("sound " + clip.name + (sourceOn && AudioListener.volume > 0 ? " heard" : " muted"));
	}

	// A blank asset (art, sound, skin or prefab) that is not in the scene.
	public static Object Asset (Type type, string name) {
		if (type == typeof(GameObject))
			return new GameObject(name, false);
		Object asset = (Object)Activator.CreateInstance(type);
		asset.name = name;
		return asset;
	}
}
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh run: empty prefs, no scene, the scripts' statics as at start. It plays
/// the example's scenes by the host's own commands, and fails on any error a script reported.
/// </summary>
public abstract class GameTest : IDisposable {

	// The scripts' static fields as the program starts, taken before the first test plays.
	static readonly Dictionary<FieldInfo, object> atStart = new Dictionary<FieldInfo, object>();

	static GameTest () {
		foreach (Type t in typeof(GameManager).Assembly.GetTypes())
			if (typeof(MonoBehaviour).IsAssignableFrom(t))
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					atStart[f] = f.GetValue(null);
	}

	protected GameTest () {
		Scenes.Register();
		Engine.Reset();
		foreach (KeyValuePair<FieldInfo, object> f in atStart)
			f.Key.SetValue(null, f.Value);
	}

	public void Dispose () {
		Assert.DoesNotContain(Engine.events, e => e.StartsWith("error"));
	}

	protected static void Load (string scene) { Engine.Load(scene); }

	protected static void Do (params string[] commands) {
		foreach (string c in commands)
			Program.Command(c);
	}

	protected static bool Shows (string name) { return Engine.screen.Exists(d => d.name == name); }

	protected static Drawn Drawn (string name, int nth = 0) { return Engine.screen.FindAll(d => d.name == name)[nth]; }

	// Taps the middle of the nth thing of that name on the last frame's screen.
	protected static void Tap (string name, int nth = 0) {
		Rect r = Drawn(name, nth).rect;
		Do("tap " + (int)(r.x + r.width / 2) + " " + (int)(r.y + r.height / 2));
	}

	protected static int Count (string happened) { return Engine.events.FindAll(e => e == happened).Count; }

	protected static GameManager Game { get { return GameObject.Find("Main Camera").GetComponent<GameManager>(); } }

	protected static float Yaw { get { return GameObject.Find("Main Camera").transform.eulerAngles.y; } }

	// Turns the view to the object by the look input.
	protected static void AimAt (string name) {
		Vector3 p = GameObject.Find(name).transform.position;
		float turn = (MathF.Atan2(p.x, p.z) * Mathf.Rad2Deg - Yaw + 540) % 360 - 180;
		Do("look " + (turn / 2.65f).ToString(CultureInfo.InvariantCulture) + " 0");
	}

	// Taps the fire button, each shot after the gun's Fire clip has ended.
	protected static void Shoot (int shots) {
		for (int i = 0; i < shots; i++)
			Do("tap 1187 582", "wait 0.3");
	}
}

using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The example host: it does the engine's part. It loads the scene named or numbered by its
/// argument, reads one command a line and prints what happened after each. Coordinates are screen
/// pixels from the top left, as the screen list prints them.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		Scenes.Register();
		Engine.prefsFile = "prefs.txt";
		Engine.ReadPrefs();
		string first = args.Length > 0 ? args[0] : "0";
		Engine.Load(int.TryParse(first, out int index) ? index : first);
		Print();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			Command(line);
			Print();
		}
		PlayerPrefs.Save();
	}

	public static void Command (string line) {
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#"))
			return;
		switch (a[0]) {
		case "wait":
			Engine.Run(F(a[1]));
			break;
		case "tap":
			Engine.click = new Vector2(F(a[1]), F(a[2]));
			Engine.mousePosition = new Vector3(F(a[1]), Screen.height - F(a[2]), 0);
			Engine.mouseButton = true;
			Touches(TouchPhase.Began, Flip(F(a[1]), F(a[2])));
			Touches(TouchPhase.Ended, Flip(F(a[1]), F(a[2])));
			break;
		case "hold":
			Touches(TouchPhase.Began, Flip(F(a[1]), F(a[2])));
			for (int i = 0; i < MathF.Round(F(a[3]) / Engine.frameTime); i++)
				Touches(TouchPhase.Stationary, Flip(F(a[1]), F(a[2])));
			Touches(TouchPhase.Ended, Flip(F(a[1]), F(a[2])));
			break;
		case "drag":
			Vector2 from = Flip(F(a[1]), F(a[2])), to = Flip(F(a[3]), F(a[4]));
			Touches(TouchPhase.Began, from);
			for (int i = 1; i <= 10; i++)
				Touches(TouchPhase.Moved, from + Scale(to - from, i / 10f), Scale(to - from, 0.1f));
			Touches(TouchPhase.Ended, to);
			break;
		case "pinch":
			// Two fingers 200 pixels apart at the centre, moving apart by the given pixels.
			Vector2 centre = new Vector2(Screen.width / 2, Screen.height / 2), step = new Vector2(F(a[1]) / 20, 0);
			Touches(TouchPhase.Began, centre - new Vector2(100, 0), centre + new Vector2(100, 0));
			for (int i = 1; i <= 10; i++)
				Touches(TouchPhase.Moved, centre - new Vector2(100, 0) - Scale(step, i), centre + new Vector2(100, 0) + Scale(step, i), Scale(step, -1), step);
			Touches(TouchPhase.Ended, centre - new Vector2(100, 0) - Scale(step, 10), centre + new Vector2(100, 0) + Scale(step, 10));
			break;
		case "key":
			Engine.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), a[1]));
			Engine.Frame();
			break;
		case "look":
			Engine.axes["Mouse X"] = F(a[1]);
			Engine.axes["Mouse Y"] = F(a[2]);
			Engine.Frame();
			break;
		case "scroll":
			Engine.axes["Mouse ScrollWheel"] = F(a[1]);
			Engine.Frame();
			break;
		case "move":
			GameObject.Find(a[1]).transform.position = new Vector3(F(a[2]), F(a[3]), F(a[4]));
			break;
		case "pose":
			// The name may hold spaces (Main Camera).
			string name = line.Trim().Substring(a[0].Length).Trim();
			GameObject found = GameObject.Find(name);
			Camera lens = found == null ? null : found.GetComponent<Camera>();
			if (found == null)
				Console.WriteLine("  nothing is named " + name);
			else
				Console.WriteLine("  " + name + " at " + found.transform.position + " turned " + found.transform.eulerAngles
					+ (lens == null ? "" : " field of view " + lens.fieldOfView.ToString("0.0")));
			break;
		case "screen":
			foreach (Drawn d in Engine.screen)
				Console.WriteLine("  " + d);
			break;
		case "prefs":
			foreach (KeyValuePair<string, object> p in Engine.savedPrefs)
				Console.WriteLine("  " + p.Key + " = " + p.Value);
			break;
		default:
			Console.WriteLine("  unknown command: " + a[0]);
			break;
		}
	}

	// One frame with these fingers down: positions, then each finger's move since the last frame.
	static void Touches (TouchPhase phase, params Vector2[] fingers) {
		int count = phase == TouchPhase.Moved ? fingers.Length / 2 : fingers.Length;
		for (int i = 0; i < count; i++)
			Engine.touches.Add(new Touch { position = fingers[i], deltaPosition = phase == TouchPhase.Moved ? fingers[count + i] : new Vector2(0, 0), phase = phase });
		Engine.Frame();
	}

	// What happened since the last command, with repeats counted.
	static void Print () {
		for (int i = 0; i < Engine.events.Count; i++) {
			int n = 1;
			while (i + n < Engine.events.Count && Engine.events[i + n] == Engine.events[i])
				n++;
			Console.WriteLine("  " + Engine.events[i] + (n > 1 ? " (x" + n + ")" : ""));
			i += n - 1;
		}
		Engine.events.Clear();
	}

	static Vector2 Flip (float x, float y) { return new Vector2(x, Screen.height - y); }
	static Vector2 Scale (Vector2 v, float f) { return new Vector2(v.x * f, v.y * f); }
	static float F (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}

// Stand-in for the game engine's static services (namespace UnityEngine): time, screen, input,
// the immediate-mode GUI, saved prefs, the application, resources and the phone's plug-in types.
using System;
using System.IO;

namespace UnityEngine {

public static class Time {
	public static float time { get; internal set; }
	public static float deltaTime { get; internal set; }
	public static float timeScale = 1;
	public static int frameCount { get; internal set; }
}

public static class Screen {
	public static int width { get { return 1280; } }
	public static int height { get { return 720; } }
}

public enum TouchPhase {
	Began,
	Moved,
	Stationary,
	Ended,
	Canceled
}

// Positions are screen pixels from the bottom left, as the engine gives them.
public struct Touch {
	public Vector2 position, deltaPosition;
	public TouchPhase phase;
}

public enum KeyCode {
	Escape = 27
}

// The input of this frame, as the host set it in Engine.
public static class Input {
	public static int touchCount { get { return Engine.touches.Count; } }
	public static Touch[] touches { get { return Engine.touches.ToArray(); } }
	public static Touch GetTouch (int index) { return Engine.touches[index]; }
	public static bool GetKeyDown (KeyCode key) { return Engine.keys.Contains(key); }
	public static bool GetMouseButton (int button) { return button == 0 && Engine.mouseButton; }
	public static Vector3 mousePosition { get { return Engine.mousePosition; } }
	public static float GetAxis (string axisName) { return Engine.axes.TryGetValue(axisName, out float v) ? v : 0; }
	public static Vector3 acceleration { get { return Engine.acceleration; } }
}

public class Texture : Object {
	public int width = 64, height = 64;
}

public class Texture2D : Texture {}

public class GUIStyle {
	public string name = "";
	public int fontSize;
}

public class GUISkin : Object {
	public GUIStyle[] customStyles = new GUIStyle[0];
}

public enum ScaleMode {
	ScaleToFit = 2
}

// What the GUI drew in a frame, in GUI coordinates (from the top left).
public struct Drawn {
	public string kind, name, text;
	public Rect rect;

	public override string ToString () { return kind + " " + name + (text == null ? "" : " \"" + text + "\"") + " " + rect; }
}

// Each call is kept in the frame's list; a button is pressed by the host's click of the frame when
// it is the first drawn under it.
public static class GUI {
	public static GUISkin skin;

	public static bool Button (Rect position, string text, GUIStyle style) {
		Engine.drawing.Add(new Drawn { kind = "button", name = style.name, text = text == "" ? null : text, rect = position });
		if (Engine.click == null || !position.Contains(Engine.click.Value))
			return false;
		Engine.click = null;
		return true;
	}

	public static bool Button (Rect position, Texture image, GUIStyle style) { return Button(position, image == null ? "" : image.name, style); }

	public static void DrawTexture (Rect position, Texture image) {
		Engine.drawing.Add(new Drawn { kind = "texture", name = image == null ? "null" : image.name, rect = position });
	}

	public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }

	public static void Label (Rect position, string text, GUIStyle style) {
		Engine.drawing.Add(new Drawn { kind = "label", name = style.name, text = text, rect = position });
	}
}

// Values by key for the program's run.
public static class PlayerPrefs {
	public static string GetString (string key) { return Engine.prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
	public static void SetString (string key, string value) { Engine.prefs[key] = value; }
	public static int GetInt (string key) { return Engine.prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
	public static void SetInt (string key, int value) { Engine.prefs[key] = value; }
	public static void Save () { Engine.WritePrefs(); }
}

public enum RuntimePlatform {
	WindowsEditor = 7,
	Android = 11
}

public static class Application {
	public static int loadedLevel { get; internal set; }
	public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

	// The scene changes at the end of the frame.
	public static void LoadLevel (int index) { Engine.pending = index; }
	public static void LoadLevel (string name) { Engine.pending = name; }

	public static void OpenURL (string url) { Engine.Report("open " + url); }

	public static void Quit () {
		Engine.quit = true;
		Engine.Report("quit");
	}
}

public static class Resources {
	// A blank object of the type, named as asked, when a file Resources/name.* ships beside the
	// program.
	public static Object Load (string path, Type systemTypeInstance) {
		string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0)
			return null;
		return Engine.Asset(systemTypeInstance, path);
	}
}

public enum AndroidActivityIndicatorStyle {
	Large = 0
}

// The phone's busy spinner: nothing to show here.
public static class Handheld {
	public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) {}
	public static void StartActivityIndicator () {}
}

public class AndroidJavaClass {}
public class AndroidJavaObject {}
}

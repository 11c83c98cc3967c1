// Stand-in for the Unity engine, which no registry serves: input, immediate-mode GUI, screen, time,
// levels and saved settings, each fed or read by the host program in place of a device.
namespace UnityEngine;

public enum KeyCode {
	Escape,
	UpArrow,
	DownArrow,
	LeftArrow,
	RightArrow
}

public static class Input {

	/// <summary>
	/// The keys that the host holds this frame.
	/// </summary>
	public static List<KeyCode> keys = new List<KeyCode> ();
	/// <summary>
	/// The keys held last frame; the host empties it too when it lets go of the keys between frames.
	/// </summary>
	public static List<KeyCode> lastKeys = new List<KeyCode> ();
	/// <summary>
	/// Where the host's finger is this frame, in GUI pixels from the top left, or null.
	/// </summary>
	public static Vector3? touch;
	/// <summary>
	/// Whether the finger is a tap that lifts this frame, which fires GUI.Button.
	/// </summary>
	public static bool tap;
	public static Vector3 acceleration;
	public static bool touchSupported;

	public static bool GetKey (KeyCode key) {
		return keys.Contains (key);
	}

	public static bool GetKeyDown (KeyCode key) {
		return GetKey (key) && !lastKeys.Contains (key);
	}

	/// <summary>
	/// The default arrow-key mapping of "Vertical" and "Horizontal", without smoothing.
	/// </summary>
	public static float GetAxis (string axisName) {
		if (axisName == "Vertical") {
			return (GetKey (KeyCode.UpArrow) ? 1 : 0) - (GetKey (KeyCode.DownArrow) ? 1 : 0);
		}
		return (GetKey (KeyCode.RightArrow) ? 1 : 0) - (GetKey (KeyCode.LeftArrow) ? 1 : 0);
	}
}

public class GUIStyle {

	public string name = "";

	public override string ToString () {
		return name;
	}
}

/// <summary>
/// Draws nothing: each call is kept in drawn, for the host to print.
/// </summary>
public static class GUI {

	public static Color color = new Color (1, 1, 1, 1);
	public static List<string> drawn = new List<string> ();

	static bool Draw (string kind, Rect position, string text, GUIStyle style) {
		drawn.Add (kind + " " + position + " \"" + text + "\" " + (style == null ? "" : style.name)
			+ (color.a == 1 ? "" : " alpha " + color.a));
		return Input.touch.HasValue && position.Contains (Input.touch.Value);
	}

	public static bool Button (Rect position, string text, GUIStyle style) {
		return Draw ("Button", position, text, style) && Input.tap;
	}

	public static bool RepeatButton (Rect position, string text, GUIStyle style) {
		return Draw ("RepeatButton", position, text, style);
	}

	public static void Label (Rect position, string text, GUIStyle style) {
		Draw ("Label", position, text, style);
	}

	public static void Box (Rect position, string text, GUIStyle style) {
		Draw ("Box", position, text, style);
	}
}

public static class Screen {

	public static int width = 800;
	public static int height = 480;
}

public static class Time {

	public static float deltaTime = 0.02f;
	public static int frameCount;
}

public static class Application {

	public static string loadedLevelName;
	/// <summary>
	/// Set by Quit: the host ends after the frame.
	/// </summary>
	public static bool quitting;

	/// <summary>
	/// The level loads at the end of the frame.
	/// </summary>
	public static void LoadLevel (string name) {
		PlayerLoop.pendingLevel = name;
	}

	public static void Quit () {
		quitting = true;
	}
}

/// <summary>
/// Kept in a text file, a key=value a line, at the path that the host sets.
/// </summary>
public static class PlayerPrefs {

	public static string path = "PlayerPrefs.txt";

	static Dictionary<string, int> Read () {
		Dictionary<string, int> prefs = new Dictionary<string, int> ();
		if (File.Exists (path)) {
			foreach (string line in File.ReadAllLines (path)) {
				string[] pair = line.Split ('=');
				prefs[pair[0]] = int.Parse (pair[1]);
			}
		}
		return prefs;
	}

	public static int GetInt (string key) {
		int value;
		Read ().TryGetValue (key, out value);
		return value;
	}

	public static void SetInt (string key, int value) {
		Dictionary<string, int> prefs = Read ();
		prefs[key] = value;
		File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
	}
}

// Plays the engine's part for the game's scripts. The scene builders below stand in for the engine
// scenes, which are not part of the source; art and sound are blank placeholders. Commands typed
// one a line stand in for the device: see the README.
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Example {

	/// <summary>
	/// Names of the six car objects that Track builds; the car select scene instead names its
	/// preview objects after the GameInfo.CAR values.
	/// </summary>
	public static readonly string[] cars = { "RazorX17", "WhiteSmoke", "ViperGT", "LightBlade", "PhoenixR4", "BlueDevil" };
	/// <summary>
	/// The uGUI buttons of the running scene, with the method that each calls.
	/// </summary>
	public static Dictionary<string, Action> buttons = new Dictionary<string, Action> ();

	/// <summary>
	/// Sets the screen and input flags, registers the scenes and opens the main menu, then runs one
	/// command per input line until input ends or the game quits.
	/// </summary>
	public static void Main (string[] args) {
		Input.touchSupported = args.Contains ("--touch");
		int screen = Array.IndexOf (args, "--screen");
		if (screen >= 0) {
			// The size is the argument after "--screen": "--screen 1200x960" gives a width of 1200
			// and a height of 960.
			string[] size = args[screen + 1].Split ('x');
			Screen.width = int.Parse (size[0]);
			Screen.height = int.Parse (size[1]);
		}
		// Registering must come first, because PlayerLoop.LoadLevel only builds names found in
		// PlayerLoop.scenes and otherwise just prints a message.
		Register ();
		PlayerLoop.LoadLevel ("mainmenu");
		string line;
		// Quitting is checked before reading, so a quit during the last command's frames ends the
		// loop without waiting for another line.
		while (!Application.quitting && (line = Console.ReadLine ()) != null) {
			// A bad command, such as a number that fails to parse, a missing word or an unknown
			// button, prints its message and the session goes on.
			try {
				Run (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
		// "quit" is printed only when the game quit, not when input simply ran out.
		if (Application.quitting) {
			Console.WriteLine ("quit");
		}
	}

	/// <summary>
	/// Each builder runs inside PlayerLoop.LoadLevel after the old objects are cleared, so the
	/// objects it makes form the new scene; buttons maps the names that "press" takes to the
	/// handlers. Calling this again only replaces the same entries.
	/// </summary>
	public static void Register () {
		Scene ("mainmenu", () => {
			MakeCamera ();
			buttons["Play"] = Add<MainMenu> ("MainMenu").PlayGame;
		});
		Scene ("carselect", () => {
			MakeCamera ();
			// Add fills SelectCar's GameObject fields by matching field names to objects that
			// already exist, so these must be made first.
			foreach (string car in Enum.GetNames (typeof (GameInfo.CAR))) {
				new GameObject (car);
			}
			Add<SelectCar> ("SelectCar");
		});
		Scene ("mapselect", () => {
			MakeCamera ();
			SelectTrack track = Add<SelectTrack> ("SelectTrack");
			for (int i = 1; i <= 6; i++) {
				// load is declared inside the loop so each button keeps its own method; a lambda
				// capturing i would see the final value, 7, in all six.
				MethodInfo load = typeof (SelectTrack).GetMethod ("LoadTrack" + i);
				buttons["Track" + i] = () => load.Invoke (track, null);
			}
		});
		for (int i = 1; i <= 6; i++) {
			Scene ("track" + i, Track);
		}
		Scene ("welldone", () => {
			WellDone done = Add<WellDone> ("WellDone");
			// The label is a Text on the WellDone object itself, which is where "show" and the
			// tests read it.
			done.scoreLabel = done.gameObject.AddComponent<Text> ();
			buttons["Back"] = done.BackToMenu;
		});
	}

	/// <summary>
	/// Clearing first means "press" only reaches handlers of the scene now loaded.
	/// </summary>
	static void Scene (string name, Action build) {
		PlayerLoop.scenes[name] = () => {
			buttons.Clear ();
			build ();
		};
	}

	/// <summary>
	/// Builds a race: a camera at the start, the six cars stacked on one spot with four wheels and
	/// two anti-roll bars each, the car chooser, traffic templates, roadside triggers and a score
	/// label.
	/// </summary>
	static void Track () {
		GameObject camera = MakeCamera ();
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (60.9f, 2, 8.8f);
		camera.AddComponent<SmoothFollow> ();
		string[] corners = { "FL", "FR", "RL", "RR" };
		foreach (string name in cars) {
			CarControl car = Add<CarControl> (name);
			// FindWithTag returns the first active Player, so once only the chosen car stays
			// active, "hit" and "rpm" reach it; otherwise they reach RazorX17, built first.
			car.gameObject.tag = "Player";
			car.transform.position = new Vector3 (62.3f, 0, 16.5f);
			car.gameObject.AddComponent<AudioSource> ();
			car.gameObject.AddComponent<Rigidbody> ();
			car.gameObject.AddComponent<Collider> ();
			WheelCollider[] wheels = new WheelCollider[4];
			for (int i = 0; i < 4; i++) {
				wheels[i] = Add<WheelCollider> (name + ".wheel" + corners[i]);
				// corners runs FL, FR, RL, RR, so an even i is the left side (x -0.8) and i below
				// 2 the front (z +1.3); for RR, i = 3, that is (63.1, 0.55, 15.2).
				wheels[i].transform.position = car.transform.position + new Vector3 (i % 2 == 0 ? -0.8f : 0.8f, 0.55f, i < 2 ? 1.3f : -1.3f);
				// GetGroundHit counts a wheel as grounded while its centre is at most 0.4 + 0.3 =
				// 0.7 above y = 0, so every wheel starts grounded at 0.55.
				wheels[i].radius = 0.4f;
				wheels[i].suspensionDistance = 0.3f;
				Transform mesh = new GameObject (name + ".mesh" + corners[i]).transform;
				mesh.position = wheels[i].transform.position;
				// CarControl's fields are found by name: "wheelFL" takes the collider and
				// "wheelFLTrans" the mesh transform.
				typeof (CarControl).GetField ("wheel" + corners[i]).SetValue (car, wheels[i]);
				typeof (CarControl).GetField ("wheel" + corners[i] + "Trans").SetValue (car, mesh);
			}
			// i = 0 pairs FL with FR, and i = 2 pairs RL with RR.
			for (int i = 0; i < 4; i += 2) {
				AntirollBar bar = car.gameObject.AddComponent<AntirollBar> ();
				bar.WheelL = wheels[i];
				bar.WheelR = wheels[i + 1];
			}
		}
		// Added after the cars so that its GameObject fields, filled by name, find them.
		Add<CarActivator> ("CarActivator");
		TrafficGenerator traffic = Add<TrafficGenerator> ("Terrain");
		traffic.gameObject.tag = "Terrain";
		for (int i = 1; i <= 10; i++) {
			// The templates go into TrafficGenerator's fields car1 to car10 but stay out of the
			// scene, so frames, "hit" and "show" only meet their clones.
			GameObject prefab = Prefab ("TrafficCar" + i);
			prefab.AddComponent<TrafficCar> ();
			prefab.AddComponent<Collider> ();
			prefab.transform.rotation = Quaternion.Euler (270, 0, 0);
			typeof (TrafficGenerator).GetField ("car" + i).SetValue (traffic, prefab);
		}
		GameObject deadMan = Prefab ("DeadMan");
		DeadMan man = deadMan.AddComponent<DeadMan> ();
		deadMan.AddComponent<AudioSource> ();
		for (int i = 1; i <= 6; i++) {
			// Each clip is named so that the line PlayOneShot prints shows which one played.
			typeof (DeadMan).GetField ("clip" + i).SetValue (man, new AudioClip { name = "clip" + i });
		}
		Place<Victim> ("Victim", 58, 100).deadMan = deadMan;
		Place<PoliceWarning> ("Police", 62.5f, 150).gameObject.AddComponent<AudioSource> ();
		Place<Obstacle> ("Obstacle", 62.5f, 190);
		Place<Checkpoint> ("Checkpoint", 60, 2995);
		ScoreUpdater score = Add<ScoreUpdater> ("Score");
		score.scoreLabel = score.gameObject.AddComponent<Text> ();
	}

	static GameObject MakeCamera () {
		GameObject camera = new GameObject ("Camera");
		camera.AddComponent<Camera> ();
		return camera;
	}

	/// <summary>
	/// A new object with T, its styles named after their fields and its GameObject fields pointed
	/// at the scene's objects of those names.
	/// </summary>
	static T Add<T> (string name) where T : Component, new() {
		// The GameObject constructor puts the object in the scene. Only public instance fields
		// that T itself declares are set: a GUIStyle gets its field's name, which GUI.drawn
		// prints, and a GameObject gets the first object of exactly that name, or null if none
		// exists yet.
		T component = new GameObject (name).AddComponent<T> ();
		foreach (FieldInfo field in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			if (field.FieldType == typeof (GUIStyle)) {
				field.SetValue (component, new GUIStyle { name = field.Name });
			} else if (field.FieldType == typeof (GameObject)) {
				field.SetValue (component, PlayerLoop.objects.Find (o => o.name == field.Name));
			}
		}
		return component;
	}

	/// <summary>
	/// A trigger on the road ahead.
	/// </summary>
	static T Place<T> (string name, float x, float z) where T : Component, new() {
		T component = Add<T> (name);
		component.transform.position = new Vector3 (x, 0, z);
		component.gameObject.AddComponent<Collider> ();
		return component;
	}

	/// <summary>
	/// Held out of the scene until instantiated.
	/// </summary>
	static GameObject Prefab (string name) {
		// The constructor adds every GameObject to the scene, so the template is taken out at
		// once; outside PlayerLoop.objects it gets no frame calls and is not marked destroyed on a
		// level change.
		GameObject prefab = new GameObject (name);
		PlayerLoop.objects.Remove (prefab);
		return prefab;
	}

	public static void Run (string line) {
		// Text after '#' is ignored and empty words dropped: "key UpArrow+LeftArrow 2 # steer"
		// holds both keys for two frames, and a blank or comment-only line does nothing.
		string[] word = line.Split ('#')[0].Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) {
			return;
		}
		switch (word[0]) {
		case "frames":
			Frames (Count (word, 1));
			break;
		case "tap":
			// A tap lasts one frame: GUI.Button fires only while tap is set and touch lies in its
			// rect.
			Input.touch = new Vector3 (float.Parse (word[1]), float.Parse (word[2]), 0);
			Input.tap = true;
			Frames (1);
			break;
		case "hold":
			// A hold sets touch without tap, so RepeatButton sees it on each frame but Button
			// never fires.
			Input.touch = new Vector3 (float.Parse (word[1]), float.Parse (word[2]), 0);
			Frames (Count (word, 3));
			break;
		case "key":
			// Names must match KeyCode exactly, or Enum.Parse throws and Main prints the error.
			// Held over several frames, a key is down only on the first; since Frames empties
			// lastKeys, each new "key" command gives a new key-down.
			Input.keys.AddRange (word[1].Split ('+').Select (Enum.Parse<KeyCode>));
			Frames (Count (word, 2));
			break;
		case "tilt":
			// Tilt runs no frame and stays set, since Frames does not reset acceleration.
			Input.acceleration = new Vector3 (float.Parse (word[1]), 0, 0);
			break;
		case "press":
			if (!buttons.ContainsKey (word[1])) {
				throw new Exception ("no button " + word[1] + " here");
			}
			// The handler runs outside a frame; the frame after it lets a level it asks for load,
			// because Application.LoadLevel waits for a frame's end.
			buttons[word[1]] ();
			Frames (1);
			break;
		case "hit":
			// Sends OnTriggerEnter, with the first active Player's Collider, to every
			// MonoBehaviour of the matched object.
			Find (word[1]).SendMessage ("OnTriggerEnter", GameObject.FindWithTag ("Player").GetComponent<Collider> ());
			Frames (1);
			break;
		case "move":
			// Move and rpm run no frame; the next command's frames see the new values.
			Find (word[1]).transform.position = new Vector3 (float.Parse (word[2]), float.Parse (word[3]), float.Parse (word[4]));
			break;
		case "rpm":
			// Only the first active Player car is set, and its wheels keep the value, as nothing
			// else changes rpm.
			CarControl car = GameObject.FindWithTag ("Player").GetComponent<CarControl> ();
			foreach (WheelCollider wheel in new[] { car.wheelFL, car.wheelFR, car.wheelRL, car.wheelRR }) {
				wheel.rpm = float.Parse (word[1]);
			}
			break;
		case "show":
			Show (word.Length > 1 ? word[1] : null);
			break;
		default:
			Console.WriteLine ("unknown command " + word[0]);
			break;
		}
	}

	/// <summary>
	/// A missing count means one: "frames" runs 1 frame, "frames 5" runs 5.
	/// </summary>
	static int Count (string[] word, int at) {
		return word.Length > at ? int.Parse (word[at]) : 1;
	}

	/// <summary>
	/// Runs the frames, then lets go of the input.
	/// </summary>
	static void Frames (int count) {
		for (int i = 0; i < count && !Application.quitting; i++) {
			PlayerLoop.Frame ();
		}
		// Input is let go after every command, lastKeys included, so nothing held carries into the
		// next command.
		Input.keys.Clear ();
		Input.lastKeys.Clear ();
		Input.touch = null;
		Input.tap = false;
	}

	static GameObject Find (string name) {
		// Matches by prefix among active objects, first in scene order: "hit TrafficCar" reaches
		// the first active clone.
		return PlayerLoop.objects.Find (o => o.activeSelf && o.name.StartsWith (name)) ?? throw new Exception ("no object " + name + " here");
	}

	static void Show (string name) {
		// Without a name: the scene, every GUI call of the last frame (Frame clears GUI.drawn
		// first), each Text, the pressable buttons and GameInfo's static fields.
		if (name == null) {
			Console.WriteLine ("scene " + Application.loadedLevelName);
			GUI.drawn.ForEach (d => Console.WriteLine ("  " + Line (d)));
			foreach (GameObject o in PlayerLoop.objects) {
				if (o.GetComponent<Text> ()) {
					Console.WriteLine ("  " + o.name + " text: " + Value (o.GetComponent<Text> ().text));
				}
			}
			Console.WriteLine ("  buttons: " + string.Join (" ", buttons.Keys));
			Console.WriteLine ("  " + string.Join (", ", typeof (GameInfo).GetFields ().Select (f => f.Name + " " + f.GetValue (null))));
			return;
		}
		// With a name, inactive objects are shown too, unlike Find, each with its components' own
		// public fields and properties.
		foreach (GameObject o in PlayerLoop.objects.Where (o => o.name.StartsWith (name))) {
			Console.WriteLine (o.name + (o.activeSelf ? "" : " (inactive)") + " at " + o.transform.position + " rotation " + o.transform.eulerAngles);
			foreach (Component c in o.GetComponents ().Where (c => !(c is Transform))) {
				IEnumerable<string> state = c.GetType ().GetMembers (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.Where (m => m is FieldInfo || m is PropertyInfo)
					.Select (m => m.Name + " " + Value (m is FieldInfo ? ((FieldInfo)m).GetValue (c) : ((PropertyInfo)m).GetValue (c)));
				Console.WriteLine ("  " + c.GetType ().Name + ": " + string.Join (", ", state));
			}
		}
	}

	static string Value (object value) {
		// Collections print as bracketed lists, strings excepted, since a string is a collection
		// of characters.
		return value is IEnumerable && !(value is string) ? "[" + string.Join (" ", ((IEnumerable)value).Cast<object> ()) + "]" : Line ("" + value);
	}

	static string Line (string text) {
		// Line breaks become " / " so each entry stays on one printed line.
		return text.Replace (Environment.NewLine, " / ");
	}
}

// Stand-in for the Unity engine, which no registry serves: the scene's objects and the player loop
// that the engine runs, so that the game's scripts run under a host program (example/, tests/).
using System.Reflection;

namespace UnityEngine;

public class Object {

	public string name;
	internal bool destroyed;

	public static implicit operator bool (Object o) {
		return (object)o != null && !o.destroyed;
	}

	public override string ToString () {
		return name;
	}

	/// <summary>
	/// Clones a GameObject and its components, each copy pointing at the clone, into the scene. As
	/// in the engine, a component's copy takes its public fields; its other state starts anew.
	/// </summary>
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		GameObject source = (GameObject)original;
		GameObject copy = new GameObject (source.name + "(Clone)");
		copy.tag = source.tag;
		foreach (Component c in source.components) {
			if (!(c is Transform)) {
				Component clone = (Component)Activator.CreateInstance (c.GetType ());
				foreach (FieldInfo field in c.GetType ().GetFields ()) {
					field.SetValue (clone, field.GetValue (c));
				}
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
		}
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy;
	}

	/// <summary>
	/// The object leaves the scene at the end of the frame.
	/// </summary>
	public static void Destroy (Object obj) {
		PlayerLoop.destroying.Add ((GameObject)obj);
	}
}

public class GameObject : Object {

	public string tag = "Untagged";
	public bool activeSelf = true;
	public Transform transform;
	internal List<Component> components = new List<Component> ();

	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform> ();
		PlayerLoop.objects.Add (this);
	}

	public void SetActive (bool value) {
		activeSelf = value;
	}

	public T AddComponent<T> () where T : Component, new() {
		T component = new T ();
		component.gameObject = this;
		components.Add (component);
		return component;
	}

	public T GetComponent<T> () where T : Component {
		return (T)components.Find (c => c is T);
	}

	public Component[] GetComponents () {
		return components.ToArray ();
	}

	/// <summary>
	/// Calls the method of that name, private or public, on every MonoBehaviour of the object.
	/// </summary>
	public void SendMessage (string methodName, object value = null) {
		foreach (Component c in GetComponents ()) {
			if (c is MonoBehaviour) {
				PlayerLoop.Call ((MonoBehaviour)c, methodName, value);
			}
		}
	}

	public static GameObject FindWithTag (string tag) {
		return PlayerLoop.objects.Find (o => o.activeSelf && o.tag == tag);
	}
}

public class Component : Object {

	public GameObject gameObject;

	public Transform transform {
		get { return gameObject.transform; }
	}

	public T GetComponent<T> () where T : Component {
		return gameObject.GetComponent<T> ();
	}

	public override string ToString () {
		return gameObject.name;
	}
}

public class MonoBehaviour : Component {

	internal bool started;
}

/// <summary>
/// Place and turn of an object, without parents or scale.
/// </summary>
public class Transform : Component {

	public Vector3 position;
	Quaternion turn = new Quaternion (0, 0, 0, 1);

	public Quaternion rotation {
		get { return turn; }
		set { turn = value.normalized; }
	}

	public Vector3 eulerAngles {
		get { return turn.eulerAngles; }
	}

	public Vector3 up {
		get { return turn * Vector3.up; }
	}

	public void Rotate (float xAngle, float yAngle, float zAngle) {
		rotation = turn * Quaternion.Euler (xAngle, yAngle, zAngle);
	}

	public void Rotate (Vector3 eulers) {
		Rotate (eulers.x, eulers.y, eulers.z);
	}

	public void Translate (Vector3 translation) {
		position = position + turn * translation;
	}

	public Vector3 InverseTransformPoint (Vector3 point) {
		return new Quaternion (-turn.x, -turn.y, -turn.z, turn.w) * (point - position);
	}

	public void LookAt (Transform target) {
		Vector3 d = target.position - position;
		float yaw = (float)Math.Atan2 (d.x, d.z);
		float pitch = -(float)Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z));
		rotation = Quaternion.Euler (pitch * Mathf.Rad2Deg, yaw * Mathf.Rad2Deg, 0);
	}
}

/// <summary>
/// The host's side of the engine: scene builders by name, the running scene and its frames.
/// </summary>
public static class PlayerLoop {

	public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
	public static List<GameObject> objects = new List<GameObject> ();
	internal static List<GameObject> destroying = new List<GameObject> ();
	internal static string pendingLevel;

	public static void LoadLevel (string name) {
		if (!scenes.ContainsKey (name)) {
			Console.WriteLine ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return;
		}
		objects.ForEach (o => o.destroyed = true);
		objects.Clear ();
		Application.loadedLevelName = name;
		scenes[name] ();
		Console.WriteLine ("scene " + name + " loaded");
	}

	internal static void Call (MonoBehaviour behaviour, string name, object value = null) {
		MethodInfo method = behaviour.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null) {
			object[] args = method.GetParameters ().Length == 0 ? null : new object[] { value };
			method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	/// <summary>
	/// One frame: Start once, then FixedUpdate, Update, LateUpdate and OnGUI on every active
	/// object's MonoBehaviours in scene order; then destroyed objects leave and a pending level loads.
	/// </summary>
	public static void Frame () {
		GUI.drawn.Clear ();
		foreach (string method in new[] { "Start", "FixedUpdate", "Update", "LateUpdate", "OnGUI" }) {
			foreach (GameObject o in objects.ToArray ()) {
				foreach (Component c in o.GetComponents ()) {
					MonoBehaviour behaviour = c as MonoBehaviour;
					if (behaviour == null || !o.activeSelf) {
						continue;
					}
					if (!behaviour.started) {
						behaviour.started = true;
						Call (behaviour, "Start");
					}
					if (method != "Start") {
						Call (behaviour, method);
					}
				}
			}
		}
		Time.frameCount++;
		Input.lastKeys = new List<KeyCode> (Input.keys);
		foreach (GameObject o in destroying) {
			o.destroyed = true;
			objects.Remove (o);
		}
		destroying.Clear ();
		string level = pendingLevel;
		pendingLevel = null;
		if (level != null) {
			LoadLevel (level);
		}
	}
}

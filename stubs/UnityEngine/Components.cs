// Stand-in for the Unity engine, which no registry serves: its built-in components, with no physics,
// rendering or sound. What those would do is plain state that the host sets or reads.
namespace UnityEngine {

	public class Camera : Component {

		/// <summary>
		/// The first active camera of the scene.
		/// </summary>
		public static Camera main {
			get {
				GameObject o = PlayerLoop.objects.Find (c => c.activeSelf && c.GetComponent<Camera> ());
				return o == null ? null : o.GetComponent<Camera> ();
			}
		}
	}

	public class AudioClip : Object {
	}

	/// <summary>
	/// Plays nothing: it prints and keeps what would play.
	/// </summary>
	public class AudioSource : Component {

		public List<AudioClip> played { get; } = new List<AudioClip> ();

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
			Console.WriteLine ("sound: " + gameObject.name + " plays");
		}

		public void Pause () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip) {
			played.Add (clip);
			Console.WriteLine ("sound: " + gameObject.name + " plays " + clip);
		}
	}

	public class Collider : Component {
	}

	public struct WheelHit {

		public Vector3 point;
	}

	/// <summary>
	/// rpm is set by the host, standing in for physics. The ground is the plane y = 0.
	/// </summary>
	public class WheelCollider : Collider {

		public float rpm;
		public float radius;
		public float suspensionDistance;
		public float motorTorque;
		public float steerAngle;

		/// <summary>
		/// Grounded when the centre is no higher than radius + suspensionDistance above y = 0; the
		/// hit is the point on y = 0 below the centre.
		/// </summary>
		public bool GetGroundHit (out WheelHit hit) {
			Vector3 centre = transform.position;
			hit = new WheelHit { point = new Vector3 (centre.x, 0, centre.z) };
			return centre.y <= radius + suspensionDistance;
		}
	}

	/// <summary>
	/// Moves nothing: it keeps the forces of the last frame that added any.
	/// </summary>
	public class Rigidbody : Component {

		public List<Vector3> forces { get; } = new List<Vector3> ();
		int frame = -1;

		public void AddForceAtPosition (Vector3 force, Vector3 position) {
			if (frame != Time.frameCount) {
				forces.Clear ();
				frame = Time.frameCount;
			}
			forces.Add (force);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {

		public string text;
	}
}

using UnityEngine;

/// <summary>
/// Keeps the camera distance behind and height above the target, easing yaw and height toward it
/// rather than snapping.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 6.0f;
	public float height = 2.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// LateUpdate runs after the target has moved this frame, so the camera follows the current
	/// position.
	/// </summary>
	void LateUpdate() {

		// With no target the camera stays where it is. CarActivator sets the target at scene
		// start.
		if (!target){
			return;
		}
		
		float wantedRotationAngle, wantedHeight, currentRotationAngle, currentHeight;

		// Calculate the current rotation angles
		wantedRotationAngle = target.eulerAngles.y;
		wantedHeight = target.position.y + height;
		
		currentRotationAngle = transform.eulerAngles.y;
		currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Only yaw is used here, so the target's pitch and roll never swing the camera.
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z) ;
		
		// Always look at the target
		transform.LookAt (target);
	}

}

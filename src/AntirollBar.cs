/*
 * Each physics step compares how far the two paired wheels' suspensions are extended and pushes
 * the chassis to even them out, with a fixed stiffness of 5000.
 */
using UnityEngine;

public class AntirollBar : MonoBehaviour {

	public WheelCollider WheelL;
	public WheelCollider WheelR;
	private float AntiRoll = 5000.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate(){

		WheelHit hit;
		float travelL = 1.0f;
		float travelR = 1.0f;

		bool groundedL = WheelL.GetGroundHit (out hit);

		if (groundedL) {

			travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
				
		}

		bool groundedR = WheelR.GetGroundHit (out hit);

		if (groundedR) {
			travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
				
		}

		// Travel runs from 0 (fully compressed) to 1 (fully extended) and stays 1 for a wheel in
		// the air. For example, left 0.3 and right 0.7 give -2000, so the left side is pushed up
		// by 2000 and the right down by 2000. Each force is applied only to a grounded wheel.
		var antiRollForce = (travelL - travelR) * AntiRoll;
			
		if (groundedL) {

			GetComponent<Rigidbody> ().AddForceAtPosition (WheelL.transform.up * -antiRollForce, WheelL.transform.position);
			
		}

		if (groundedR) {
			GetComponent<Rigidbody> ().AddForceAtPosition (WheelR.transform.up * antiRollForce, WheelR.transform.position);
		}
	}



}

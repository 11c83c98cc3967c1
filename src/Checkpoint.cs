using UnityEngine;

public class Checkpoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any collider entering resets the camera and the Player-tagged object to fixed spots, then
	/// regenerates traffic. This needs objects tagged Player and Terrain.
	/// </summary>
	void OnTriggerEnter(Collider other) {

		Camera.main.transform.position = new Vector3 (60.9f, 2f, 8.8f);
		GameObject.FindWithTag ("Player").transform.position = new Vector3 (62.3f, 0, 16.5f);
		GameObject.FindWithTag ("Terrain").GetComponent<TrafficGenerator> ().GenerateTraffic ();
	}

}

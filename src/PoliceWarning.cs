using UnityEngine;

public class PoliceWarning : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Plays the warning each time any collider enters the trigger.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		GetComponent<AudioSource>().Play();
	}

}

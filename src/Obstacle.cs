using UnityEngine;

public class Obstacle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any collider entering, not only the player, ends the run by loading welldone.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		Application.LoadLevel ("welldone");
	}

}

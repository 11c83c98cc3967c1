using UnityEngine;

public class TrafficCar : MonoBehaviour {

	private Transform playerCar;

	// Use this for initialization
	void Start () {

		playerCar = GameObject.FindWithTag ("Player").transform;

	}
	
	// Update is called once per frame
	void Update () {

		// Moves along its local down axis at 3 units per second.
		transform.Translate(Vector3.down*3*Time.deltaTime);

		// Once it is 10 units behind the player in z, it adds 3 to the score and is destroyed, so
		// each car scores once.
		if (transform.position.z < playerCar.position.z - 10) {
			GameInfo.score += 3;
			Destroy(gameObject);
		}
	
	}

	/// <summary>
	/// Any collider entering ends the run.
	/// </summary>
	void OnTriggerEnter(Collider other) {
				
		Application.LoadLevel ("welldone");
	}


}

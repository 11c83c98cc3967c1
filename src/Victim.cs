using UnityEngine;

public class Victim : MonoBehaviour {


	public GameObject deadMan;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//collision - death of victim
	void OnTriggerEnter(Collider other) {
		Instantiate (deadMan,new Vector3(transform.position.x,0.4f,transform.position.z),Quaternion.Euler(270,Random.Range(0,180),transform.eulerAngles.z));
		GameInfo.score+=5;
		Destroy (gameObject);
	}
}

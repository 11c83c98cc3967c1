/*
 * Runs once when the scene starts: Start calls GenerateTraffic, which steps along the z axis and
 * places at most one car at each step. For each step it picks one of two x positions and one of
 * the ten car prefabs, then spawns that prefab with the prefab's own rotation. Update does
 * nothing, so no cars are added after Start.
 */
using UnityEngine;

public class TrafficGenerator : MonoBehaviour {

	/// <summary>
	/// These prefabs are assigned in the inspector; when randomcar draws n, carn is spawned.
	/// </summary>
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public GameObject car6;
	public GameObject car7;
	public GameObject car8;
	public GameObject car9;
	public GameObject car10;

	// Use this for initialization
	void Start () {
		GenerateTraffic ();
	}

	public void GenerateTraffic () {
		// The z positions are 200, 245, … 2990, which gives 63 slots.
		for (int i=200;i<3000;i+=45) {
			//spawn on the right side of the road or left
			float chosenX = 0f;
			int randomcar=0;
			// Values 0–49 (half of 0–99) choose x = 62.5; 50–99 choose x = 58.
			int rand = Random.Range (0,100);
			if (rand<50) {
				chosenX = 62.5f;
			} else {
				chosenX = 58;
			}
			// Integer Random.Range excludes its upper bound, so this draws 0..10; a draw of 0
			// falls to default and leaves the slot empty, about 1 time in 11.
			randomcar=Random.Range (0,11);
			switch (randomcar) {
			case 1:
				(Instantiate(car1,new Vector3(chosenX,0,i),car1.transform.rotation) as GameObject).transform.Rotate(new Vector3(0,0,0));
				break;
			case 2:
				(Instantiate(car2,new Vector3(chosenX,0,i),car2.transform.rotation) as GameObject).transform.Rotate(new Vector3(0,0,0));
				break;
			case 3:
				(Instantiate(car3,new Vector3(chosenX,0,i),car3.transform.rotation) as GameObject).transform.Rotate(new Vector3(0,0,0));
				break;
			case 4:
				(Instantiate(car4,new Vector3(chosenX,0,i),car4.transform.rotation) as GameObject).transform.Rotate(new Vector3(0,0,0));
				break;
			case 5:
				(Instantiate(car5,new Vector3(chosenX,0,i),car5.transform.rotation) as GameObject).transform.Rotate(new Vector3(0,0,0));
				break;
			case 6:
				(Instantiate(car6,new Vector3(chosenX,0,i),car6.transform.rotation) as GameObject).transform.Rotate(new Vector3(0,0,0));
				break;
			case 7:
				(Instantiate(car7,new Vector3(chosenX,0,i),car7.transform.rotation) as GameObject).transform.Rotate(new Vector3(0,0,0));
				break;
			case 8:
				(Instantiate(car8,new Vector3(chosenX,0,i),car8.transform.rotation) as GameObject).transform.Rotate(new Vector3(0,0,0));
				break;
			case 9:
				(Instantiate(car9,new Vector3(chosenX,0,i),car9.transform.rotation) as GameObject).transform.Rotate(new Vector3(0,0,0));
				break;
			case 10:
				(Instantiate(car10,new Vector3(chosenX,0,i),car10.transform.rotation) as GameObject).transform.Rotate(new Vector3(0,0,0));
				break;
			default:
				break;
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}

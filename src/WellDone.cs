/*
 * Shows the finished race's score, adds it to the saved points total, then returns to car select
 * on Escape or through BackToMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class WellDone : MonoBehaviour {

	public Text scoreLabel;

	// Use this for initialization
	void Start () {
		scoreLabel.text = "You completed the race"+System.Environment.NewLine+"with "+GameInfo.score.ToString()+" points.";
		GameInfo.points+=GameInfo.score;
		// Clearing the score after adding it means a second load of this scene adds nothing more
		// to points.
		GameInfo.score=0;
		GameInfo.SaveGame();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel ("carselect");
		}
	}

	public void BackToMenu() {
		Application.LoadLevel ("carselect");
	}
}

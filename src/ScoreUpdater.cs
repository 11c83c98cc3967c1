using UnityEngine;

public class ScoreUpdater : MonoBehaviour {

	public UnityEngine.UI.Text scoreLabel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Rebuilt every frame from GameInfo.score, with the number on its own line.
		scoreLabel.text = "Score: " + System.Environment.NewLine + GameInfo.score.ToString ();
	}

}

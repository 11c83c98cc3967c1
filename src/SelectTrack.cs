/*
 * Track selection scene: each public LoadTrack method opens its track scene behind a full-screen
 * loading overlay, and Escape returns to car selection.
 */
using UnityEngine;

public class SelectTrack : MonoBehaviour {

	public GUIStyle loadingStyle;
	
	private bool showLoading;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel("carselect");
		}

	}


	void OnGUI(){
		
		if (showLoading) {
			GUI.Box(ScaledRect.Get (0, 0, 800, 480),"",loadingStyle);
		}
		
	}

	public void LoadTrack1(){
		// The flag is set before LoadLevel so that OnGUI can draw the overlay while the track
		// loads.
		showLoading = true;
		Application.LoadLevel ("track1");
	}



	public void LoadTrack2(){
		showLoading = true;
		Application.LoadLevel ("track2");
	}

	public void LoadTrack3(){
		showLoading = true;
		Application.LoadLevel ("track3");
	}

	public void LoadTrack4(){
		showLoading = true;
		Application.LoadLevel ("track4");
	}

	public void LoadTrack5(){
		showLoading = true;
		Application.LoadLevel ("track5");
	}

	public void LoadTrack6(){
		showLoading = true;
		Application.LoadLevel ("track6");
	}
	


}

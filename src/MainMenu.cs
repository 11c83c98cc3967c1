/*
 * Main menu scene: it loads saved progress and chooses touch or keyboard controls from device
 * support. Escape quits, and PlayGame opens car selection behind a loading overlay.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GUIStyle loadingStyle;

	private bool showLoading;

	// Use this for initialization
	void Start () {
		GameInfo.LoadGame ();
		GameInfo.EnableTouchInput = Input.touchSupported;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}

	}

	public void PlayGame(){
		showLoading = true;
		Application.LoadLevel ("carselect");
	}

	void OnGUI(){

		if (showLoading) {
			GUI.Box(ScaledRect.Get (0, 0, 800, 480),"",loadingStyle);
		}

	}

}

/*
 * Runs once at scene start. It reads the car chosen on the selection screen from GameInfo,
 * activates only that car's object among the six public car objects and hides the rest. It then
 * points the main camera's SmoothFollow at that car. Nothing in the class changes state
 * afterwards, so the choice holds for the whole scene.
 */
using UnityEngine;

public class CarActivator : MonoBehaviour {

	public GameObject RazorX17;
	public GameObject WhiteSmoke;
	public GameObject ViperGT;
	public GameObject LightBlade;
	public GameObject PhoenixR4;
	public GameObject BlueDevil;

	// Use this for initialization
	void Start () {

		// Every branch sets all six objects explicitly, so their state in the scene does not
		// matter. A selectedCar value outside the six enum members matches no case, which leaves
		// every car as placed and the camera target unchanged.
		switch(GameInfo.selectedCar){

		case GameInfo.CAR.RAZORX17:
			RazorX17.SetActive (true);
			WhiteSmoke.SetActive (false);
			ViperGT.SetActive (false);
			LightBlade.SetActive (false);
			PhoenixR4.SetActive (false);
			BlueDevil.SetActive (false);
			// This needs a camera tagged MainCamera that carries SmoothFollow; otherwise the
			// assignment throws a NullReferenceException.
			Camera.main.GetComponent<SmoothFollow> ().target = RazorX17.transform;
		break;

		case GameInfo.CAR.WHITESMOKE:
			RazorX17.SetActive (false);
			WhiteSmoke.SetActive (true);
			ViperGT.SetActive (false);
			LightBlade.SetActive (false);
			PhoenixR4.SetActive (false);
			BlueDevil.SetActive (false);
			Camera.main.GetComponent<SmoothFollow> ().target = WhiteSmoke.transform;
		break;

		case GameInfo.CAR.VIPERGT:
			RazorX17.SetActive (false);
			WhiteSmoke.SetActive (false);
			ViperGT.SetActive (true);
			LightBlade.SetActive (false);
			PhoenixR4.SetActive (false);
			BlueDevil.SetActive (false);
			Camera.main.GetComponent<SmoothFollow> ().target = ViperGT.transform;
		break;

		case GameInfo.CAR.LIGHTBLADE:
			RazorX17.SetActive (false);
			WhiteSmoke.SetActive (false);
			ViperGT.SetActive (false);
			LightBlade.SetActive (true);
			PhoenixR4.SetActive (false);
			BlueDevil.SetActive (false);
			Camera.main.GetComponent<SmoothFollow> ().target = LightBlade.transform;
		break;

		case GameInfo.CAR.PHOENIXR4:
			RazorX17.SetActive (false);
			WhiteSmoke.SetActive (false);
			ViperGT.SetActive (false);
			LightBlade.SetActive (false);
			PhoenixR4.SetActive (true);
			BlueDevil.SetActive (false);
			Camera.main.GetComponent<SmoothFollow> ().target = PhoenixR4.transform;
		break;

		case GameInfo.CAR.BLUEDEVIL:
			RazorX17.SetActive (false);
			WhiteSmoke.SetActive (false);
			ViperGT.SetActive (false);
			LightBlade.SetActive (false);
			PhoenixR4.SetActive (false);
			BlueDevil.SetActive (true);
			Camera.main.GetComponent<SmoothFollow> ().target = BlueDevil.transform;
		break;

		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Car selection screen. The arrow buttons step carIndex through the six GameInfo.CAR values with
 * wrap-around, and Update keeps only the matching showroom object active. OnGUI draws the car's
 * name, the wallet, and a select or buy button. Buying deducts the price from GameInfo.points,
 * sets the unlock flag and saves at once. Selecting stores the car in GameInfo.selectedCar and
 * loads map selection under a full-screen loading overlay.
 */
using UnityEngine;

public class SelectCar : MonoBehaviour {

	public GameObject RAZORX17;
	public GameObject WHITESMOKE;
	public GameObject VIPERGT;
	public GameObject LIGHTBLADE;
	public GameObject PHOENIXR4;
	public GameObject BLUEDEVIL;

	public GUIStyle arrowLeft;
	public GUIStyle arrowRight;

	public GUIStyle labelStyle;
	public GUIStyle walletLabelStyle;

	public GUIStyle selectButtonStyle;
	public GUIStyle buyButtonStyle;

	public GUIStyle loadingStyle;

	/// <summary>
	/// The car on show. It starts at RAZORX17 (0) each time the scene loads, because enum fields
	/// default to zero.
	/// </summary>
	private GameInfo.CAR carIndex; 

	private bool showLoading;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI()
	{

		if (GUI.Button (ScaledRect.Get (5, 176, 128, 128), " ", arrowLeft)) {
			// Decrementing from RAZORX17 gives -1, which the check wraps to BLUEDEVIL. Both wraps
			// rely on the enum values being contiguous from 0 to 5.
			carIndex--;
			if(carIndex<0){
				carIndex = GameInfo.CAR.BLUEDEVIL;
			}
		}

		if (GUI.Button (ScaledRect.Get (800-133, 176, 128, 128), " ", arrowRight)) {
			// Stepping past BLUEDEVIL (5) wraps back to RAZORX17 (0).
			carIndex++;
			if(carIndex>GameInfo.CAR.BLUEDEVIL){
				carIndex = GameInfo.CAR.RAZORX17;
			}

		}

		// The wallet reads GameInfo.points on every pass, so a purchase shows immediately.
		GUI.Label (ScaledRect.Get (5, 405, 260, 75), "Wallet: " + System.Environment.NewLine + GameInfo.points + " points", walletLabelStyle);

		switch (carIndex) {
			case GameInfo.CAR.RAZORX17 :

				// RAZORX17 has no price branch, so it can always be selected whatever car1unlocked
				// holds.
				GUI.Label (ScaledRect.Get (300, 420, 200, 60), "Razor X17", labelStyle);
				if(GUI.Button(ScaledRect.Get (600, 380, 200, 100), string.Empty, selectButtonStyle)){
					GameInfo.selectedCar = GameInfo.CAR.RAZORX17;
					showLoading = true;
					// showLoading makes the overlay at the end of OnGUI draw over everything while
					// mapselect loads.
					Application.LoadLevel("mapselect");
				}

		break;

		case GameInfo.CAR.WHITESMOKE :

			GUI.Label (ScaledRect.Get (300, 420, 200, 60), "White Smoke", labelStyle);
				// A locked car shows a price and a buy button in the same spot as the select
				// button. Once the car is bought, the next GUI pass draws select instead.
				if(GameInfo.car2unlocked){
					
					// selectedCar changes only on a select click, so browsing with the arrows
					// leaves the driving scene's car untouched.
					if(GUI.Button(ScaledRect.Get (600, 380, 200, 100), string.Empty, selectButtonStyle)){
						GameInfo.selectedCar = GameInfo.CAR.WHITESMOKE;
						showLoading = true;
						Application.LoadLevel("mapselect");
					}
				}else{

					// Prices rise by 200 per car: 200, 400, 600, 800 and 1000.
					GUI.Label (ScaledRect.Get (300, 5, 200, 60), "Price: 200 points", labelStyle);
					if(GUI.Button(ScaledRect.Get (600, 380, 200, 100), string.Empty, buyButtonStyle)){
						// With too few points the click does nothing. Otherwise the price is
						// deducted, the flag is set, and SaveGame persists both so the purchase
						// survives a restart.
						if(GameInfo.points >= 200){
							GameInfo.points -= 200;
							GameInfo.car2unlocked = true;
							GameInfo.SaveGame();					}
					}



				}
		break;

		case GameInfo.CAR.VIPERGT :

			GUI.Label (ScaledRect.Get (300, 420, 200, 60), "Viper GT", labelStyle);
				if(GameInfo.car3unlocked){
					
					if(GUI.Button(ScaledRect.Get (600, 380, 200, 100), string.Empty, selectButtonStyle)){
						GameInfo.selectedCar = GameInfo.CAR.VIPERGT;
						showLoading = true;
						Application.LoadLevel("mapselect");
					}
				}else{
					
					GUI.Label (ScaledRect.Get (300, 5, 200, 60), "Price: 400 points", labelStyle);
					if(GUI.Button(ScaledRect.Get (600, 380, 200, 100), string.Empty, buyButtonStyle)){
						if(GameInfo.points >= 400){
							GameInfo.points -= 400;
							GameInfo.car3unlocked = true;
							GameInfo.SaveGame();					}
					}
					
				}

		break;

		case GameInfo.CAR.LIGHTBLADE :

			GUI.Label (ScaledRect.Get (300, 420, 200, 60), "Light Blade", labelStyle);
				if(GameInfo.car4unlocked){
					
					if(GUI.Button(ScaledRect.Get (600, 380, 200, 100), string.Empty, selectButtonStyle)){
						GameInfo.selectedCar = GameInfo.CAR.LIGHTBLADE;
						showLoading = true;
						Application.LoadLevel("mapselect");
					}
				}else{
					
					GUI.Label (ScaledRect.Get (300, 5, 200, 60), "Price: 600 points", labelStyle);
					if(GUI.Button(ScaledRect.Get (600, 380, 200, 100), string.Empty, buyButtonStyle)){
						if(GameInfo.points >= 600){
							GameInfo.points -= 600;
							GameInfo.car4unlocked = true;
							GameInfo.SaveGame();					}
					}
					
				}

		break;

		case GameInfo.CAR.PHOENIXR4 :

			GUI.Label (ScaledRect.Get (300, 420, 200, 60), "Phoenix R4", labelStyle);
				if(GameInfo.car5unlocked){
					
					if(GUI.Button(ScaledRect.Get (600, 380, 200, 100), string.Empty, selectButtonStyle)){
						GameInfo.selectedCar = GameInfo.CAR.PHOENIXR4;
						showLoading = true;
						Application.LoadLevel("mapselect");
					}
				}else{
					
					GUI.Label (ScaledRect.Get (300, 5, 200, 60), "Price: 800 points", labelStyle);
					if(GUI.Button(ScaledRect.Get (600, 380, 200, 100), string.Empty, buyButtonStyle)){
						if(GameInfo.points >= 800){
							GameInfo.points -= 800;
							GameInfo.car5unlocked = true;
							GameInfo.SaveGame();					}
					}
					
				}

		break;

		case GameInfo.CAR.BLUEDEVIL :

			GUI.Label (ScaledRect.Get (300, 420, 200, 60), "Blue Devil", labelStyle);
				if(GameInfo.car6unlocked){
					
					if(GUI.Button(ScaledRect.Get (600, 380, 200, 100), string.Empty, selectButtonStyle)){
						GameInfo.selectedCar = GameInfo.CAR.BLUEDEVIL;
						showLoading = true;
						Application.LoadLevel("mapselect");
					}
				}else{
					
					GUI.Label (ScaledRect.Get (300, 5, 200, 60), "Price: 1000 points", labelStyle);
					if(GUI.Button(ScaledRect.Get (600, 380, 200, 100), string.Empty, buyButtonStyle)){
						if(GameInfo.points >= 1000){
							GameInfo.points -= 1000;
							GameInfo.car6unlocked = true;
							GameInfo.SaveGame();					}
					}
					
				}

		break;



		}

		// Drawn last, so it covers the arrows, labels and buttons.
		if (showLoading) {
			GUI.Box(ScaledRect.Get (0, 0, 800, 480),"",loadingStyle);
		}





	}

	// Update is called once per frame
	void Update () {

		// Escape returns to the main menu; GetKeyDown fires once per press.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("mainmenu");
		}

		// Runs every frame, so the showroom always mirrors carIndex. Each branch sets all six
		// objects, leaving only the matching one active.
		switch (carIndex) {

		case GameInfo.CAR.RAZORX17:
			RAZORX17.SetActive(true);
			WHITESMOKE.SetActive(false);
			VIPERGT.SetActive(false);
			LIGHTBLADE.SetActive(false);
			PHOENIXR4.SetActive(false);
			BLUEDEVIL.SetActive(false);
		break;

		case GameInfo.CAR.WHITESMOKE:
			RAZORX17.SetActive(false);
			WHITESMOKE.SetActive(true);
			VIPERGT.SetActive(false);
			LIGHTBLADE.SetActive(false);
			PHOENIXR4.SetActive(false);
			BLUEDEVIL.SetActive(false);
		break;

		case GameInfo.CAR.VIPERGT:
			RAZORX17.SetActive(false);
			WHITESMOKE.SetActive(false);
			VIPERGT.SetActive(true);
			LIGHTBLADE.SetActive(false);
			PHOENIXR4.SetActive(false);
			BLUEDEVIL.SetActive(false);
		break;

		case GameInfo.CAR.LIGHTBLADE:
			RAZORX17.SetActive(false);
			WHITESMOKE.SetActive(false);
			VIPERGT.SetActive(false);
			LIGHTBLADE.SetActive(true);
			PHOENIXR4.SetActive(false);
			BLUEDEVIL.SetActive(false);
		break;

		case GameInfo.CAR.PHOENIXR4:
			RAZORX17.SetActive(false);
			WHITESMOKE.SetActive(false);
			VIPERGT.SetActive(false);
			LIGHTBLADE.SetActive(false);
			PHOENIXR4.SetActive(true);
			BLUEDEVIL.SetActive(false);
		break;

		case GameInfo.CAR.BLUEDEVIL:
			RAZORX17.SetActive(false);
			WHITESMOKE.SetActive(false);
			VIPERGT.SetActive(false);
			LIGHTBLADE.SetActive(false);
			PHOENIXR4.SetActive(false);
			BLUEDEVIL.SetActive(true);
		break;

		}





	}
}

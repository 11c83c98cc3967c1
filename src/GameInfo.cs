/*
 * Holds static state shared across scenes: the score, the point wallet, the chosen car, the unlock
 * flags and the input mode. LoadGame and SaveGame mirror the points, the car choice and the unlock
 * flags to PlayerPrefs. SaveGame does not store the score or the input mode.
 */
using UnityEngine;

public static class GameInfo {

	public static int score;
	public static int points;
	public static CAR selectedCar;
	public static bool car1unlocked = true;
	public static bool car2unlocked;
	public static bool car3unlocked;
	public static bool car4unlocked;
	public static bool car5unlocked;
	public static bool car6unlocked;
	public static bool EnableTouchInput;

	public static void LoadGame() {
		points = PlayerPrefs.GetInt ("points");
		// Missing keys read as 0, so a first run gets RAZORX17 and every flag false, car1unlocked
		// included.
		selectedCar = (CAR)PlayerPrefs.GetInt ("selectedCar");
		car1unlocked = (PlayerPrefs.GetInt ("car1unlocked") == 1) ? true : false;
		car2unlocked = (PlayerPrefs.GetInt ("car2unlocked") == 1) ? true : false;
		car3unlocked = (PlayerPrefs.GetInt ("car3unlocked") == 1) ? true : false;
		car4unlocked = (PlayerPrefs.GetInt ("car4unlocked") == 1) ? true : false;
		car5unlocked = (PlayerPrefs.GetInt ("car5unlocked") == 1) ? true : false;
		car6unlocked = (PlayerPrefs.GetInt ("car6unlocked") == 1) ? true : false;
	}

	public static void SaveGame() {
		PlayerPrefs.SetInt ("points", points);
		PlayerPrefs.SetInt ("selectedCar", (int)selectedCar);
		// Flags are stored as 1 or 0, and LoadGame treats only 1 as true.
		PlayerPrefs.SetInt ("car1unlocked", ((car1unlocked)?1:0));
		PlayerPrefs.SetInt ("car2unlocked", ((car2unlocked)?1:0));
		PlayerPrefs.SetInt ("car3unlocked", ((car3unlocked)?1:0));
		PlayerPrefs.SetInt ("car4unlocked", ((car4unlocked)?1:0));
		PlayerPrefs.SetInt ("car5unlocked", ((car5unlocked)?1:0));
		PlayerPrefs.SetInt ("car6unlocked", ((car6unlocked)?1:0));
	}

	/// <summary>
	/// These int values are what SaveGame stores and what SelectCar steps through and wraps at, so
	/// reordering them changes what a saved choice means.
	/// </summary>
	public enum CAR{

		RAZORX17 = 0,
		WHITESMOKE = 1,
		VIPERGT = 2,
		LIGHTBLADE = 3,
		PHOENIXR4 = 4,
		BLUEDEVIL = 5,

	}

}

/*
 * Plays each part of the game through Example's scenes and commands, as a user would type them,
 * then checks GameInfo, the saved file, the objects and the GUI calls of the last frame. All
 * engine and game state is static, so tests run one at a time, and the constructor, which xUnit
 * runs once per test, resets that state and opens the main menu. Helpers find objects by exact
 * name, GUI calls by substring and labels with line breaks as "|". The last tests check the rules
 * those jobs rest on: wrapping, torque limits, road edges and an unknown car.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job of the game through the example's scenes, typed as a user of the example would.
/// </summary>
public class Jobs {

	/// <summary>
	/// GetTempFileName makes a new empty file, so each test starts with no saved game and GetInt
	/// reads 0 for any key.
	/// </summary>
	public Jobs () {
		PlayerPrefs.path = Path.GetTempFileName ();
		GameInfo.score = 0;
		GameInfo.points = 0;
		GameInfo.selectedCar = GameInfo.CAR.RAZORX17;
		GameInfo.car1unlocked = true;
		GameInfo.car2unlocked = GameInfo.car3unlocked = GameInfo.car4unlocked = GameInfo.car5unlocked = GameInfo.car6unlocked = false;
		GameInfo.EnableTouchInput = Input.touchSupported = Application.quitting = false;
		Input.acceleration = new Vector3 ();
		Screen.width = 800;
		Screen.height = 480;
		Example.Register ();
		// The menu's Start has not run yet; it runs in the first frame that a test asks for.
		PlayerLoop.LoadLevel ("mainmenu");
	}

	static void Run (params string[] lines) {
		foreach (string line in lines) {
			Example.Run (line);
		}
	}

	/// <summary>
	/// Matches the exact name and includes inactive objects, unlike Example's Find; it returns null
	/// when there is none, which the Victim test relies on.
	/// </summary>
	static GameObject Find (string name) {
		return PlayerLoop.objects.Find (o => o.name == name);
	}

	static bool Drawn (string text) {
		return GUI.drawn.Exists (d => d.Contains (text));
	}

	/// <summary>
	/// Line breaks become "|" so expected texts don't depend on the platform's newline.
	/// </summary>
	static string Text (string name) {
		return Find (name).GetComponent<Text> ().text.Replace (Environment.NewLine, "|");
	}

	/// <summary>
	/// Skips the menus: it loads track1 at once, then one frame runs every Start, which leaves only
	/// the chosen car active.
	/// </summary>
	static void Race (GameInfo.CAR car) {
		GameInfo.selectedCar = car;
		PlayerLoop.LoadLevel ("track1");
		Run ("frames");
	}

	static CarControl Car () {
		return GameObject.FindWithTag ("Player").GetComponent<CarControl> ();
	}

	[Fact]
	public void MainMenu_reads_the_saved_game_plays_and_quits () {
		PlayerPrefs.SetInt ("points", 300);
		PlayerPrefs.SetInt ("selectedCar", 2);
		PlayerPrefs.SetInt ("car3unlocked", 1);
		Run ("press Play");
		Assert.Equal (300, GameInfo.points);
		Assert.Equal (GameInfo.CAR.VIPERGT, GameInfo.selectedCar);
		Assert.True (GameInfo.car3unlocked);
		Assert.True (Drawn ("Box (0, 0, 800, 480) \"\" loadingStyle"));
		Assert.Equal ("carselect", Application.loadedLevelName);
		// Two commands give two key-downs: the first goes back from carselect to the menu, and the
		// second quits from there.
		Run ("key Escape", "key Escape");
		Assert.True (Application.quitting);
	}

	[Fact]
	public void SelectCar_arrows_move_the_preview () {
		// A tap on the right half moves to the next car; the preview object switches on the frame
		// after.
		Run ("press Play", "tap 700 200");
		Assert.True (Drawn ("\"White Smoke\""));
		Run ("frames");
		Assert.Equal (new[] { "WHITESMOKE" }, Enum.GetNames (typeof (GameInfo.CAR)).Where (car => Find (car).activeSelf));
	}

	[Fact]
	public void SelectCar_wallet_shows_the_live_balance () {
		Run ("press Play", "frames");
		Assert.True (Drawn ("\"Wallet: " + Environment.NewLine + "0 points\""));
		GameInfo.points = 250;
		Run ("frames");
		Assert.True (Drawn ("\"Wallet: " + Environment.NewLine + "250 points\""));
	}

	[Fact]
	public void SelectCar_buys_a_locked_car_and_saves () {
		// 500 points buy White Smoke at 200, leaving 300, which is saved at once along with the
		// unlock.
		PlayerPrefs.SetInt ("points", 500);
		Run ("press Play", "tap 700 200");
		Assert.True (Drawn ("\"Price: 200 points\""));
		Assert.True (Drawn ("buyButtonStyle"));
		// 700, 430 lies in the bottom-right button, (600, 380, 200, 100) at 800 by 480, styled Buy
		// for a locked car and Select once bought.
		Run ("tap 700 430", "frames");
		Assert.Equal (300, GameInfo.points);
		Assert.True (GameInfo.car2unlocked);
		Assert.Equal (300, PlayerPrefs.GetInt ("points"));
		Assert.Equal (1, PlayerPrefs.GetInt ("car2unlocked"));
		Assert.True (Drawn ("selectButtonStyle"));
	}

	[Fact]
	public void SelectCar_chooses_an_unlocked_car_or_goes_back () {
		PlayerPrefs.SetInt ("car3unlocked", 1);
		Run ("press Play", "tap 700 200", "tap 700 200", "tap 700 430");
		Assert.Equal (GameInfo.CAR.VIPERGT, GameInfo.selectedCar);
		Assert.True (Drawn ("loadingStyle"));
		Assert.Equal ("mapselect", Application.loadedLevelName);
		PlayerLoop.LoadLevel ("carselect");
		// Escape held three frames is one key-down, so the scene goes back only once and the menu
		// does not quit.
		Run ("key Escape 3");
		Assert.Equal ("mainmenu", Application.loadedLevelName);
		Assert.False (Application.quitting);
	}

	[Fact]
	public void SelectTrack_opens_a_track_or_goes_back () {
		PlayerLoop.LoadLevel ("mapselect");
		Run ("press Track4");
		Assert.True (Drawn ("Box (0, 0, 800, 480) \"\" loadingStyle"));
		Assert.Equal ("track4", Application.loadedLevelName);
		PlayerLoop.LoadLevel ("mapselect");
		Run ("key Escape 3");
		Assert.Equal ("carselect", Application.loadedLevelName);
	}

	[Fact]
	public void CarActivator_shows_the_selected_car_and_the_camera_follows_it () {
		Race (GameInfo.CAR.PHOENIXR4);
		Assert.Equal (new[] { "PhoenixR4" }, PlayerLoop.objects.Where (o => o.activeSelf && o.tag == "Player").Select (o => o.name));
		Assert.Same (Find ("PhoenixR4").transform, Camera.main.GetComponent<SmoothFollow> ().target);
	}

	[Fact]
	public void CarControl_drives_by_keyboard () {
		// RazorX17 starts unlocked, so the tap selects it; UpArrow with LeftArrow for two frames
		// gives torque 1000 on every wheel, the engine sound and -30 steering on the front wheels
		// only.
		Run ("press Play", "tap 700 430", "press Track1", "key UpArrow+LeftArrow 2");
		CarControl car = Car ();
		Assert.All (new[] { car.wheelFL, car.wheelFR, car.wheelRL, car.wheelRR }, w => Assert.Equal (1000, w.motorTorque));
		Assert.True (car.GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (-30, car.wheelFL.steerAngle);
		Assert.Equal (-30, car.wheelFR.steerAngle);
		Assert.Equal (0, car.wheelRL.steerAngle);
		// Without UpArrow, torque at 120 rpm is 500 and the sound stops. The rear mesh turned 14.4
		// degrees, which is 120 / 60 × 360 × 0.02 for one frame.
		Run ("rpm 120", "key RightArrow");
		Assert.False (car.GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (30, car.wheelFL.steerAngle);
		Assert.Equal (500, car.wheelRL.motorTorque);
		Assert.Equal (14.4f, car.wheelRLTrans.eulerAngles.x, 3);
		Run ("key Escape");
		Assert.Equal ("carselect", Application.loadedLevelName);
	}

	[Fact]
	public void CarControl_drives_by_touch () {
		Input.touchSupported = true;
		// Holding 700, 200 falls in the up arrow (640, 160, 160, 160), and tilt 0.25 steers 15
		// degrees.
		Run ("press Play", "tap 700 430", "press Track1", "tilt 0.25", "hold 700 200 2");
		CarControl car = Car ();
		Assert.True (Drawn ("RepeatButton (640, 160, 160, 160) \"\" btnArrowUp alpha 0.6"));
		Assert.True (Drawn ("RepeatButton (640, 320, 160, 160) \"\" btnArrowDown alpha 0.6"));
		Assert.Equal (1000, car.wheelRR.motorTorque);
		Assert.True (car.GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (15, car.wheelFL.steerAngle);
		// 700, 400 falls in the down arrow (640, 320, 160, 160).
		Run ("rpm 200", "hold 700 400 2");
		Assert.Equal (500, car.wheelRR.motorTorque);
		Run ("rpm 500", "hold 700 400 2");
		Assert.Equal (-1000, car.wheelRR.motorTorque);
		Assert.False (car.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void AntirollBar_pushes_grounded_wheels_apart () {
		Race (GameInfo.CAR.RAZORX17);
		// FL at y 0.45 is grounded (at most 0.7) while RR at y 1 is not, so three forces come out:
		// two from the front bar and one from the rear bar, for RL. Rigidbody keeps only the last
		// frame's forces.
		Run ("move RazorX17.wheelFL 61.5 0.45 17.8", "move RazorX17.wheelRR 63.1 1 15.2", "frames");
		List<Vector3> forces = Find ("RazorX17").GetComponent<Rigidbody> ().forces;
		Assert.Equal (new[] { 1666.67f, -1666.67f, 2500 }, forces.Select (f => (float)Math.Round (f.y, 2)));
	}

	[Fact]
	public void SmoothFollow_eases_behind_and_above_the_target () {
		Race (GameInfo.CAR.RAZORX17);
		Run ("move RazorX17 62.3 1 40", "frames");
		Transform camera = Camera.main.transform;
		Assert.Equal (34, camera.position.z, 3);
		Assert.Equal (2.04f, camera.position.y, 3);
		Assert.Equal (62.3f, camera.position.x, 3);
		Assert.Equal (0, camera.eulerAngles.y, 3);
	}

	[Fact]
	public void Traffic_drives_scores_when_passed_and_ends_the_race_when_hit () {
		Race (GameInfo.CAR.RAZORX17);
		// Each clone is in lane x 58 or 62.5, at z 200.06 plus a multiple of 45.
		List<GameObject> traffic = PlayerLoop.objects.FindAll (o => o.name.StartsWith ("TrafficCar"));
		Assert.All (traffic, o => Assert.Contains (o.transform.position.x, new[] { 58, 62.5f }));
		Assert.All (traffic, o => Assert.Equal (0.06f, (o.transform.position.z - 200) % 45, 3));
		Assert.InRange (traffic.Count, 1, 63);
		int passed = traffic.Count (o => o.transform.position.z < 390);
		// With the player at z 400, each car behind z 390 scores 3 and leaves the scene.
		Run ("move RazorX17 62.3 0 400", "frames");
		Assert.Equal (3 * passed, GameInfo.score);
		Assert.Equal (traffic.Count - passed, PlayerLoop.objects.Count (o => o.name.StartsWith ("TrafficCar")));
		// The prefix reaches the first active clone, because the templates are never in the scene.
		Run ("hit TrafficCar");
		Assert.Equal ("welldone", Application.loadedLevelName);
	}

	[Fact]
	public void Checkpoint_puts_the_race_back_to_its_start () {
		Race (GameInfo.CAR.RAZORX17);
		// With no target the camera stays put, as the last test shows, so its reset position can
		// be read after the frame.
		Camera.main.GetComponent<SmoothFollow> ().target = null;
		int traffic = PlayerLoop.objects.Count (o => o.name.StartsWith ("TrafficCar"));
		Run ("move RazorX17 60 0 2995", "hit Checkpoint");
		Assert.Equal ("(62.30, 0.00, 16.50)", Find ("RazorX17").transform.position.ToString ());
		Assert.Equal ("(60.90, 2.00, 8.80)", Camera.main.transform.position.ToString ());
		Assert.True (PlayerLoop.objects.Count (o => o.name.StartsWith ("TrafficCar")) > traffic);
	}

	[Fact]
	public void Obstacle_ends_the_race () {
		Race (GameInfo.CAR.RAZORX17);
		Run ("hit Obstacle");
		Assert.Equal ("welldone", Application.loadedLevelName);
	}

	[Fact]
	public void PoliceWarning_plays_each_time () {
		Race (GameInfo.CAR.RAZORX17);
		AudioSource siren = Find ("Police").GetComponent<AudioSource> ();
		Run ("hit Police");
		Assert.True (siren.isPlaying);
		siren.Pause ();
		Run ("hit Police");
		Assert.True (siren.isPlaying);
	}

	[Fact]
	public void Victim_scores_and_leaves_a_dead_man () {
		Race (GameInfo.CAR.RAZORX17);
		// The test expects 5 points, the Victim gone at the frame's end, and a DeadMan clone 0.4
		// above its place that plays one of the template's clips.
		Run ("hit Victim");
		Assert.Equal (5, GameInfo.score);
		Assert.Null (Find ("Victim"));
		GameObject man = Find ("DeadMan(Clone)");
		Assert.Equal ("(58.00, 0.40, 100.00)", man.transform.position.ToString ());
		AudioClip clip = Assert.Single (man.GetComponent<AudioSource> ().played);
		Assert.Contains (clip, typeof (DeadMan).GetFields ().Select (f => f.GetValue (man.GetComponent<DeadMan> ())));
	}

	[Fact]
	public void ScoreUpdater_shows_the_score () {
		Race (GameInfo.CAR.RAZORX17);
		GameInfo.score = 42;
		Run ("frames");
		Assert.Equal ("Score: |42", Text ("Score"));
	}

	[Fact]
	public void WellDone_adds_the_score_to_the_points_and_goes_back () {
		// Finishing adds the race score to the points and saves them; both Back and Escape then
		// lead to car select.
		GameInfo.score = 20;
		GameInfo.points = 100;
		PlayerLoop.LoadLevel ("welldone");
		Run ("frames");
		Assert.Equal ("You completed the race|with 20 points.", Text ("WellDone"));
		Assert.Equal (120, GameInfo.points);
		Assert.Equal (0, GameInfo.score);
		Assert.Equal (120, PlayerPrefs.GetInt ("points"));
		Run ("press Back");
		Assert.Equal ("carselect", Application.loadedLevelName);
		PlayerLoop.LoadLevel ("welldone");
		Run ("key Escape 3");
		Assert.Equal ("carselect", Application.loadedLevelName);
	}

	[Fact]
	public void GameInfo_saved_game_survives_a_restart () {
		GameInfo.points = 700;
		GameInfo.selectedCar = GameInfo.CAR.LIGHTBLADE;
		GameInfo.car4unlocked = true;
		GameInfo.SaveGame ();
		string saved = PlayerPrefs.path;
		// A new Jobs resets the static state and points to another empty file, so the old path is
		// restored before the frame in which the menu reads the saved game.
		new Jobs ();
		PlayerPrefs.path = saved;
		Run ("frames");
		Assert.Equal (700, GameInfo.points);
		Assert.Equal (GameInfo.CAR.LIGHTBLADE, GameInfo.selectedCar);
		Assert.True (GameInfo.car4unlocked);
		Assert.False (GameInfo.car5unlocked);
	}

	[Fact]
	public void ScaledRect_scales_the_layout_to_the_screen () {
		Screen.width = 1200;
		Screen.height = 960;
		// At 1200 by 960 the layout scales 1.5 across and 2 down: (600, 380, 200, 100) becomes
		// (900, 760, 300, 200), and a tap at 1000, 860 still hits it.
		Run ("press Play", "tap 1000 860");
		Assert.True (Drawn ("Button (900, 760, 300, 200) \"\" selectButtonStyle"));
		Assert.Equal ("mapselect", Application.loadedLevelName);
	}

	// The rules that the jobs rest on.

	[Fact]
	public void SelectCar_wraps_both_ways_and_a_short_wallet_buys_nothing () {
		// Left from Razor X17 wraps to Blue Devil and right wraps back; the wallet ends at 0, so
		// White Smoke at 200 stays locked.
		GameInfo.points = 100;
		Run ("frames", "press Play", "tap 20 200");
		Assert.True (Drawn ("\"Blue Devil\""));
		Run ("tap 700 200");
		Assert.True (Drawn ("\"Razor X17\""));
		Run ("tap 700 200", "tap 700 430", "frames");
		Assert.Equal (0, GameInfo.points);
		Assert.False (GameInfo.car2unlocked);
		Assert.True (Drawn ("buyButtonStyle"));
		Assert.Equal (0, PlayerPrefs.GetInt ("points"));
	}

	/// <summary>
	/// Sets the rpm, runs one frame, then runs the input command and reads the rear-left torque.
	/// </summary>
	static float Torque (string rpm, string input) {
		Run ("rpm " + rpm, "frames", input);
		return Car ().wheelRL.motorTorque;
	}

	[Fact]
	public void CarControl_torque_follows_the_speed () {
		Race (GameInfo.CAR.RAZORX17);
		Assert.Equal (500, Torque ("200", "frames"));
		Assert.Equal (0, Torque ("209", "frames"));
		Assert.Equal (-1000, Torque ("209", "key DownArrow"));
		Assert.Equal (500, Torque ("100", "key DownArrow"));
		Race (GameInfo.CAR.BLUEDEVIL);
		Assert.Equal (500, Torque ("500", "frames"));
		Assert.Equal (0, Car ().wheelFLTrans.eulerAngles.x);
	}

	[Fact]
	public void CarControl_keeps_the_car_between_the_road_edges () {
		Race (GameInfo.CAR.RAZORX17);
		Transform car = Car ().transform;
		foreach (float x in new[] { 80, 40f }) {
			car.rotation = Quaternion.Euler (0, 30, 0);
			Run ("move RazorX17 " + x + " 0 30", "frames");
			Assert.Equal (x > 60 ? 70.5f : 49.5f, car.position.x);
			Assert.Equal (0, car.eulerAngles.y, 3);
		}
	}

	[Fact]
	public void An_unknown_saved_car_leaves_the_cars_and_the_camera_as_they_are () {
		Race ((GameInfo.CAR)9);
		Assert.All (Example.cars, car => Assert.True (Find (car).activeSelf));
		Assert.Null (Camera.main.GetComponent<SmoothFollow> ().target);
		Assert.Equal ("(60.90, 2.00, 8.80)", Camera.main.transform.position.ToString ());
	}
}

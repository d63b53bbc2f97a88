/*
 * Plays each level the way a player would, through the Game and Host helpers: start a scene, tap
 * labels or textures, hold touches and run frames, then check what is drawn, which level is
 * loaded, the car's state and the stored best times. Every test opens with Game.start, which sets
 * the scene it plays, so no test depends on another. Best times are read and written through
 * PlayerPrefs keys named timeLeft plus a level number. Most tests end by asserting that
 * Host.errors is empty, so any error logged during the run fails them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One short test for each part of the game a player reaches, played through the example's levels.
public class PlayTests
{
	// Page 2 of a level menu: each best time stands under its own picture.
	static void page_2_best_times ()
	{
		// The keys timeLeft4, 5 and 6 belong to Truck in City, Sport Car and Turn & Park, as the
		// pairs below check, and the frame lets the menu draw them before the labels are compared.
		PlayerPrefs.SetInt ("timeLeft4", 44);
		PlayerPrefs.SetInt ("timeLeft5", 55);
		PlayerPrefs.SetInt ("timeLeft6", 66);
		Game.frames (1);
		// Equal x positions mean each best-time label sits in its level's column, so a swapped key
		// would show 55s under the wrong picture.
		foreach (var (level, best) in new [] { ("Truck in City", "44s"), ("Sport Car", "55s"), ("Turn & Park", "66s") })
			Assert.Equal (Game.drawn (level).rect.x, Game.drawn ("Your best:\n" + best).rect.x);
	}

	[Fact]
	public void level_menu_shows_best_times_pages_and_loads_levels ()
	{
		// With menu: true, secondScene opens on its level menu instead of its challenge screen.
		Game.start ("secondScene", menu: true);
		// Only timeLeft2 is set, so Parallel parking shows 42s while the other two page-1 levels
		// still show the dash for no best time.
		PlayerPrefs.SetInt ("timeLeft2", 42);
		Game.frames (1);
		Assert.True (Game.shows ("Choose the level:"));
		Assert.Equal (Game.drawn ("Parallel parking").rect.x, Game.drawn ("Your best:\n42s").rect.x);
		Assert.Equal (2, Host.gui.Count (d => d.text == "Your best:\n-"));
		Game.tap ("NEXT");
		page_2_best_times ();
		Assert.True (Game.shows ("BACK"));
		// The tap shows Loading... and switches the loaded level at once, but the level's own
		// start text appears only after one more frame.
		Game.tap ("Truck in City");
		Assert.True (Game.shows ("Loading..."));
		Assert.Equal ("truck_in_city", Application.loadedLevelName);
		Game.frames (1);
		Assert.True (Game.shows ("City Truck parking in 2 minutes"));
		// The level menus of truck_in_city and of the free-mode challenge, then FREE MODE.
		Game.tap ("Other Levels");
		Game.tap ("NEXT");
		page_2_best_times ();
		// The free-mode challenge's menu opens on page 2.
		Game.start ("free_mode", free_or_not: 1);
		Game.tap ("Other Levels");
		page_2_best_times ();
		// Sport Car loads the scene named 5, so a level's label and its scene name differ.
		Game.tap ("Sport Car");
		Assert.Equal ("5", Application.loadedLevelName);
		Game.start ("secondScene", menu: true);
		// FREE MODE is reached from page 2 of the menu.
		Game.tap ("NEXT");
		Game.tap ("FREE MODE");
		Assert.Equal ("free_mode", Application.loadedLevelName);
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void challenge_starts_pauses_resumes_and_returns_to_the_menu ()
	{
		// Without menu: true, secondScene opens on its challenge text and waits for Accept
		// challenge!.
		Game.start ("secondScene");
		Assert.True (Game.shows ("Make a Parallel parking in minute"));
		Game.tap ("Accept challenge!");
		// The asserts tie 60 frames to one second: 60 frames after accepting, 59 s of the 60 s
		// limit remain.
		Game.frames (60);
		Assert.True (Game.shows ("Left:59 s"));
		Game.tap_texture ("MENU");
		// If the clock kept running through the 100 paused frames it would reach 57 s, so this
		// checks that the pause stops it.
		Game.frames (100);
		Assert.True (Game.shows ("Resume"));
		Assert.False (Game.shows ("Left:57 s"));
		Game.tap ("Resume");
		// After Resume, 50 more frames show 58 s: only the 110 running frames have counted.
		Game.frames (50);
		Assert.True (Game.shows ("Left:58 s"));
		Game.tap_texture ("MENU");
		Game.tap ("Other Levels");
		Game.frames (1);
		Assert.True (Game.shows ("Choose the level:"));
		Game.start ("secondScene");
		Game.tap ("Accept challenge!");
		Game.tap_texture ("MENU");
		// Exit on the pause menu makes the host quit.
		Game.tap ("Exit");
		Assert.True (Host.quit);
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void touch_controls_drive_brake_shift_and_steer ()
	{
		Game.start ("unitycar222");
		Vector3 start = Levels.player.transform.position;
		// Before Accept challenge!, throttle shifts into gear 1 but does not move the car.
		Game.hold_texture ("throttle", 20);
		Assert.Equal (1, Game.drivetrain.gear);
		Assert.Equal (start, Levels.player.transform.position);
		Game.tap ("Accept challenge!");
		GUITexture throttle = Game.find ("throttle").GetComponent<GUITexture> ();
		// The texture's screenRect y is flipped against Screen.height before it is used as a touch
		// position.
		Host.hold (throttle.screenRect.center.x, Screen.height - throttle.screenRect.center.y);
		Game.frames (100);
		// A held button draws with alpha 0.2 and goes back to 0.3 once released.
		Assert.Equal (0.2f, throttle.color.a);
		Host.release ();
		Game.frames (2);
		Assert.Equal (0.3f, throttle.color.a);
		Assert.True (Game.drivetrain.velo > 10);
		float moved = Vector3.Distance (start, Levels.player.transform.position);
		Assert.True (moved > 10);
		float speed = Game.drivetrain.velo;
		// Twenty frames of brake must cut the speed by more than 5.
		Game.hold_texture ("brake", 20);
		Assert.True (Game.drivetrain.velo < speed - 5);
		// The car is braked to a stop before two gear-down taps put it in gear 0, where throttle
		// moves it backwards: its travel against its forward axis is below -1.
		Game.hold_texture ("brake", 100);
		Game.tap_texture ("gear down");
		Game.tap_texture ("gear down");
		Assert.Equal (0, Game.drivetrain.gear);
		Vector3 before = Levels.player.transform.position;
		Game.hold_texture ("throttle", 50);
		Assert.True (Vector3.Dot (Levels.player.transform.position - before, Levels.player.transform.forward) < -1);

		float heading = Levels.player.transform.eulerAngles.y;
		MobileCarController m = Levels.player.GetComponent<MobileCarController> ();
		// Game.wheel with 420 turns the steering wheel to -90 degrees and with 140 to +90; after
		// each release the wheel springs back to 0 within 40 frames.
		Game.wheel (420);
		Game.frames (30);
		Assert.Equal (-90, m.steeringWheelsteerAngle, 1);
		Assert.NotEqual (heading, Levels.player.transform.eulerAngles.y, 1);
		Host.release ();
		Game.frames (40);
		Assert.Equal (0, m.steeringWheelsteerAngle);
		Game.wheel (140);
		Assert.Equal (90, m.steeringWheelsteerAngle, 1);
		Host.release ();
		Game.frames (40);
		Assert.Equal (0, m.steeringWheelsteerAngle);
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void parking_in_all_cubes_wins_and_keeps_the_best_time ()
	{
		Game.start ("secondScene");
		Game.tap ("Accept challenge!");
		// After 250 frames all four cubes are entered together, and the finish text reports 5s.
		Game.frames (250);
		foreach (string cube in new [] { "Cube1", "Cube2", "Cube3", "Cube4" })
			Game.enter (cube);
		Game.frames (1);
		Assert.True (Game.shows ("You have done it in 5s"));
		// A win prints the interstitial ad line.
		Assert.Contains ("[ad] interstitial", Game.printed.ToString ());
		Game.tap ("Other Levels");
		// The new best time is under timeLeft2 once Other Levels is tapped, and the menu shows it
		// a frame later.
		Assert.Equal (5, PlayerPrefs.GetInt ("timeLeft2"));
		Game.frames (1);
		Assert.True (Game.shows ("Your best:\n5s"));
	}

	[Fact]
	public void cameras_cycle_with_c_and_switch_for_reverse ()
	{
		Game.start ("unitycar222");
		Game.tap ("Accept challenge!");
		CarCamerasController cameras = Levels.camera.GetComponent<CarCamerasController> ();
		CarCameras carCameras = Levels.camera.GetComponent<CarCameras> ();
		// This level starts on camera index 3; five C presses bring it back to 3, passing 4 after
		// one press and 1 after three.
		Assert.Equal (3, cameras.i);
		Host.key ("C");
		Game.frames (1);
		Assert.Equal (4, cameras.i);
		Assert.Equal ("Fixed_Camera_2", carCameras.target.name);
		Host.key ("C");
		Game.frames (1);
		Host.key ("C");
		Game.frames (1);
		Assert.Equal (1, cameras.i);
		Host.key ("C");
		Game.frames (1);
		Host.key ("C");
		Game.frames (1);
		Assert.Equal (3, cameras.i);

		// Two gear-down taps reach reverse, and within 15 frames the view moves to index 4 with
		// the reverse lights on; gear up goes back to index 3 and the smooth look-at camera.
		Game.tap_texture ("gear down");
		Game.tap_texture ("gear down");
		Game.frames (15);
		Assert.Equal (4, cameras.i);
		Assert.True (cameras.light2.activeSelf);
		Assert.True (Game.find ("Spotlight5").GetComponent<Light> ().enabled);
		Game.tap_texture ("gear up");
		Game.frames (1);
		Assert.Equal (3, cameras.i);
		Assert.Equal (CarCameras.Cameras.SmoothLookAt, carCameras.mycamera);

		// A restart in reverse puts the car in gear 2: the next reverse switches again.
		Game.tap_texture ("gear down");
		Game.tap_texture ("gear down");
		// Entering restrict while in reverse restarts the car.
		Game.enter ("restrict");
		Game.frames (15);
		Assert.Equal (3, cameras.i);
		Game.tap_texture ("gear down");
		Game.tap_texture ("gear down");
		Game.frames (15);
		Assert.Equal (4, cameras.i);
		// The third level opens on camera index 2.
		Game.start ("third");
		Assert.Equal (2, Levels.camera.GetComponent<CarCamerasController> ().i);
	}

	[Fact]
	public void traffic_in_second_scene_turns_and_comes_back_with_a_new_body ()
	{
		Game.start ("secondScene");
		Game.tap ("Accept challenge!");
		// The Mini Cooper is the traffic car spawned in secondScene, and its last child transform
		// is taken as its body.
		GameObject mini = Game.find ("Mini Cooper(Clone)");
		MouseCarController driver = mini.GetComponent<MouseCarController> ();
		string body = mini.transform.GetComponentsInChildren<Transform> ().Last ().name;
		// Frame-limited loops wait until the car has changed target, then the state is asserted.
		for (int n = 0; n < 500 && driver.target_1.name != "target_2"; n++)
			Game.frames (1);
		Assert.Equal ("target_2", driver.target_1.name);
		// Once the car is back below z 10 it is heading for target again, and a frame later it
		// carries exactly one cloned body.
		for (int n = 0; n < 300 && mini.transform.position.z > 50; n++)
			Game.frames (1);
		Assert.True (mini.transform.position.z < 10);
		Assert.Equal ("target", driver.target_1.name);
		Game.frames (1);
		Assert.Single (mini.transform.GetComponentsInChildren<Transform> (), t => t.name.EndsWith ("(Clone)") && t != mini.transform);
		float back = mini.transform.position.z;
		Game.frames (100);
		// It then drives on, its z rising by more than 1 in 100 frames.
		Assert.True (mini.transform.position.z > back + 1);
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void truck_in_city_wins_with_all_six_cubes ()
	{
		Game.start ("truck_in_city");
		Game.tap ("Accept challenge!");
		float heading = Levels.player.transform.eulerAngles.y;
		Game.wheel (140);
		// Ninety-nine frames of throttle on a full right wheel leave 118 s of the two minutes and
		// turn the truck without damaging it.
		Game.hold_texture ("throttle", 99);
		Host.release ();
		Assert.True (Game.shows ("Left:118 s"));
		Assert.False (Game.shows ("Truck Damaged"));
		Assert.NotEqual (heading, Levels.player.transform.eulerAngles.y, 5);
		// With five of the six cubes entered the hint asks for a straight truck; the sixth cube
		// wins.
		foreach (string cube in new [] { "Cube1", "Cube2", "Cube3", "Cube4", "Cube5" })
			Game.enter (cube);
		Assert.True (Game.shows ("Park a Truck straight"));
		Game.enter ("Cube6");
		Game.frames (1);
		Assert.True (Game.shows ("You have done it in 2s"));
		Game.tap ("Other Levels");
		// The truck's best time goes under timeLeft4.
		Assert.Equal (2, PlayerPrefs.GetInt ("timeLeft4"));
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void sport_car_lanes_keep_their_speed_and_jump_back_at_target ()
	{
		Game.start ("5");
		MouseCarController[] lanes = Host.scene.Select (g => g.GetComponent<MouseCarController> ()).Where (c => c != null).ToArray ();
		Assert.Equal (14, lanes.Length);
		MouseCarController first = lanes.First (c => c.line == 1 && c.transform.position.z > -100);
		Game.frames (150);
		Assert.True (first.transform.position.z > -60);
		// Its speed stays between 2 below and 1 above its own random_velocity.
		Assert.InRange (first.GetComponent<Drivetrain> ().velo, first.random_velocity - 2, first.random_velocity + 1);
		for (int n = 0; n < 300 && first.transform.position.z > -200; n++)
			Game.frames (1);
		Assert.True (first.transform.position.z < -200);
		MouseCarController south = lanes.First (c => c.line == 4);
		GameObject body = south.transform.FindChild (south.body_name).gameObject;
		south.transform.position = new Vector3 (219, 1, -250);
		Game.frames (2);
		Assert.True (south.transform.position.z > 0);
		Assert.False (body);
		Assert.NotNull (south.transform.FindChild (south.body_name));
		// A lap after a limo, the next body has the car's own collider again.
		bool limo = false;
		// The loop runs laps until a Limo body has been followed by a body that is not a Limo.
		for (int n = 0; n < 50 && !(limo && !south.body_name.StartsWith ("Limo")); n++) {
			limo |= south.body_name.StartsWith ("Limo");
			south.transform.position = new Vector3 (219, 1, -250);
			Game.frames (2);
		}
		Assert.True (limo && !south.body_name.StartsWith ("Limo"));
		// After the limo, the car's Collider is back at unit scale.
		Assert.Equal (Vector3.one, south.transform.FindChild ("Collider").localScale);
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void free_mode_traffic_follows_the_streets_and_changes_street ()
	{
		Game.start ("free_mode");
		// free_mode has four bot cars, each with a triger child that holds its street.
		GameObject[] cars = Host.scene.Where (g => g.GetComponent<controllerBotCar> () != null).ToArray ();
		Assert.Equal (4, cars.Length);
		string[] streets = cars.Select (c => c.GetComponentInChildren<triger> ().street).ToArray ();
		bool[] west = new bool [4], east = new bool [4];
		for (int n = 0; n < 60; n++) {
			// The positions are sampled every 50 frames, 3000 frames in all.
			Game.frames (49);
			// controllerBotCar steers at the street triger kept when the frame began.
			string[] kept = cars.Select (c => c.GetComponentInChildren<triger> ().street).ToArray ();
			Game.frames (1);
			for (int c = 0; c < 4; c++) {
				// Each car's target lies under the street its triger held one frame earlier.
				Assert.Equal (kept [c], cars [c].GetComponent<MouseCarController> ().target_1.parent.name);
				Vector3 p = cars [c].transform.position;
				// Every car stays inside the streets' bounds.
				Assert.True (p.x > 225 && p.x < 415 && p.z > -215 && p.z < 115);
				west [c] |= p.x < 250;
				east [c] |= p.x > 390;
			}
		}
		Assert.True (Game.shows ("steering wheel"));
		// Every car reaches both the west end, below x 250, and the east end, above x 390, at
		// least once.
		Assert.DoesNotContain (false, west.Concat (east));
		// At least one car ends on a street other than the one it started on.
		Assert.Contains (cars, c => c.GetComponentInChildren<triger> ().street != streets [System.Array.IndexOf (cars, c)]);
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void free_mode_challenge_runs_when_free_or_not_is_one ()
	{
		// With free_or_not set to 1, free_mode shows the Drive&Park challenge and hides the parked
		// car.
		Game.start ("free_mode", free_or_not: 1);
		Assert.True (Game.shows ("Drive&Park"));
		Assert.False (Game.find ("parked car").activeSelf);
		Game.tap ("Accept challenge!");
		Game.frames (100);
		// After 100 frames, 238 s of the 240 s limit remain.
		Assert.True (Game.shows ("Left:238 s"));
		// A tap at (10, 10) pauses the game, and 100 paused frames leave 238 s showing.
		Host.tap (10, 10);
		Game.frames (100);
		Assert.True (Game.shows ("Resume") && Game.shows ("Left:238 s"));
		Game.tap ("Resume");
		foreach (string cube in new [] { "Cube1", "Cube2", "Cube3", "Cube4" })
			Game.enter (cube);
		Game.frames (1);
		// Winning the challenge sets menu_level to 3 and shows Replay with no damage or time-out
		// text.
		Assert.Equal (3, ApplicationModel.menu_level);
		Assert.True (Game.shows ("Replay"));
		Assert.False (Game.shows ("Car Damaged") || Game.shows ("Time is Over"));

		Game.start ("free_mode", free_or_not: 1);
		Game.tap ("Accept challenge!");
		// Hitting a bot car ends the challenge with Car Damaged.
		Game.hit (Host.scene.First (g => g.GetComponent<controllerBotCar> () != null).name);
		Game.frames (1);
		Assert.True (Game.shows ("Car Damaged"));
		Assert.Empty (Host.errors);
	}
}

using System.Linq;
using UnityEngine;
using Xunit;

// One short test for each job of the game, played through the example's levels.
public class JobTests
{
	[Fact]
	public void level_menu_shows_best_times_pages_and_loads_levels ()
	{
		Game.start ("secondScene", menu: true);
		PlayerPrefs.SetInt ("timeLeft2", 42);
		Game.frames (1);
		Assert.True (Game.shows ("Choose the level:"));
		Assert.Equal (Game.drawn ("Parallel parking").rect.x, Game.drawn ("Your best:\n42s").rect.x);
		Assert.Equal (2, Host.gui.Count (d => d.text == "Your best:\n-"));
		Game.tap ("NEXT");
		Game.frames (1);
		Assert.True (Game.shows ("FREE MODE") && Game.shows ("Turn & Park") && Game.shows ("BACK"));
		Game.tap ("Truck in City");
		Assert.Equal ("truck_in_city", Application.loadedLevelName);
		Game.frames (1);
		Assert.True (Game.shows ("City Truck parking in 2 minutes"));
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void challenge_starts_pauses_resumes_and_returns_to_the_menu ()
	{
		Game.start ("secondScene");
		Assert.True (Game.shows ("Make a Parallel parking in minute"));
		Game.tap ("Accept challenge!");
		Game.frames (60);
		Assert.True (Game.shows ("Left:59 s"));
		Game.tap_texture ("MENU");
		Game.frames (100);
		Assert.True (Game.shows ("Resume"));
		Assert.False (Game.shows ("Left:57 s"));
		Game.tap ("Resume");
		Game.frames (50);
		Assert.True (Game.shows ("Left:58 s"));
		Game.tap_texture ("MENU");
		Game.tap ("Other Levels");
		Game.frames (1);
		Assert.True (Game.shows ("Choose the level:"));
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void touch_controls_drive_brake_shift_and_steer ()
	{
		Game.start ("unitycar222");
		Game.tap ("Accept challenge!");
		Vector3 start = Levels.player.transform.position;
		Game.hold_texture ("throttle", 100);
		Assert.True (Game.drivetrain.velo > 10);
		float moved = Vector3.Distance (start, Levels.player.transform.position);
		Assert.True (moved > 10);
		float speed = Game.drivetrain.velo;
		Game.hold_texture ("brake", 20);
		Assert.True (Game.drivetrain.velo < speed - 5);
		Game.hold_texture ("brake", 100);
		Game.tap_texture ("gear down");
		Game.tap_texture ("gear down");
		Assert.Equal (0, Game.drivetrain.gear);
		Vector3 before = Levels.player.transform.position;
		Game.hold_texture ("throttle", 50);
		Assert.True (Vector3.Dot (Levels.player.transform.position - before, Levels.player.transform.forward) < -1);

		float heading = Levels.player.transform.eulerAngles.y;
		Host.hold (280, 250);
		Host.step ();
		Host.move (420, 390);
		Game.frames (30);
		Assert.Equal (-90, Levels.player.GetComponent<MobileCarController> ().steeringWheelsteerAngle, 1);
		Assert.NotEqual (heading, Levels.player.transform.eulerAngles.y, 1);
		Host.release ();
		Game.frames (40);
		Assert.Equal (0, Levels.player.GetComponent<MobileCarController> ().steeringWheelsteerAngle);
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void parking_in_all_cubes_wins_and_keeps_the_best_time ()
	{
		Game.start ("secondScene");
		Game.tap ("Accept challenge!");
		Game.frames (250);
		foreach (string cube in new [] { "Cube1", "Cube2", "Cube3", "Cube4" })
			Game.enter (cube);
		Game.frames (1);
		Assert.True (Game.shows ("You have done it in 5s"));
		Game.tap ("Other Levels");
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
	}

	[Fact]
	public void traffic_in_second_scene_turns_and_comes_back_with_a_new_body ()
	{
		Game.start ("secondScene");
		Game.tap ("Accept challenge!");
		GameObject mini = Game.find ("Mini Cooper(Clone)");
		MouseCarController driver = mini.GetComponent<MouseCarController> ();
		string body = mini.transform.GetComponentsInChildren<Transform> ().Last ().name;
		for (int n = 0; n < 500 && driver.target_1.name != "target_2"; n++)
			Game.frames (1);
		Assert.Equal ("target_2", driver.target_1.name);
		for (int n = 0; n < 300 && mini.transform.position.z > 50; n++)
			Game.frames (1);
		Assert.True (mini.transform.position.z < 10);
		Assert.Equal ("target", driver.target_1.name);
		Game.frames (1);
		Assert.Single (mini.transform.GetComponentsInChildren<Transform> (), t => t.name.EndsWith ("(Clone)") && t != mini.transform);
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void truck_in_city_wins_with_all_six_cubes ()
	{
		Game.start ("truck_in_city");
		Game.tap ("Accept challenge!");
		Game.frames (100);
		Assert.True (Game.shows ("Left:118 s"));
		foreach (string cube in new [] { "Cube1", "Cube2", "Cube3", "Cube4", "Cube5" })
			Game.enter (cube);
		Assert.True (Game.shows ("Park a Truck straight"));
		Game.enter ("Cube6");
		Game.frames (1);
		Assert.True (Game.shows ("You have done it in 2s"));
		Game.tap ("Other Levels");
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
		Assert.InRange (first.GetComponent<Drivetrain> ().velo, first.random_velocity - 2, first.random_velocity + 1);
		for (int n = 0; n < 300 && first.transform.position.z > -200; n++)
			Game.frames (1);
		Assert.True (first.transform.position.z < -200);
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void free_mode_traffic_follows_the_streets_and_changes_street ()
	{
		Game.start ("free_mode");
		GameObject[] cars = Host.scene.Where (g => g.GetComponent<controllerBotCar> () != null).ToArray ();
		Assert.Equal (4, cars.Length);
		string[] streets = cars.Select (c => c.GetComponentInChildren<triger> ().street).ToArray ();
		bool[] west = new bool [4], east = new bool [4];
		for (int n = 0; n < 60; n++) {
			Game.frames (50);
			for (int c = 0; c < 4; c++) {
				Vector3 p = cars [c].transform.position;
				Assert.True (p.x > 225 && p.x < 415 && p.z > -215 && p.z < 115);
				west [c] |= p.x < 250;
				east [c] |= p.x > 390;
			}
		}
		Assert.True (Game.shows ("steering wheel"));
		Assert.DoesNotContain (false, west.Concat (east));
		Assert.Contains (cars, c => c.GetComponentInChildren<triger> ().street != streets [System.Array.IndexOf (cars, c)]);
		Assert.Empty (Host.errors);
	}

	[Fact]
	public void free_mode_challenge_runs_when_free_or_not_is_one ()
	{
		Game.start ("free_mode", free_or_not: 1);
		Assert.True (Game.shows ("Drive&Park"));
		Assert.False (Game.find ("parked car").activeSelf);
		Game.tap ("Accept challenge!");
		Game.frames (100);
		Assert.True (Game.shows ("Left:238 s"));
		foreach (string cube in new [] { "Cube1", "Cube2", "Cube3", "Cube4" })
			Game.enter (cube);
		Game.frames (1);
		Assert.Equal (3, ApplicationModel.menu_level);
		Assert.True (Game.shows ("Replay"));
		Assert.Empty (Host.errors);
	}
}

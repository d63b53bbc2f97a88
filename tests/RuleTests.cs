/*
 * Checks the rules that play rests on, one at a time, mostly by putting the player straight into a
 * position with place, marking cubes with Game.enter and Game.exit, and reading the hint or end
 * text drawn a frame later. Three helpers keep the tests short: accept starts a level and accepts
 * its challenge, place sets the player's position and yaw, and enter_all enters cubes and then
 * runs a frame. Private behaviour is reached directly: steer_input calls
 * MobileCarController.GetInput by reflection, and triger is driven by sending OnTriggerEnter
 * through Host.send.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The rules that play rests on: parking, end states and best times, traffic driving, touch input,
// cameras and street choice.
public class RuleTests
{
	static void accept (string level)
	{
		Game.start (level);
		Game.tap ("Accept challenge!");
		// One frame after the tap lets the level act on the accept before the test goes on.
		Game.frames (1);
	}

	static void place (Vector3 position, float yaw)
	{
		Levels.player.transform.position = position;
		// Only yaw is set; pitch and roll become 0.
		Levels.player.transform.eulerAngles = new Vector3 (0, yaw, 0);
	}

	static void enter_all (params string[] cubes)
	{
		// All the cubes are entered before the single frame, so the level sees them together.
		foreach (string cube in cubes)
			Game.enter (cube);
		Game.frames (1);
	}

	[Fact]
	public void reverse_parking_must_face_away_from_the_spot ()
	{
		accept ("unitycar222");
		// Facing yaw 0 in all four cubes asks for reverse parking; turning to 180 on the same spot
		// wins in 0s because no time has run.
		place (new Vector3 (115.18f, 0.73f, 82.26f), 0);
		enter_all ("Cube1", "Cube2", "Cube3", "Cube4");
		Assert.True (Game.shows ("Make a reverse parking!"));
		Assert.False (Game.shows ("Replay"));
		place (new Vector3 (115.18f, 0.73f, 82.26f), 180);
		Game.frames (1);
		Assert.True (Game.shows ("You have done it in 0s"));
	}

	[Fact]
	public void parking_hints_follow_the_cubes_of_each_level ()
	{
		accept ("unitycar222");
		// Cube2 and Cube3 give the hint to get closer to the red car, and Cube3 and Cube4 the hint
		// to move back.
		place (new Vector3 (125, 0.73f, 82.26f), 180);
		enter_all ("Cube2", "Cube3");
		Assert.True (Game.shows ("Move closer to red car"));
		accept ("unitycar222");
		place (new Vector3 (125, 0.73f, 82.26f), 180);
		enter_all ("Cube3", "Cube4");
		Assert.True (Game.shows ("Move to back"));
		accept ("secondScene");
		enter_all ("Cube1", "Cube2");
		Assert.True (Game.shows ("Move closer to middle of road"));
		enter_all ("Cube3");
		Assert.True (Game.shows ("Park a car straight"));
		// With only Cube2 and Cube4 held, the RED car hint is shown by the time 200 frames have
		// run.
		Game.exit ("Cube1");
		Game.exit ("Cube3");
		Game.enter ("Cube4");
		Game.frames (200);
		Assert.True (Game.shows ("Move closer to RED car"));
	}

	[Fact]
	public void truck_parks_only_with_its_trailer_in_place ()
	{
		accept ("third");
		GameObject trailer = Game.find ("Scania Trailer");
		// The checker is active while the trailer sits on its spot; with the cab in both cubes but
		// the trailer away, it is off and the hint is Move to back.
		trailer.transform.position = new Vector3 (580.27f, 88.78f, 944);
		Game.frames (1);
		Assert.True (Game.find ("checker").activeSelf);
		place (new Vector3 (580.86f, 87.13f, 956.64f), 1.3f);
		trailer.transform.position = new Vector3 (704.84f, 87.39f, 900);
		enter_all ("Cube1", "Cube2");
		Assert.False (Game.find ("checker").activeSelf);
		Assert.True (Game.shows ("Move to back"));
		// Putting the trailer back on its spot at the cab's yaw of 1.3 wins within two frames.
		trailer.transform.position = new Vector3 (580.27f, 88.78f, 944);
		trailer.transform.eulerAngles = new Vector3 (0, 1.3f, 0);
		Game.frames (2);
		Assert.True (Game.find ("checker").activeSelf);
		Assert.True (Game.shows ("You have done it in 0s"));
	}

	[Fact]
	public void parking_levels_end_on_time_out_collision_and_restrict ()
	{
		accept ("secondScene");
		// 3000 frames outrun the 60 s limit.
		Game.frames (3000);
		Assert.True (Game.shows ("Time is over"));
		accept ("secondScene");
		// In secondScene hitting target_2 damages the car, while in the third level hitting target
		// does not.
		Game.hit ("target_2");
		Assert.True (Game.shows ("Car Damaged"));
		// Replay restarts the clock at 60 s.
		Game.tap ("Replay");
		Game.frames (1);
		Assert.True (Game.shows ("Left:60 s"));

		accept ("third");
		Game.hit ("target");
		Assert.False (Game.shows ("Car Damaged"));
		// Backing in beside the place: the trailer meets the yellow car behind it.
		place (new Vector3 (582.36f, 87.13f, 958), 1.3f);
		Game.tap_texture ("gear down");
		Game.tap_texture ("gear down");
		// Sixty frames of reverse throttle from this spot bring the trailer into the car behind
		// and end the level.
		Game.hold_texture ("throttle", 60);
		Assert.True (Game.shows ("Car Damaged"));

		accept ("secondScene");
		place (new Vector3 (140, 1.46f, 90), 90);
		// Entering restrict shows the restart text and moves the player back to (140.94, 1.46,
		// 109.81).
		Game.enter ("restrict");
		Assert.True (Game.shows ("Let's park a car"));
		Assert.True (Vector3.Distance (new Vector3 (140.94f, 1.46f, 109.81f), Levels.player.transform.position) < 0.01f);
	}

	[Fact]
	public void best_time_is_replaced_only_by_a_faster_one ()
	{
		accept ("secondScene");
		// The best time is set after accepting: a 4s run against 3 reports the old best and keeps
		// 3, and a 2s run against 9 replaces it, saved by Replay as well.
		PlayerPrefs.SetInt ("timeLeft2", 3);
		Game.frames (200);
		enter_all ("Cube1", "Cube2", "Cube3", "Cube4");
		Assert.True (Game.shows ("You have done it in 4s\n Your best result is  3s"));
		Game.tap ("Other Levels");
		Assert.Equal (3, PlayerPrefs.GetInt ("timeLeft2"));

		accept ("secondScene");
		PlayerPrefs.SetInt ("timeLeft2", 9);
		Game.frames (100);
		enter_all ("Cube1", "Cube2", "Cube3", "Cube4");
		Assert.True (Game.shows ("You have done it faster! \n Your new time is 2s"));
		Game.tap ("Replay");
		Assert.Equal (2, PlayerPrefs.GetInt ("timeLeft2"));
	}

	[Fact]
	public void sport_car_ends_on_win_damage_and_time_and_keeps_its_best_time ()
	{
		// The scene named 6 is Turn & Park: its best goes under timeLeft6, and menu_level is 2
		// while it waits for reverse and 4 after Other Levels.
		accept ("6");
		Game.frames (100);
		enter_all ("Cube1", "Cube2", "Cube3", "Cube4");
		Assert.True (Game.shows ("Make a reverse parking!"));
		Assert.Equal (2, ApplicationModel.menu_level);
		// Turning the player to yaw 0 where it stands meets the reverse rule.
		place (Levels.player.transform.position, 0);
		Game.frames (2);
		Assert.True (Game.shows ("You have done it in 2s"));
		// A win freezes time and prints the appodeal ad line.
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("[ad] appodeal", Game.printed.ToString ());
		Game.tap ("Other Levels");
		Game.frames (1);
		Assert.Equal (4, ApplicationModel.menu_level);
		Assert.Equal (Game.drawn ("Turn & Park").rect.x, Game.drawn ("Your best:\n2s").rect.x);
		Assert.Equal (2, PlayerPrefs.GetInt ("timeLeft6"));

		accept ("5");
		// A tap at (10, 10) pauses the game, and the 100 paused frames leave the full 240 s.
		Host.tap (10, 10);
		Game.frames (100);
		Assert.True (Game.shows ("Resume") && Game.shows ("Left:240 s"));
		// Paused, then another level: it starts unpaused.
		Game.tap ("Other Levels");
		Game.tap ("Turn & Park");
		Game.frames (1);
		Game.tap ("Accept challenge!");
		Game.frames (1);
		Assert.False (Game.shows ("Resume"));
		Assert.Equal (1, Time.timeScale);
		accept ("5");
		Game.hit ("target");
		Assert.True (Game.shows ("Car Damaged"));
		// Picking the same level again opens its start menu.
		Game.tap ("Other Levels");
		Game.tap ("Sport Car");
		Game.frames (1);
		Assert.True (Game.shows ("Accept challenge!"));
		accept ("5");
		// Setting sportCar.timeLeft to 0.01 ends the level within two frames.
		Game.find ("Main Camera").GetComponent<sportCar> ().timeLeft = 0.01f;
		Game.frames (2);
		Assert.True (Game.shows ("Time is Over"));
		accept ("5");
		Game.enter ("restrict");
		Game.frames (1);
		Assert.True (Game.shows ("Let's park this sport car!"));
	}

	[Fact]
	public void truck_in_city_pauses_and_ends_on_damage ()
	{
		accept ("truck_in_city");
		// Pausing sets timeScale to 0, and Resume sets it back to 1.
		Host.tap (10, 10);
		Game.frames (2);
		Assert.True (Game.shows ("Resume"));
		Assert.Equal (0, Time.timeScale);
		Game.tap ("Resume");
		Assert.Equal (1, Time.timeScale);
		Game.enter ("restrict");
		Assert.True (Game.shows ("Let's park this big truck"));
		// Hitting target_1 damages the truck and sets menu_level to 3.
		Game.hit ("target_1");
		Game.frames (1);
		Assert.True (Game.shows ("Truck Damaged"));
		Assert.Equal (3, ApplicationModel.menu_level);
		Game.tap ("Other Levels");
		Game.tap ("NEXT");
		Game.tap ("Truck in City");
		Game.frames (1);
		Assert.True (Game.shows ("City Truck parking in 2 minutes"));
		// Paused, then the same level again: it starts unpaused.
		Game.tap ("Accept challenge!");
		Host.tap (10, 10);
		Game.frames (1);
		Game.tap ("Other Levels");
		Game.tap ("Truck in City");
		Game.tap ("Accept challenge!");
		Game.frames (1);
		Assert.False (Game.shows ("Resume"));
		// A fresh start shows the level's start text again.
		Game.start ("truck_in_city");
		Assert.True (Game.shows ("City Truck parking in 2 minutes"));
	}

	[Fact]
	public void truck_in_city_traffic_takes_its_targets_in_turn_and_comes_back ()
	{
		accept ("truck_in_city");
		MouseCarController car = Host.scene.Select (g => g.GetComponent<MouseCarController> ()).First (c => c != null);
		List<string> targets = new List<string> { car.target_1.name };
		// A target is recorded each time it changes, until five have been seen or 2000 frames have
		// run.
		for (int n = 0; n < 2000 && targets.Count < 5; n++) {
			Game.frames (1);
			if (car.target_1.name != targets.Last ())
				targets.Add (car.target_1.name);
		}
		// The car takes target_1 to target_4 in order and comes back to target_1, near (141.44,
		// 1.5, 146.06).
		Assert.Equal (new [] { "target_1", "target_2", "target_3", "target_4", "target_1" }, targets);
		Assert.True (Vector3.Distance (new Vector3 (141.44f, 1.5f, 146.06f), car.transform.position) < 2);
	}

	[Fact]
	public void traffic_brakes_for_the_player_ahead_and_drives_on_when_clear ()
	{
		accept ("secondScene");
		GameObject mini = Game.find ("Mini Cooper(Clone)");
		Drivetrain d = mini.GetComponent<Drivetrain> ();
		Game.frames (150);
		float speed = d.velo;
		Assert.True (speed > 3);
		// With the player 10 ahead on z, the Mini leaves automatic and slows by more than 2; moved
		// 8 to the side as well, it goes back to automatic.
		place (mini.transform.position + new Vector3 (0, 0, 10), 0);
		Game.frames (10);
		Assert.False (d.automatic);
		Assert.True (d.velo < speed - 2);
		place (mini.transform.position + new Vector3 (8, 0, 10), 0);
		Game.frames (10);
		Assert.True (d.automatic);
	}

	[Fact]
	public void lane_car_brakes_for_a_car_ahead ()
	{
		Game.start ("5");
		MouseCarController car = Host.scene.Select (g => g.GetComponent<MouseCarController> ()).First (c => c != null && c.line == 1);
		Game.frames (100);
		// The car placed 8 ahead is made kinematic so it stays where it is set.
		GameObject ahead = Host.scene.First (g => g.tag == "Car" && g != car.gameObject);
		ahead.GetComponent<Rigidbody> ().isKinematic = true;
		ahead.transform.position = car.transform.position + new Vector3 (0, 0, 8);
		float speed = car.GetComponent<Drivetrain> ().velo;
		Game.frames (10);
		Assert.False (car.GetComponent<Drivetrain> ().automatic);
		Assert.True (car.GetComponent<Drivetrain> ().velo < speed - 2);
	}

	[Fact]
	public void stuck_free_mode_car_brakes_straight_then_drives_on ()
	{
		Game.start ("free_mode");
		MouseCarController car = Host.scene.Select (g => g.GetComponent<MouseCarController> ()).First (c => c != null);
		// Held kinematic, the car counts as stuck: start_timer2 turns on between frames 74 and 76,
		// the released car stands at speed 0 for 50 frames, and the timer is off within 52 more,
		// after which it moves again.
		car.GetComponent<Rigidbody> ().isKinematic = true;
		Game.frames (74);
		Assert.False (car.start_timer2);
		Game.frames (2);
		Assert.True (car.start_timer2);
		car.GetComponent<Rigidbody> ().isKinematic = false;
		Game.frames (50);
		Assert.Equal (0, car.GetComponent<Drivetrain> ().velo);
		Game.frames (52);
		Assert.False (car.start_timer2);
		Game.frames (20);
		Assert.True (car.GetComponent<Drivetrain> ().velo > 1);
	}

	static float steer_input (float wheel_angle)
	{
		MobileCarController m = Levels.player.GetComponent<MobileCarController> ();
		m.steeringWheelsteerAngle = wheel_angle;
		object[] inputs = new object [7];
		// Invoke fills the seven-slot array with GetInput's out values, and the third is the
		// steering input.
		typeof(MobileCarController).GetMethod ("GetInput", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (m, inputs);
		return (float)inputs [2];
	}

	[Fact]
	public void steering_divides_by_400_in_free_mode_within_90_degrees_else_by_270 ()
	{
		Game.start ("free_mode");
		// In free mode the input is minus the angle divided by 400 within 90 degrees, so -45 gives
		// 0.1125, and divided by 270 beyond that, so -135 gives 0.5.
		Assert.Equal (0.1125f, steer_input (-45), 4);
		Assert.Equal (0.5f, steer_input (-135), 4);
		// With update set, the next input is 0 and the flag is cleared.
		ApplicationModel.update = true;
		Assert.Equal (0, steer_input (-135));
		Assert.False (ApplicationModel.update);
		Game.start ("unitycar222");
		// In unitycar222 the divisor is 270 even within 90 degrees: 45 gives -45/270.
		Assert.Equal (-45 / 270f, steer_input (45), 4);
	}

	[Fact]
	public void gear_taps_step_one_gear_and_both_at_once_change_nothing ()
	{
		accept ("unitycar222");
		// Accepting starts the car in gear 2. A hold of 5 frames steps up one gear only, with the
		// button at alpha 0.3; a tap steps one more and leaves it at 0.2.
		Assert.Equal (2, Game.drivetrain.gear);
		GUITexture up = Game.find ("gear up").GetComponent<GUITexture> (), down = Game.find ("gear down").GetComponent<GUITexture> ();
		Host.hold (up.screenRect.center.x, Screen.height - up.screenRect.center.y);
		Game.frames (5);
		Assert.Equal (3, Game.drivetrain.gear);
		Assert.Equal (0.3f, up.color.a);
		Host.release ();
		Game.tap_texture ("gear up");
		Assert.Equal (4, Game.drivetrain.gear);
		Assert.Equal (0.2f, up.color.a);
		Host.tap (up.screenRect.center.x, Screen.height - up.screenRect.center.y);
		// Up and down tapped in the same frame leave the gear at 4.
		Host.tap (down.screenRect.center.x, Screen.height - down.screenRect.center.y);
		Game.frames (1);
		Assert.Equal (4, Game.drivetrain.gear);
	}

	[Fact]
	public void camera_button_steps_the_view_of_each_level ()
	{
		accept ("5");
		CarCamerasController cameras = Levels.camera.GetComponent<CarCamerasController> ();
		Assert.Equal (3, cameras.i);
		// The camera button is tapped at (1320, 40); in scene 5 it steps the view from 3 to 4 and
		// then to 2, the driver's view.
		Host.tap (1320, 40);
		Game.frames (1);
		Assert.Equal (4, cameras.i);
		Host.tap (1320, 40);
		Game.frames (1);
		Assert.Equal (2, cameras.i);
		Assert.Equal ("Fixed_Camera_Driver_View", Levels.camera.GetComponent<CarCameras> ().target.name);

		accept ("truck_in_city");
		// truck_in_city starts on index 5, and its own controller's static index steps to 6 and
		// then to 2.
		Assert.Equal (5, Levels.camera.GetComponent<CarCamerasController> ().i);
		Host.tap (1320, 40);
		Game.frames (1);
		Assert.Equal (6, truck_in_city_controller.i);
		Host.tap (1320, 40);
		Game.frames (1);
		Assert.Equal (2, truck_in_city_controller.i);
	}

	[Fact]
	public void triger_picks_the_streets_its_junctions_lead_to ()
	{
		Game.start ("free_mode");
		triger t = Host.scene.Select (g => g.GetComponent<triger> ()).First (x => x != null);
		MouseCarController car = t.transform.parent.GetComponent<MouseCarController> ();
		(string street, string point, string[] next)[] junctions = {
			("d1", "3", new [] { "d2" }), ("d3", "d3_d2", new [] { "d2", "d3" }), ("d2", "d2_to_d3", new [] { "d3" }),
			("d4", "d4_d3", new [] { "d3" }), ("d3", "d3_d4", new [] { "d3", "d4" }), ("d3", "d3_to_d2", new [] { "d2" }),
			("d2", "d2_d5", new [] { "d2", "d5" }), ("d5", "d5_d3", new [] { "d3", "d5" }), ("d5", "d5_to_d1", new [] { "d1" }), ("d4", "brake", new [] { "d4" }) };
		foreach (var (street, point, next) in junctions) {
			HashSet<string> taken = new HashSet<string> ();
			for (int n = 0; n < 20 && taken.Count < next.Length; n++) {
				t.street = street;
				// brake2 is cleared before each send, so the assert below shows that this entry
				// set it.
				car.brake2 = false;
				// Each junction is entered up to 20 times until every listed street has been
				// picked, and each entry must pick one of them.
				Host.send (t.gameObject, "OnTriggerEnter", GameObject.Find (street).transform.FindChild (point).GetComponent<Collider> ());
				Assert.Contains (t.street, next);
				Assert.True (car.brake2);
				taken.Add (t.street);
			}
			Assert.Equal (next.Length, taken.Count);
		}
		t.street = "d1";
		// A junction on another street leaves the triger's street unchanged.
		Host.send (t.gameObject, "OnTriggerEnter", GameObject.Find ("d3").transform.FindChild ("d3_d2").GetComponent<Collider> ());
		Assert.Equal ("d1", t.street);
	}
}

// The host's stand-in for the game's scenes and prefabs: builds each level's objects with the
// inspector values the scripts read, and registers the Resources they load. Art is left blank.
using System;
using UnityEngine;

/// <summary>
/// Each builder registered here runs when its level loads and lays out that level's objects in
/// world coordinates. vehicle must run before cameras and controls, because both read `player`.
/// `player` and `camera` keep the values set last, so they name the current level's objects only
/// once its builder has run.
/// </summary>
public static class Levels
{
	// The player's vehicle and the camera of the loaded level.
	public static GameObject player, camera;

	/// <summary>
	/// Level keys are the names the scripts compare with Application.loadedLevelName. Traffic cars
	/// and bodies are registered with Host.asset under the names the scripts load. A car name
	/// builds a full traffic car, and a body name builds an empty object of that name.
	/// </summary>
	public static void register ()
	{
		// The arguments are the player's start, its yaw, the parking place, the place's yaw and
		// the offset from the place to the target; parking moves secondScene's target again.
		Host.levels ["secondScene"] = () => parking (new Vector3 (140.94f, 1.46f, 109.81f), 180, new Vector3 (137.62f, 1.46f, 78.23f), 180, new Vector3 (0, 0, 40));
		Host.levels ["unitycar222"] = () => parking (new Vector3 (135.84f, 0.76f, 73.5f), 256.3f, new Vector3 (115.18f, 0.73f, 82.26f), 180, new Vector3 (0, 0, -20));
		Host.levels ["third"] = () => parking (new Vector3 (704.84f, 87.39f, 927.91f), 320.3f, new Vector3 (580.86f, 87.13f, 956.64f), 1.3f, new Vector3 (0, 0, 30));
		Host.levels ["truck_in_city"] = truck_in_city;
		Host.levels ["5"] = () => sport (false);
		Host.levels ["6"] = () => sport (true);
		Host.levels ["free_mode"] = free_mode;

		// Each pass of foreach gets a fresh `car`, so each lambda builds the car it was registered
		// for, not the last name in the list.
		foreach (string car in new [] { "Mini Cooper", "Nissan R34", "McLaren MP4", "Ape TukTuk" })
			Host.asset (car, () => traffic_prefab (car));
		foreach (string body in new [] { "SUV", "Taxi", "Saloon", "CopCar", "Coupe", "Pickup_Truck", "Limo" })
			Host.asset (body, () => new GameObject (body));
		Host.asset ("Fonts/comic", () => new Font { name = "comic" });
	}

	/// <summary>
	/// Position is set after parent, so `position` is always a world position whatever the parent
	/// is; a null parent leaves the object at the root.
	/// </summary>
	static GameObject make (string name, Vector3 position, Transform parent = null)
	{
		GameObject g = new GameObject (name);
		g.transform.parent = parent;
		g.transform.position = position;
		return g;
	}

	static BoxCollider box (GameObject g, Vector3 size, bool trigger)
	{
		BoxCollider c = g.AddComponent<BoxCollider> ();
		c.size = size;
		c.isTrigger = trigger;
		return c;
	}

	static GameObject trigger (string name, Vector3 position, Vector3 size, Transform parent = null)
	{
		GameObject g = make (name, position, parent);
		box (g, size, true);
		return g;
	}

	// Cube1..Cube4 at the corners of a parking place, Cube5 and Cube6 at its sides.
	static void cubes (Vector3 place, float yaw, int count, Transform parent = null)
	{
		// The offsets are in the place's own frame: x is ±1.2 across, z is ±2 along, and the last
		// two sit at mid-length. Each is turned by yaw before it is added, so yaw 180 sends (-1.2,
		// 0, 2) to (1.2, 0, -2). count runs from 0 to 6, the array's length.
		Vector3[] corners = { new Vector3 (-1.2f, 0, 2), new Vector3 (1.2f, 0, 2), new Vector3 (1.2f, 0, -2), new Vector3 (-1.2f, 0, -2), new Vector3 (-1.2f, 0, 0), new Vector3 (1.2f, 0, 0) };
		for (int n = 0; n < count; n++)
			trigger ("Cube" + (n + 1), place + Quaternion.Euler (0, yaw, 0) * corners [n], new Vector3 (1, 3, 1), parent);
	}

	static GUITexture button (string name, float x, float y, Transform parent)
	{
		// x and y are screen fractions, as a GUITexture reads its transform, so (0.85, 0.05) is
		// near the lower right. pixelInset makes each button 150 by 80 pixels.
		GUITexture t = make (name, new Vector3 (x, y, 0), parent).AddComponent<GUITexture> ();
		t.pixelInset = new Rect (0, 0, 150, 80);
		return t;
	}

	static GameObject wheels (GameObject car)
	{
		// The holder and all four wheels start at the car's own position; only their names and
		// Wheel components tell them apart.
		GameObject holder = make ("Wheels", car.transform.position, car.transform);
		foreach (string wheel in new [] { "WheelFL", "WheelFR", "WheelRR", "WheelRL" })
			make (wheel, car.transform.position, holder.transform).AddComponent<Wheel> ();
		return holder;
	}

	// The player's vehicle with its touch buttons under `buttons`.
	static GameObject vehicle (string name, Vector3 position, float yaw, Vector3 size, GameObject firtly, Transform buttons)
	{
		GameObject car = make (name, position);
		// The yaw is set before the camera points below are placed, so TransformPoint puts them
		// behind the car along its heading. With yaw 180, a local z of -6 lands 6 units toward
		// world +z.
		car.transform.eulerAngles = new Vector3 (0, yaw, 0);
		car.AddComponent<Rigidbody> ();
		box (car, size, false);
		car.AddComponent<Drivetrain> ();
		car.AddComponent<CarDynamics> ();
		MobileCarController m = car.AddComponent<MobileCarController> ();
		m.firtly = firtly;
		m.steeringWheelTexture = new Texture2D { name = "steering wheel" };
		// The five touch buttons become children of `buttons`, so deactivating that object takes
		// them out of the hierarchy too.
		m.throttleButton.texture = button ("throttle", 0.85f, 0.05f, buttons);
		m.brakeButton.texture = button ("brake", 0.72f, 0.05f, buttons);
		m.handbrakeButton.texture = button ("handbrake", 0.59f, 0.05f, buttons);
		m.gearUpButton.texture = button ("gear up", 0.85f, 0.2f, buttons);
		m.gearDownButton.texture = button ("gear down", 0.72f, 0.2f, buttons);
		wheels (car);
		make ("DashBoard", position, car.transform).AddComponent<DashBoard> ();
		foreach (var (child, z) in new [] { ("Fixed_Camera_1", -6f), ("Fixed_Camera_2", -3f), ("Fixed_Camera_Driver_View", 0.5f) })
			make (child, car.transform.TransformPoint (new Vector3 (0, 2, z)), car.transform);
		// `player` is set last, so cameras and controls must be called after this method.
		player = car;
		return car;
	}

	static CarCamerasController cameras (Vector3 position)
	{
		// This reads player.transform, so the level's vehicle must already exist.
		camera = make ("Main Camera", position);
		camera.AddComponent<CarCameras> ().mtarget = player.transform;
		return camera.AddComponent<CarCamerasController> ();
	}

	static GameObject traffic_prefab (string name)
	{
		GameObject car = new GameObject (name);
		car.AddComponent<Rigidbody> ();
		car.AddComponent<Drivetrain> ();
		car.AddComponent<CarDynamics> ();
		// Every traffic car gets random_velocity 15, and its solid 1.8 by 1.5 by 4 box sits on the
		// child "Collider", not on the root.
		car.AddComponent<MouseCarController> ().random_velocity = 15;
		car.AddComponent<SoundController> ();
		make ("body", Vector3.zero, car.transform);
		wheels (car);
		make (name == "McLaren MP4" ? "dashboard" : "DashBoard", Vector3.zero, car.transform).AddComponent<DashBoard> ();
		box (make ("Collider", Vector3.zero, car.transform), new Vector3 (1.8f, 1.5f, 4), false);
		return car;
	}

	// secondScene, unitycar222 and third: newcolide2 on the player, the level menu on the camera.
	static void parking (Vector3 start, float yaw, Vector3 place, float place_yaw, Vector3 ahead)
	{
		// The level is chosen by Application.loadedLevelName, which must already name the level
		// being built. third gets the Scania, 2.5 by 3 by 7; the others get a 2 by 1.5 by 4.5 car.
		bool third = Application.loadedLevelName == "third";
		Vector3 size = third ? new Vector3 (2.5f, 3, 7) : new Vector3 (2, 1.5f, 4.5f);
		// firtly serves both as the controller's firtly and as the parent of the touch buttons and
		// MENU.
		GameObject firtly = make ("firtly", Vector3.zero);
		GameObject light2 = make ("reverse light", Vector3.zero);
		GameObject text = make ("text", place + new Vector3 (0, 3, 0));
		// Six spotlights, Spotlight1 to Spotlight6, stand at the place, all switched off.
		for (int n = 1; n <= 6; n++)
			make ("Spotlight" + n, place).AddComponent<Light> ().enabled = false;
		Light indicator = make ("indicator", place).AddComponent<Light> ();
		GameObject car = vehicle (third ? "Scania" : "Car", start, yaw, size, firtly, firtly.transform);
		// The Drivetrain switches this object on when the gear goes into 0 and off when it leaves
		// 0. The camera controller gets the same object below.
		car.GetComponent<Drivetrain> ().light = light2;
		GUITexture menu = button ("MENU", 0, 0.88f, firtly.transform);

		newcolide2 level = car.AddComponent<newcolide2> ();
		level.firtly = firtly;
		level.text = text;
		level.text2 = make ("text2", place);
		level.indicator = indicator;
		level.target = make ("target", place + ahead).transform;
		level.checker = make ("checker", place);
		level.Col_detecter = make ("Col_detecter", place);
		// checker and Col_detecter start inactive. In third, for_trailer switches checker on while
		// the trailer overlaps its place, and switches Col_detecter on at any trailer collision.
		level.checker.SetActive (false);
		level.Col_detecter.SetActive (false);
		level.second_camera_change = make ("second camera", place);
		MobileCarController m = car.GetComponent<MobileCarController> ();
		// change to change5 receive the same GUITexture objects the controller uses, in this
		// order: throttle, brake, gear up, gear down, handbrake, then menu.
		level.change = m.throttleButton.texture;
		level.change1 = m.brakeButton.texture;
		level.change2 = m.gearUpButton.texture;
		level.change3 = m.gearDownButton.texture;
		level.change4 = m.handbrakeButton.texture;
		level.change5 = menu;

		// Only Cube1 to Cube4 are placed here, and car_contacts is not added in these three
		// levels.
		cubes (place, place_yaw, 4);
		// The parked cars the hints name: beside the place in unitycar222, ahead and behind it
		// (behind the trailer in third) in the others.
		Quaternion turn = Quaternion.Euler (0, place_yaw, 0);
		bool reverse = Application.loadedLevelName == "unitycar222";
		// For secondScene, the place is (137.62, 1.46, 78.23) and a turn of 180 makes (0, 0, 5.5)
		// into (0, 0, -5.5). So the red car stands at z 72.73 and the white car at z 83.73. In
		// unitycar222 both cars sit 3.2 to either side; in third the yellow car is 21 behind.
		box (make ("red car", place + turn * (reverse ? new Vector3 (-3.2f, 0, 0) : new Vector3 (0, 0, third ? 7 : 5.5f))), new Vector3 (2, 1.5f, 4.5f), false);
		box (make (third || reverse ? "yellow car" : "white car", place + turn * (reverse ? new Vector3 (3.2f, 0, 0) : new Vector3 (0, 0, third ? -21 : -5.5f))), new Vector3 (2, 1.5f, 4.5f), false);
		// The restrict trigger sits 25 units behind the player's start along its heading. In
		// secondScene, at yaw 180, that is z 109.81 + 25 = 134.81.
		trigger ("restrict", car.transform.TransformPoint (new Vector3 (0, 0, -25)), new Vector3 (6, 4, 4));
		// camera_back sits 8 units ahead of the place in the place's own frame.
		trigger ("camera_back", place + turn * new Vector3 (0, 0, 8), new Vector3 (6, 4, 2));
		if (third) {
			// This offset is not turned, so the trigger is always 6 units toward world -z,
			// whatever place_yaw is.
			trigger ("second_camera_trigger", place + new Vector3 (0, 0, -6), new Vector3 (6, 4, 2));
			// The trailer is towed: it hangs behind the truck.
			GameObject trailer = make ("Scania Trailer", car.transform.TransformPoint (new Vector3 (0, 1.35f, -12.5f)), car.transform);
			trailer.transform.eulerAngles = car.transform.eulerAngles;
			trailer.AddComponent<Rigidbody> ();
			box (trailer, new Vector3 (2.5f, 3, 10), false);
			for_trailer hitch = trailer.AddComponent<for_trailer> ();
			hitch.checker = level.checker;
			hitch.Col_detecter = level.Col_detecter;
			// The trailer place is fixed in world coordinates near third's parking place at
			// (580.86, 87.13, 956.64). for_trailer reacts only to a collider equal to this one.
			hitch.place = trigger ("trailer place", new Vector3 (580.27f, 88.78f, 944), new Vector3 (4, 4, 12)).GetComponent<Collider> ();
		}
		if (Application.loadedLevelName == "secondScene") {
			trigger ("angle", new Vector3 (145.94f, 1.5f, 95), new Vector3 (6, 4, 4));
			// secondScene replaces the place+ahead target with fixed world points and adds
			// target_2 30 units east of it.
			level.target.position = new Vector3 (145.94f, 1.5f, 140);
			level.target_2 = make ("target_2", new Vector3 (175, 1.5f, 140)).transform;
			trigger ("target_trafic", new Vector3 (160, 1.5f, 120), new Vector3 (30, 4, 6));
		}

		// The camera starts 5 up and 10 toward world +z from the start, not along the vehicle's
		// heading.
		CarCamerasController c = cameras (start + new Vector3 (0, 5, 10));
		c.light2 = light2;
		c.firtly = firtly;
		c.text = text;
		c.MENU = menu;
	}

	// The level controllers of truck_in_city, 5, 6 and free_mode share these inspector fields.
	static void controls (dynamic level, GameObject guis)
	{
		level.GUIS = guis;
		level.light = make ("light", player.transform.position + new Vector3 (0, 3, 0));
		level.text = make ("text", player.transform.position + new Vector3 (0, 3, 0));
		level.cam1 = make ("cam1", player.transform.position + new Vector3 (0, 10, 0)).transform;
		level.cam2 = make ("cam2", player.transform.position + new Vector3 (0, 10, 10)).transform;
		player.AddComponent<car_contacts> ();
	}

	static void truck_in_city ()
	{
		GameObject guis = make ("GUIS", Vector3.zero);
		// GUIS is passed both as firtly and as the buttons' parent, so one object carries both
		// roles in this level.
		GameObject scania = vehicle ("Scania", new Vector3 (202.4f, 0.28f, 20.91f), -90, new Vector3 (2.5f, 3, 5), guis, guis.transform);
		// The trailer sits 5.1 behind the truck's origin, is parented to it and has a solid box
		// 4.5 long.
		GameObject trailer = make ("Scania Trailer", scania.transform.TransformPoint (new Vector3 (0, 0.33f, -5.1f)), scania.transform);
		trailer.transform.eulerAngles = scania.transform.eulerAngles;
		trailer.AddComponent<Rigidbody> ();
		box (trailer, new Vector3 (2.5f, 3, 4.5f), false);
		// Six cubes are placed here; truck_in_city is the only level whose contacts forward Cube5
		// and Cube6.
		cubes (new Vector3 (148.98f, 0.32f, 89.2f), 0, 6);
		trigger ("restrict", new Vector3 (202.4f, 0.28f, 35), new Vector3 (10, 4, 4));

		// The level controller goes on the camera object that cameras creates, after the vehicle
		// exists.
		truck_in_city_controller level = cameras (new Vector3 (180, 20, 40)).gameObject.AddComponent<truck_in_city_controller> ();
		level.scania = scania;
		level.trailer = trailer;
		controls (level, guis);
		// Four targets lie 15 apart along x 141.44, from z 130 down to z 85.
		Vector3[] route = { new Vector3 (141.44f, 1.5f, 130), new Vector3 (141.44f, 1.5f, 115), new Vector3 (141.44f, 1.5f, 100), new Vector3 (141.44f, 1.5f, 85) };
		level.target_1 = trigger ("target_1", route [0], new Vector3 (6, 4, 4)).transform;
		level.target_2 = trigger ("target_2", route [1], new Vector3 (6, 4, 4)).transform;
		level.target_3 = trigger ("target_3", route [2], new Vector3 (6, 4, 4)).transform;
		level.target_4 = trigger ("target_4", route [3], new Vector3 (6, 4, 4)).transform;
	}

	// 5 (Sport Car) and 6 (Turn & Park): lanes 1..3 go north to "target", lane 4 south.
	static void sport (bool turn)
	{
		GameObject guis = make ("GUIS", Vector3.zero);
		GameObject car = vehicle ("Sport Car", new Vector3 (225.33f, 1.3f, -45.58f), 180, new Vector3 (2, 1.5f, 4.5f), guis, guis.transform);
		Vector3 place = new Vector3 (229.5f, 1.3f, -60);
		cubes (place, 0, 4);
		trigger ("restrict", new Vector3 (225.33f, 1.3f, -30), new Vector3 (6, 4, 4));
		// Both triggers share the name "target", so Program.contact reaches whichever active one
		// it finds first.
		trigger ("target", new Vector3 (241, 1, 0), new Vector3 (14, 4, 4));
		trigger ("target", new Vector3 (219, 1, -250), new Vector3 (10, 4, 4));

		sportCar level = cameras (new Vector3 (230, 20, -20)).gameObject.AddComponent<sportCar> ();
		level.mc = car.transform;
		level.firtly = make ("firtly", Vector3.zero);
		// turn decides only check_reverse and the first hint; levels 5 and 6 otherwise get the
		// same layout.
		level.check_reverse = turn;
		level.init_car_place = place;
		level.init_car_rotation = new Vector3 (0, 0, 0);
		// The parking direction is 40 units toward world +z from the place. Lanes 1 to 3 end at z
		// 500 and lane 4 at z -500.
		level.target = make ("parking direction", place + new Vector3 (0, 0, 40)).transform;
		level.target1 = make ("lane 1", new Vector3 (244.9f, 1, 500)).transform;
		level.target2 = make ("lane 2", new Vector3 (241.2f, 1, 500)).transform;
		level.target3 = make ("lane 3", new Vector3 (237.1f, 1, 500)).transform;
		level.target4 = make ("lane 4", new Vector3 (219, 1, -500)).transform;
		hints (level, turn ? "Turn and park the car" : "Park the sport car");
		controls (level, guis);
	}

	/// <summary>
	/// Only m0 differs between levels; m1 to m6 are the same hints for 5, 6 and free_mode.
	/// </summary>
	static void hints (dynamic level, string first)
	{
		level.m0 = first;
		level.m1 = "Make a reverse parking!";
		level.m2 = "Move closer to middle of road";
		level.m3 = "Move closer to edge of road";
		level.m4 = "Move to front";
		level.m5 = "Move to back";
		level.m6 = "Park a car straight";
	}

	// free_mode's streets, each on its own road, in driving order; a junction that triger knows
	// stands where its street meets the streets it may switch to. The west avenue carries d3 north
	// (x 240.44) and d1 south (x 237.44), the east avenue d3 then d2 south (x 397.44); d2 runs east
	// at z -50 and west at z -200, d3 east at z 103, d5 north at x 340 and west at z 97, d4 east
	// at z 20 and north at x 300.
	static readonly (string street, (string name, float x, float z)[] points)[] streets = {
		("d1", new [] { ((string)null, 237.44f, 80f), (null, 237.44f, 40f), (null, 237.44f, 0f), ("3", 237.44f, -45f) }),
		("d2", new [] { ((string)null, 262f, -50f), (null, 300f, -50f), (null, 350f, -50f), (null, 385f, -50f), (null, 397.44f, -62f), (null, 397.44f, -110f),
			(null, 397.44f, -160f), (null, 385f, -200f), ("d2_d5", 352f, -200f), (null, 300f, -200f), ("d2_to_d3", 245f, -200f) }),
		("d3", new [] { ((string)null, 240.44f, -170f), (null, 240.44f, -110f), ("d3_d2", 240.44f, -55f), (null, 240.44f, -20f), ("d3_d4", 240.44f, 15f),
			(null, 240.44f, 50f), (null, 240.44f, 85f), (null, 252f, 103f), (null, 312f, 103f), (null, 352f, 103f), (null, 385f, 103f),
			(null, 397.44f, 91f), (null, 397.44f, 40f), (null, 397.44f, -10f), ("d3_to_d2", 397.44f, -85f) }),
		("d4", new [] { ((string)null, 265f, 20f), ("brake", 288f, 20f), (null, 300f, 32f), (null, 300f, 60f), ("d4_d3", 300f, 90f) }),
		("d5", new [] { ((string)null, 340f, -185f), (null, 340f, -130f), (null, 340f, -70f), (null, 340f, -10f), (null, 340f, 40f), ("d5_d3", 340f, 80f),
			(null, 328f, 97f), (null, 280f, 97f), ("d5_to_d1", 245f, 97f) }),
	};

	static void free_mode ()
	{
		GameObject guis = make ("GUIS", Vector3.zero);
		GameObject car = vehicle ("Car", new Vector3 (137.49f, 1.3f, 77.74f), 180, new Vector3 (2, 1.5f, 4.5f), guis, guis.transform);
		// challenge parents the cubes and restrict and is handed to seven as for_remove. A parked
		// car 8 units south of the place becomes car_for_remove.
		GameObject challenge = make ("challenge", Vector3.zero);
		Vector3 place = new Vector3 (137.49f, 1.3f, 50);
		cubes (place, 0, 4, challenge.transform);
		trigger ("restrict", new Vector3 (137.49f, 1.3f, 95), new Vector3 (6, 4, 4), challenge.transform);

		CarCamerasController c = cameras (new Vector3 (140, 20, 100));
		// seven and free_mode_controller both go on the camera object.
		seven level = c.gameObject.AddComponent<seven> ();
		c.gameObject.AddComponent<free_mode_controller> ();
		level.mc = car.transform;
		level.firtly = make ("firtly", Vector3.zero);
		level.for_remove = challenge;
		level.car_for_remove = make ("parked car", place + new Vector3 (0, 0, -8));
		level.init_car_place = car.transform.position;
		level.target = make ("parking direction", place + new Vector3 (0, 0, 40)).transform;
		hints (level, "Park the car");
		controls (level, guis);

		// Each street gets a root holder named after it, so a waypoint's parent name is its
		// street. Unnamed points become "waypoint N", with N counting from 1 within the street;
		// for example, d3's first point is "waypoint 1" at (240.44, 1.5, -170). Named points keep
		// their junction name. Every point is a 10 by 10 trigger at height 1.5, tagged target_tag.
		foreach (var (street, points) in streets) {
			GameObject holder = make (street, Vector3.zero);
			for (int n = 0; n < points.Length; n++)
				trigger (points [n].name ?? "waypoint " + (n + 1), new Vector3 (points [n].x, 1.5f, points [n].z), new Vector3 (10, 4, 10), holder.transform).tag = "target_tag";
		}
		traffic_car traffic = make ("traffic", Vector3.zero).AddComponent<traffic_car> ();
		traffic.firtly = level.firtly;
		traffic.mc = car.transform;
		// This finds the holder built just above, so traffic starts toward d3's first waypoint.
		traffic.target1 = GameObject.Find ("d3").transform.FindChild ("waypoint 1");
		traffic.skidmarks = make ("Skidmarks", Vector3.zero).AddComponent<Skidmarks> ();
	}
}

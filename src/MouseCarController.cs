/*
 * Turns the car into a waypoint-following traffic car when isComp is set, while still reading
 * clutch, gear-shift and engine-start input. GetInput steers toward target_1 and chooses throttle
 * or brake based on the loaded level: obstacle braking in levels "5" and "6", braking near mini
 * elsewhere, and a stuck-recovery timer in "free_mode". OnTriggerEnter moves target_1 along
 * target_2..target_4, raises ApplicationModel.create_new_car, or teleports the car to its lane
 * start. For lane 4 it first calls Change_car to swap in a random body.
 */
using System;
using UnityEngine;

public class MouseCarController : CarController
{
	/// <summary>
	/// angleBetween1 is the signed angle in degrees to target_1, stored between calls. If target_1
	/// becomes null, steering keeps using the last value.
	/// </summary>
	public float angleBetween1 = 0, angleBetween_mini = 0;
	public string body_name;
	public GameObject isMenu, firtly;
	/// <summary>
	/// target_1 is the waypoint being steered at, and trigger contacts replace it with target_2,
	/// target_3 or target_4. The angle and distance to mini control braking outside "free_mode".
	/// </summary>
	public Transform target_1, target_2, target_3, target_4, mini;
	public GameObject menu;
	public bool isComp;
	/// <summary>
	/// Speed cap compared with drivetrain.velo. In level "6" every trigger contact rerolls it with
	/// Random.Range(15, 24), which gives 15 to 23 because the integer maximum is exclusive.
	/// </summary>
	public int random_velocity;
	/// <summary>
	/// Picks the start position used when the car hits a "target" trigger in levels "5" and "6".
	/// Only 1 to 4 move the car.
	/// </summary>
	public int line;
	public bool brake2 = false, scan = false;
	/// <summary>
	/// timer counts seconds spent stuck at full throttle, and timer2 counts the braking phase that
	/// follows.
	/// </summary>
	public float timer = 0, timer2 = 0;
	public bool start_timer2 = false;
	public GameObject car_for_distance;
	public float velo2 = 0;
	public string clutchAxis = "Clutch";                 
	public string shiftUpButton = "ShiftUp";
	public string shiftDownButton = "ShiftDown";
	public string startEngineButton = "StartEngine";

	protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
	{
		startEngineInput = Input.GetButtonDown(startEngineButton);
		throttleInput = 0;
		brakeInput = 0;
		handbrakeInput = 0;
		steerInput = 0;
		clutchInput = Input.GetAxisRaw(clutchAxis);
		// Starting from the current gear means no button press leaves the gear unchanged, and each
		// press moves it by exactly one.
		targetGear = drivetrain.gear;

		if (Input.GetButtonDown(shiftUpButton))
		{
			targetGear++;
		}

		if (Input.GetButtonDown(shiftDownButton))
		{
			targetGear--;
		}
		// Without isComp, throttle, brake and steer stay at the zero set above.
		if(isComp){
			if (target_1 != null)
			{
				Vector3 localTarget = transform.InverseTransformPoint(target_1.position);
				// Atan2 of the local x and z gives the angle from the car's forward axis: 0
				// straight ahead, positive to the right, ±180 behind. A target at local (1, 0, 1)
				// gives 45°.
				angleBetween1 = Mathf.Atan2(localTarget.x, localTarget.z) * Mathf.Rad2Deg;
			}

			if (Application.loadedLevelName == "5" || Application.loadedLevelName == "6") {
				GameObject nearest = FindClosestEnemy ();

				// Full lock is reached at 50 degrees. For example, 20° gives 0.4 and 80° clamps to
				// 1.
				steerInput = Mathf.Clamp (angleBetween1 / 50, -1, 1);
				if (nearest != null) {

					throttleInput = 0f;
					// Automatic shifting is switched off whenever this branch brakes and back on
					// whenever it drives.
					gameObject.GetComponent<Drivetrain> ().automatic = false;
					brakeInput = 1f;
				}
				else {
					// Throttle is 1 below 15, 0.6 from there up to random_velocity, and 0 at or
					// above it. With a cap of 20: velo 10 gives 1, velo 17 gives 0.6, and velo 22
					// gives 0.
					if (drivetrain.velo < random_velocity) {
						throttleInput = 0.6f;
						if (drivetrain.velo < 15) {
							throttleInput = 1;
						} 
					} else {
						throttleInput = 0;
					}
					gameObject.GetComponent<Drivetrain> ().automatic = true;
				}
			}
			else {

				// Outside "free_mode", the angle and distance to mini go into shared
				// ApplicationModel fields that the brake test below reads, so mini must be
				// assigned there.
				if (Application.loadedLevelName != "free_mode") {
					Vector3 localTarget2 = transform.InverseTransformPoint (mini.position);
					ApplicationModel.angle_between_mini = Mathf.Atan2 (localTarget2.x, localTarget2.z) * Mathf.Rad2Deg;
					ApplicationModel.distance_to_mini = Vector3.Distance (gameObject.transform.position, mini.transform.position);
				}

				steerInput = Mathf.Clamp (angleBetween1 / 50, -1, 1);
				// Brakes when mini is within ±14° ahead and closer than 15 units. For example, an
				// angle of 10 with a distance of 12 brakes, while an angle of 20 does not.
				if (ApplicationModel.angle_between_mini > -14f && ApplicationModel.angle_between_mini < 14 && ApplicationModel.distance_to_mini < 15 && Application.loadedLevelName != "free_mode") {
					throttleInput = 0f;
					gameObject.GetComponent<Drivetrain> ().automatic = false;
					brakeInput = 1f;
				} else {
					if (drivetrain.velo < random_velocity) {
						throttleInput = 0.3f;
					} else {
						throttleInput = 0;
					}

					// truck_in_city overwrites the throttle just chosen with a fixed cap of 7
					// instead of random_velocity.
					if (Application.loadedLevelName == "truck_in_city") {
						if (drivetrain.velo < 7) {
							throttleInput = 0.3f;
						} else {
							throttleInput = 0;
						}
					}
					if (Application.loadedLevelName == "5" || Application.loadedLevelName == "6") {
						if (drivetrain.velo < random_velocity) {
							throttleInput = 0.3f;
						} else {
							throttleInput = 0;
						}
					}

					gameObject.GetComponent<Drivetrain> ().automatic = true;

					// "free_mode" throws away the throttle set above. It either brakes down while
					// brake2 is set or drives at full throttle up to random_velocity.
					if (Application.loadedLevelName == "free_mode") {
						throttleInput = 0;
						if (brake2) {

							// Once speed drops below 10, brake2 clears itself and full throttle
							// resumes.
							if (drivetrain.velo < 10) {
								throttleInput = 1;
								brake2 = false;
							} else {
								brakeInput = 1;
								throttleInput = 0f;
							}
						} else {
							if (drivetrain.velo < random_velocity) {
								throttleInput = 1;
							}
							velo2 = drivetrain.velo;
							// The stuck time grows only while speed is under 1, throttle is full
							// and no recovery is running, and any other call resets it. After 1.5
							// seconds, recovery begins.
							if (drivetrain.velo < 1f && throttleInput == 1 && !start_timer2) {
								timer += Time.deltaTime;
							} else {
								timer = 0;
							}
							if (timer >= 1.5) {
								timer = 0;
								start_timer2 = true;
							}



							// Recovery brakes with the wheels straight for 2 seconds, then clears
							// both timers so normal driving and stuck detection start over.
							if (start_timer2) {
								throttleInput = 0;
								brakeInput = 1;
								steerInput = 0;
								timer2 += Time.deltaTime;

								if (timer2 >= 2f) {
									start_timer2 = false;
									timer2 = 0;
									timer = 0;
								}
							}
						}
					}
				}
			}
		}
	}

	void OnTriggerEnter(Collider other){

			// Triggers are matched by object name, and only the rules for the loaded level apply.
			// In "secondScene", "angle" moves steering to target_2 and "target_trafic" raises the
			// shared create_new_car flag.
			if (Application.loadedLevelName == "secondScene") {

				if (other.gameObject.name == "target_trafic" && isComp) {

					ApplicationModel.create_new_car = true;
				}

				if (other.gameObject.name == "angle" && isComp) {

					target_1 = target_2;
				}
			}

			if (Application.loadedLevelName == "truck_in_city") {

				// Each waypoint trigger points target_1 at the next waypoint, and reaching
				// target_4 raises create_new_car.
				if (other.gameObject.name == "target_1" && isComp) {

					target_1 = target_2;
				}
				if (other.gameObject.name == "target_2" && isComp) {

					target_1 = target_3;
				}

				if (other.gameObject.name == "target_3" && isComp) {

					target_1 = target_4;
				}

				if (other.gameObject.name == "target_4" && isComp) {

					ApplicationModel.create_new_car = true;
				}
			}

			if (Application.loadedLevelName == "5" || Application.loadedLevelName == "6") {
			if (Application.loadedLevelName == "6") {
				// This runs on every trigger contact in level "6", not only on "target".
				random_velocity = UnityEngine.Random.Range (15, 24);
			}

				if (other.gameObject.name == "target") {
					// Rotation and spin are zeroed before the move so the car arrives level and
					// not turning.
					transform.eulerAngles = new Vector3 (0, 0, 0);
					gameObject.GetComponent<Rigidbody> ().angularVelocity = new Vector3 (0, 0, 0);
					if (line == 1) {
						transform.position = new Vector3 (244.9f, 1, -242.8f);
					}
					if (line == 2) {
						transform.position = new Vector3 (241.2f, 1, -242.8f);
					} 
					if (line == 3) {
						transform.position = new Vector3 (237.1f, 1, -242.8f);
					} 
					if (line == 4) {
							// The body is replaced before the teleport. This lane's car then faces
							// 180° about Y, unlike lanes 1 to 3.
							Change_car ();
						transform.position = new Vector3 (221.27f, 1, 20.89f);
						transform.eulerAngles = new Vector3 (0, 180, 0);
					} 

				}
			}
	}

	/// <summary>
	/// Returns the last "Car"-tagged object in scan order that lies within ±15° of forward and
	/// within dist along world Z, excluding this car. It returns null if none qualifies, and is not
	/// necessarily the nearest.
	/// </summary>
	private GameObject FindClosestEnemy()
	{
		GameObject[] gos = GameObject.FindGameObjectsWithTag ("Car");
		GameObject closest = null;
		foreach(GameObject go in gos){
			Vector3 localTarget = transform.InverseTransformPoint(go.transform.position);
			float angle = Mathf.Atan2(localTarget.x, localTarget.z) * Mathf.Rad2Deg;

			// Only the world-Z gap is measured, not straight-line distance.
			float gap_z = Mathf.Abs(gameObject.transform.position.z - go.transform.position.z);
			// The look-ahead depends on speed: 3 below 5, 25 above 15, otherwise 15. At velo 10 it
			// is 15.
			int dist = 15;
			if (drivetrain.velo < 5) {
				dist = 3;
			}
			if (drivetrain.velo > 15) {
				dist = 25;
			}
			if (angle > -15 && angle < 15 && gap_z < dist && go != this.gameObject) {
				closest = go;
				Debug.Log (closest);
			}
		}
		return closest;
	}

	/// <summary>
	/// Destroys the child named body_name and loads one of seven Resources prefabs, chosen at
	/// random from 1 to 7 because the maximum is exclusive. It parents the new body under the car,
	/// then rescales the Wheels holder by 1.2 and repositions the four named wheels with radius
	/// 0.4. The car must have a child named body_name and a Wheels child holding WheelFL, WheelFR,
	/// WheelRR and WheelRL.
	/// </summary>
	private void Change_car(){
		GameObject WheelFL, WheelRL, WheelFR, WheelRR, _bodyCar = null;
		int randCar = UnityEngine.Random.Range(1, 8);

		Destroy (transform.FindChild (body_name).gameObject);

		GameObject wheels = transform.FindChild ("Wheels").gameObject;
		WheelFL = wheels.transform.FindChild ("WheelFL").gameObject;
		WheelFR = wheels.transform.FindChild ("WheelFR").gameObject;
		WheelRR = wheels.transform.FindChild ("WheelRR").gameObject;
		WheelRL = wheels.transform.FindChild ("WheelRL").gameObject;
		if (randCar==1){
			_bodyCar = Instantiate (Resources.Load ("SUV")) as GameObject;
			_bodyCar.transform.parent = transform;
			_bodyCar.transform.localScale = new Vector3 (0.94f,1,1);
			_bodyCar.transform.localPosition = new Vector3 (-0.03f,-0.9563f,-0.732f);
			wheels.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			WheelRR.transform.localPosition = new Vector3 (0.74f, -0.27f, -1.681f);
			WheelRL.transform.localPosition = new Vector3 (-0.849f, -0.27f, -1.681f);
			WheelFL.transform.localPosition = new Vector3 (-0.85f, -0.27f, 1.135f);
			WheelFR.transform.localPosition = new Vector3 (0.7f, -0.27f, 1.135f);
			WheelRR.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelRL.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelFL.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelFR.transform.GetComponent<Wheel>().radius = 0.4f;
		}

		if (randCar==2){
			_bodyCar = Instantiate (Resources.Load ("Taxi")) as GameObject;
			_bodyCar.transform.localScale = new Vector3 (0.88f,0.85f,0.85f);
			_bodyCar.transform.parent = transform;
			_bodyCar.transform.localPosition = new Vector3 (-0.025f,-0.863f,-0.482f);
			wheels.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			WheelRR.transform.localPosition = new Vector3 (0.74f, -0.27f, -1.681f);
			WheelRL.transform.localPosition = new Vector3 (-0.849f, -0.27f, -1.681f);
			WheelFL.transform.localPosition = new Vector3 (-0.85f, -0.27f, 1.135f);
			WheelFR.transform.localPosition = new Vector3 (0.7f, -0.27f, 1.135f);
			WheelRR.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelRL.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelFL.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelFR.transform.GetComponent<Wheel>().radius = 0.4f;
		}
		if (randCar==3){
			_bodyCar = Instantiate (Resources.Load ("Saloon")) as GameObject;
			_bodyCar.transform.parent = transform;
			_bodyCar.transform.localScale = new Vector3 (0.76f,0.94f,0.83f);
			_bodyCar.transform.localPosition = new Vector3 (-0.09f,-0.963f,-0.482f);
			wheels.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			WheelRR.transform.localPosition = new Vector3 (0.73f, -0.27f, -1.761f);
			WheelRL.transform.localPosition = new Vector3 (-0.849f, -0.27f, -1.751f);
			WheelFL.transform.localPosition = new Vector3 (-0.85f, -0.27f, 1.135f);
			WheelFR.transform.localPosition = new Vector3 (0.7f, -0.27f, 1.135f);
			WheelRR.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelRL.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelFL.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelFR.transform.GetComponent<Wheel>().radius = 0.4f;
		}
		if (randCar==4){
			_bodyCar = Instantiate (Resources.Load ("CopCar")) as GameObject;
			_bodyCar.transform.parent = transform;
			_bodyCar.transform.localScale = new Vector3 (0.95f,0.88f,0.92f);
			_bodyCar.transform.localPosition = new Vector3 (-0.098f,-0.803f,-1.202f);
			wheels.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			WheelRR.transform.localPosition = new Vector3 (0.74f, -0.27f, -1.681f);
			WheelRL.transform.localPosition = new Vector3 (-0.849f, -0.27f, -1.681f);
			WheelFL.transform.localPosition = new Vector3 (-0.85f, -0.27f, 1.135f);
			WheelFR.transform.localPosition = new Vector3 (0.7f, -0.27f, 1.135f);
			WheelRR.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelRL.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelFL.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelFR.transform.GetComponent<Wheel>().radius = 0.4f;
		}
		if (randCar==5){

			_bodyCar = Instantiate (Resources.Load ("Coupe")) as GameObject;
			_bodyCar.transform.parent = transform;
			_bodyCar.transform.localScale = new Vector3 (0.88f,0.88f,0.88f);
			_bodyCar.transform.localPosition = new Vector3 (-1.788f,-0.877f,-0.359f);
			wheels.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			WheelRR.transform.localPosition = new Vector3 (0.74f, -0.27f, -1.681f);
			WheelRL.transform.localPosition = new Vector3 (-0.849f, -0.27f, -1.681f);
			WheelFL.transform.localPosition = new Vector3 (-0.85f, -0.27f, 1.135f);
			WheelFR.transform.localPosition = new Vector3 (0.7f, -0.27f, 1.135f);
			WheelRR.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelRL.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelFL.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelFR.transform.GetComponent<Wheel>().radius = 0.4f;
		}

		if (randCar==6){
			_bodyCar = Instantiate (Resources.Load ("Pickup_Truck")) as GameObject;
			_bodyCar.transform.parent = transform;
			_bodyCar.transform.localScale = new Vector3 (1,1,0.88f);
			_bodyCar.transform.localPosition = new Vector3 (-0.09f,-0.02f,-0.45f);
			wheels.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			WheelRR.transform.localPosition = new Vector3 (0.74f, -0.27f, -1.681f);
			WheelRL.transform.localPosition = new Vector3 (-0.849f, -0.27f, -1.681f);
			WheelFL.transform.localPosition = new Vector3 (-0.85f, -0.27f, 1.135f);
			WheelFR.transform.localPosition = new Vector3 (0.7f, -0.27f, 1.135f);
			WheelRR.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelRL.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelFL.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelFR.transform.GetComponent<Wheel>().radius = 0.4f;
		}
		// Bodies 1 to 6 get zero local rotation and the "Collider" child's own scale back here. The
		// limo below sets its own 90° rotation and enlarges that child.
		if (_bodyCar != null) {
			_bodyCar.transform.localEulerAngles = new Vector3 (0,0,0);
			transform.FindChild ("Collider").localScale = new Vector3 (1,1,1);
		}
		if (randCar==7){
			_bodyCar = Instantiate (Resources.Load ("Limo")) as GameObject;
			transform.FindChild ("Collider").localScale = new Vector3 (1.25f, 1.15f, 2.07f);
			_bodyCar.transform.parent = transform;
			_bodyCar.transform.localScale = new Vector3 (1,1,0.97f);
			_bodyCar.transform.localPosition = new Vector3 (-0.18f,-1.03f,-0.44f);
			_bodyCar.transform.localEulerAngles = new Vector3 (0,90,0);
			wheels.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			WheelRR.transform.localPosition = new Vector3 (0.6f, -0.29f, -3.118f);
			WheelRL.transform.localPosition = new Vector3 (-0.939f, -0.29f, -3.123f);
			WheelFL.transform.localPosition = new Vector3 (-0.916f, -0.308f, 2.585f);
			WheelFR.transform.localPosition = new Vector3 (0.634f, -0.308f, 2.585f);
			WheelRR.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelRL.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelFL.transform.GetComponent<Wheel>().radius = 0.4f;
			WheelFR.transform.GetComponent<Wheel>().radius = 0.4f;
		}
	
		// Storing the instance's name, which Unity gives a "(Clone)" suffix, lets the next call
		// find and destroy this body.
		body_name = _bodyCar.name;
	}

}

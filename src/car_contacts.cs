/*
 * Forwards the player's contacts to static flags on the controller for the loaded level, chosen by
 * Application.loadedLevelName: truck_in_city_controller, sportCar for 5 and 6, or seven for
 * free_mode. Entering a trigger named Cube1 to Cube4 sets its flag true, and leaving sets it
 * false; Cube5 and Cube6 count only in truck_in_city. Entering restrict latches restrict true, and
 * nothing here sets it back. Any collision sets that level's isDamaged. In every other level all
 * three messages are ignored.
 */
using UnityEngine;

// On the player's vehicle in truck_in_city, 5, 6 and free_mode: hands its contacts to the loaded
// level's controller, as newcolide2 keeps its own in the parking levels.
public class car_contacts : MonoBehaviour {

	void OnTriggerEnter(Collider other){

		cube (other.gameObject.name, true);
	}

	void OnTriggerExit(Collider other){

		cube (other.gameObject.name, false);
	}

	void OnCollisionEnter(Collision collisionInfo){

		if (Application.loadedLevelName == "truck_in_city") {
			truck_in_city_controller.isDamaged = true;
		}
		if (Application.loadedLevelName == "5" || Application.loadedLevelName == "6") {
			sportCar.isDamaged = true;
		}
		if (Application.loadedLevelName == "free_mode") {
			seven.isDamaged = true;
		}
	}

	void cube (string name, bool state){

		if (Application.loadedLevelName == "truck_in_city") {
			if (name == "Cube1") truck_in_city_controller.cube1 = state;
			if (name == "Cube2") truck_in_city_controller.cube2 = state;
			if (name == "Cube3") truck_in_city_controller.cube3 = state;
			if (name == "Cube4") truck_in_city_controller.cube4 = state;
			if (name == "Cube5") truck_in_city_controller.cube5 = state;
			if (name == "Cube6") truck_in_city_controller.cube6 = state;
			if (name == "restrict" && state) truck_in_city_controller.restrict = true;
		}
		if (Application.loadedLevelName == "5" || Application.loadedLevelName == "6") {
			if (name == "Cube1") sportCar.cube1 = state;
			if (name == "Cube2") sportCar.cube2 = state;
			if (name == "Cube3") sportCar.cube3 = state;
			if (name == "Cube4") sportCar.cube4 = state;
			if (name == "restrict" && state) sportCar.restrict = true;
		}
		if (Application.loadedLevelName == "free_mode") {
			if (name == "Cube1") seven.cube1 = state;
			if (name == "Cube2") seven.cube2 = state;
			if (name == "Cube3") seven.cube3 = state;
			if (name == "Cube4") seven.cube4 = state;
			if (name == "restrict" && state) seven.restrict = true;
		}
	}
}

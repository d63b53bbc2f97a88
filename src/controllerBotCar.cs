using UnityEngine;

public class controllerBotCar : MonoBehaviour {

	triger street_triger;
	MouseCarController car;

	void Start () {
		street_triger = GetComponentInChildren<triger> ();
		car = GetComponent<MouseCarController> ();
	}

	// Steers at the nearest waypoint ahead of the car on the street its triger keeps, measured
	// from the car itself (FindClosestEnemy measures from the triger's object, 12 units ahead).
	void Update () {
		GameObject closest = null;
		float minDistance = Mathf.Infinity;
		foreach (GameObject point in GameObject.FindGameObjectsWithTag ("target_tag")) {
			Vector3 relative = transform.InverseTransformPoint (point.transform.position);
			float angle = Mathf.Atan2 (relative.x, relative.z) * 180 / Mathf.PI;
			float curDistance = (point.transform.position - transform.position).sqrMagnitude;
			if (point.transform.parent.name == street_triger.street && angle > -90 && angle < 90 && curDistance < minDistance) {
				closest = point;
				minDistance = curDistance;
			}
		}
		if (closest != null) {
			car.target_1 = closest.transform;
		}
	}
}

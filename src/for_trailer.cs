/*
 * Shows checker while the trailer overlaps its place collider and hides it on leaving; any
 * collision the trailer takes shows Col_detecter.
 */
using UnityEngine;

public class for_trailer : MonoBehaviour {

	public GameObject checker;
	public GameObject Col_detecter;
	public Collider place;

	void OnTriggerEnter(Collider other){

		if (other == place) {
			checker.SetActive (true);
		}
	}

	void OnTriggerExit(Collider other){

		if (other == place) {
			checker.SetActive (false);
		}
	}

	void OnCollisionEnter(Collision collisionInfo){

		Col_detecter.SetActive (true);
	}
}

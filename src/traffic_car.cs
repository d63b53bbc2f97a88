/*
 * Spawns AI traffic cars. Start places four cars at fixed world positions and facings, and gives
 * each a starting street label. create_car builds each car from a random prefab loaded from
 * Resources, sets up its controller, drivetrain and sound components for computer driving, and
 * attaches a child sensor object. The sensor carries a triger component and a box trigger that
 * reaches ahead of the car, and it moves the car from street to street.
 */
using UnityEngine;

public class traffic_car : MonoBehaviour {

	GameObject mini;

	public GameObject firtly;
	public Transform target1;
	public Transform mc;
	int i;
	public Skidmarks skidmarks; 
	BoxCollider m_Collider; 

	void Start () {

		// Rotation (0,180,0) turns the car the opposite way to (0,0,0). The string names the
		// street whose waypoints the sensor follows first.
		create_car (new Vector3 (240.44f, 1.5f, -36.16f) , new Vector3 (0, 0, 0) , "d3");

		create_car (new Vector3 (237.44f, 1.5f, 65.16f) , new Vector3 (0, 180, 0) , "d1");

		create_car (new Vector3 (240.44f, 1.5f, -116.16f) , new Vector3 (0, 0, 0) , "d3");

		create_car (new Vector3 (397.44f, 1.5f, -53.16f) , new Vector3 (0, 180, 0) , "d2");

	}
	
	// Update is called once per frame
	void Update () {

	}

	void create_car (Vector3 pos_car , Vector3 rotation , string d )
	{
		// The int overload leaves out the upper bound, so randCar is 1 to 4, one value for each
		// prefab branch below.
		int randCar=Random.Range (1, 5);
		
		GameObject g = new GameObject();
		
		if (randCar == 1) {
			mini = Instantiate (Resources.Load ("McLaren MP4")) as GameObject;
			// Find is case-sensitive, so this prefab's child is looked up under a different
			// spelling from the other three.
			mini.transform.FindChild("dashboard").gameObject.SetActive(false);
		}
		
		if (randCar == 2) {
			mini = Instantiate (Resources.Load ("Nissan R34")) as GameObject;
			mini.transform.FindChild("DashBoard").gameObject.SetActive(false);
		}
		
		if (randCar == 3) {
			mini = Instantiate (Resources.Load ("Mini Cooper")) as GameObject;
			mini.transform.FindChild("DashBoard").gameObject.SetActive(false);
		}
		
		if (randCar == 4) {
			mini = Instantiate (Resources.Load ("Ape TukTuk")) as GameObject;
			mini.transform.FindChild("DashBoard").gameObject.SetActive(false);
		}
		
		mini.transform.localEulerAngles = rotation;
		mini.GetComponent<MouseCarController>().target_1 = target1;
		mini.GetComponent<MouseCarController>().line = 1;
		mini.transform.position = pos_car;
		
		
		// g keeps its world position when parented. Its local offset is set later through
		// m_Collider.transform, which is g's own transform.
		g.transform.parent = mini.transform;
		
		mini.GetComponent<Drivetrain> ().firtly = firtly;
		mini.GetComponent<Drivetrain> ().light = firtly;
		mini.GetComponent<MouseCarController> ().mini = mc;
		mini.GetComponent<MouseCarController> ().isComp = true;

		mini.transform.tag="Car";
		
		mini.GetComponent<CarDynamics>().SetController ("mouse");
		
		mini.gameObject.GetComponent<SoundController>().engineThrottleVolume = 0.5f;
		mini.gameObject.GetComponent<SoundController>().engineNoThrottleVolume = 0.5f;
		mini.gameObject.GetComponent<SoundController>().ABSTrigger = null;
		mini.gameObject.GetComponent<SoundController>().shiftTrigger = null;
		mini.gameObject.GetComponent<SoundController>().crashHiSpeed = null;
		mini.gameObject.GetComponent<SoundController>().crashLowSpeed = null;
		
		mini.AddComponent<controllerBotCar> ().enabled = true;

		// Integer range, so the speed is 22 to 31.
		mini.GetComponent<MouseCarController>().random_velocity=Random.Range(22, 32);

		g.AddComponent<triger>().enabled = true;
		g.GetComponent<triger>().street=d;
		
		m_Collider=g.gameObject.AddComponent<BoxCollider>();
		// Puts the sensor 12 units ahead along the car's local forward axis, so the 13x5x12
		// trigger box lies in front of the car.
		m_Collider.transform.localPosition=new Vector3(0,0,12);
		m_Collider.size=new Vector3(13f,5f,12f);
		m_Collider.isTrigger = true ;

		// Each car gets its own Skidmarks instance, cloned from the shared template.
		Skidmarks m2= Instantiate(skidmarks, Vector3.zero, Quaternion.identity) as Skidmarks;
		mini.transform.GetComponent<CarDynamics>().skidmarks=m2;

	}

}

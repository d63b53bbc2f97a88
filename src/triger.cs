/*
 * Steers a spawned traffic car along named streets. The sensor's trigger meets waypoint objects
 * tagged "target_tag", and only waypoints whose parent is named after the current street count.
 * Certain waypoint names switch street to the next label, sometimes picked at random. Each switch,
 * and each "brake" waypoint, sets brake2 on the parent car's MouseCarController. FindClosestEnemy
 * separately picks the nearest object in front of the sensor.
 */
using UnityEngine;

public class triger : MonoBehaviour {

	
	public GameObject gos;
	
	int i;
	public string street;
	

	
	string str1,str2,str3;
	
	GameObject parent;

	// Use this for initialization
	void Start () {
		i = 0;
		// Start needs the sensor to be a child of the car, and create_car parents it before adding
		// this component.
		parent = gameObject.transform.parent.gameObject;
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	

	
	void OnTriggerEnter(Collider other){

		if (other.gameObject.tag == "target_tag")
		{
			// street is read here once per contact, so a switch made inside this block only
			// affects later triggers. The inner tests compare parent names directly, and every
			// name pair differs, so at most one branch fires per contact.
			if ( other.transform.parent.gameObject.name == street)
			{

			    if(other.transform.name=="3" && other.transform.parent.name=="d1"){

				// l is 1 to 3 and is only logged.
				int l=Random.Range(1,4);

			        parent.gameObject.GetComponent<MouseCarController>().brake2=true;
			        
                       
			        Debug.Log("3 " + l);
			        
				street="d"+2;


				}		



                        if( other.transform.name=="d3_d2" && other.transform.parent.name=="d3"){
                                // Range(2,4) gives 2 or 3, so the car either turns onto d2 or
                                // stays on d3.
                                int k1=Random.Range(2,4);
			        parent.gameObject.GetComponent<MouseCarController>().brake2=true;
			        street="d"+ k1;
			        Debug.Log( street);

			    }


			     if( other.transform.name=="d2_to_d3" && other.transform.parent.name=="d2"){
			        
			        parent.gameObject.GetComponent<MouseCarController>().brake2=true;
			        street="d"+3;
			        Debug.Log(street) ; 
			    }


			    
			    if( other.transform.name=="d4_d3" && other.transform.parent.name=="d4"){
			        
			        parent.gameObject.GetComponent<MouseCarController>().brake2=true;
			        street="d"+3;
			        Debug.Log(street) ; 
			    }

			    if( other.transform.name=="d3_d4" && other.transform.parent.name=="d3"){
		        	// Gives 3 or 4: stay on d3 or move to d4.
		        	int k2=Random.Range(3,5);
		        	parent.gameObject.GetComponent<MouseCarController>().brake2=true;
			        street="d"+k2;
			        Debug.Log(street) ; 
			    }
			    
			    
			     if( other.transform.name=="d3_to_d2" && other.transform.parent.name=="d3"){
			        
			        parent.gameObject.GetComponent<MouseCarController>().brake2=true;
			        street="d"+2;
			        Debug.Log(street) ; 
			    }


			    
			    if( other.transform.name=="d2_d5" && other.transform.parent.name=="d2"){

			    	// k3 is 1 or 2, mapped to d2 or d5, an even split.
			    	int k3=Random.Range(1,3);
			    	if(k3==1){k3=2;}
			    	else{k3=5;}
			        
			        parent.gameObject.GetComponent<MouseCarController>().brake2=true;
			        street="d"+k3;
			        Debug.Log(street) ; 
			    }

			    
			     if( other.transform.name=="d5_d3" && other.transform.parent.name=="d5"){
		        	// The same even split, here between d3 and d5.
		        	int k4=Random.Range(1,3);
		        	if(k4==1){k4=3;}
		        	else{k4=5;}
		        	parent.gameObject.GetComponent<MouseCarController>().brake2=true;
			        street="d"+k4;
			        Debug.Log(street) ; 
			    }
			    
			     if( other.transform.name=="d5_to_d1" && other.transform.parent.name=="d5"){
			        
			        parent.gameObject.GetComponent<MouseCarController>().brake2=true;
			        street="d"+1;
			        Debug.Log(street) ; 
			    }   
			    

		    // Records the last matching waypoint.
		    gos = other.gameObject;

	        // A waypoint named "brake" slows the car without changing its street.
	        if(other.transform.name=="brake")
            {
                 parent.gameObject.GetComponent<MouseCarController>().brake2=true;
            }

			}
		}

	}
	
	
	/// <summary>
	/// Returns the closest object within 90 degrees either side of the sensor's forward axis. It
	/// returns null when the array holds no such non-null object. The parameter hides the gos
	/// field.
	/// </summary>
	GameObject FindClosestEnemy (GameObject[] gos) {
	    GameObject closest = null;
	    float minDistance = Mathf.Infinity;
	    Vector3 position = transform.position;
	    foreach (GameObject go in gos) {
	      if (go != null ) {
	      	

	        var relative = transform.InverseTransformPoint(go.transform.position);

		// Atan2(x, z) gives the bearing from local forward: 0 straight ahead, positive to the
		// right, ±180 behind.
		var angle = Mathf.Atan2 (relative.x, relative.z) * 180 / Mathf.PI;

	        Vector3 diff = go.transform.position - position;
	        // Squared distance keeps the same ordering as real distance without taking a square
	        // root.
	        float curDistance = diff.sqrMagnitude;


	        if (angle > -90 && angle < 90 && curDistance < minDistance) {
	          closest = go;
	          minDistance = curDistance;
	        }

	      }
	    }
	    return closest;
	  }



}

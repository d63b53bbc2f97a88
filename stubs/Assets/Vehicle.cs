// Stand-in for the third-party vehicle-physics package the game's cars are built on. Written from
// the game's calls alone: no wheel or engine simulation, just what the scripts read and set. The
// car's speed is Drivetrain.velo; throttle raises it, brake lowers it, and it moves the car along
// its heading through its Rigidbody, turning it with the steer input while it moves.
using UnityEngine;

public abstract class CarController : MonoBehaviour
{
	// Looked up each time: MobileCarController declares its own Awake, so the base has none.
	protected Drivetrain drivetrain => GetComponent<Drivetrain> ();

	protected abstract void GetInput (out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear);

	void Update ()
	{
		float throttle, brake, steer, handbrake, clutch;
		bool startEngine;
		int gear;
		GetInput (out throttle, out brake, out steer, out handbrake, out clutch, out startEngine, out gear);
		drivetrain.Drive (throttle, Mathf.Max (brake, handbrake), steer, gear);
	}
}

public class Drivetrain : MonoBehaviour
{
	// Gear 0 is reverse, 1 neutral, 2 and up forward.
	public int gear = 1;
	public int maxGear = 7;
	public bool automatic = true;
	// Speed along the car's heading, negative when it goes backward.
	public float velo;
	public float acceleration = 10, braking = 20, drag = 1, turnRate = 6, topSpeed = 50;
	public GameObject firtly;
	public GameObject light;
	public float wheelTireVelo, drivetrainInertia, rotationalInertia, engineInertia;
	Vector3 lastVelocity;
	int lastGear = 1;

	public void Drive (float throttle, float brake, float steer, int targetGear)
	{
		if (automatic && gear == 1 && throttle > 0)
			targetGear = 2;
		gear = (int)Mathf.Clamp (targetGear, 0, maxGear);
		// The reverse light follows the gear, whoever changed it, only when it goes into or out of 0.
		if ((gear == 0) != (lastGear == 0) && light != null)
			light.SetActive (gear == 0);
		lastGear = gear;
		Rigidbody body = GetComponent<Rigidbody> ();
		// Another script set the Rigidbody's velocity: the car takes that speed.
		if (body.velocity != lastVelocity)
			velo = Vector3.Dot (body.velocity, transform.forward);
		if (body.isKinematic)
			velo = 0;
		float dt = Time.deltaTime;
		float direction = gear == 0 ? -1 : gear == 1 ? 0 : 1;
		velo = Mathf.Clamp (velo + direction * throttle * acceleration * dt, -topSpeed / 3, topSpeed);
		float slow = (brake * braking + drag) * dt;
		velo = Mathf.Abs (velo) <= slow ? 0 : velo - Mathf.Sign (velo) * slow;
		transform.rotation = transform.rotation * Quaternion.Euler (0, steer * velo * turnRate * dt, 0);
		body.velocity = lastVelocity = transform.forward * velo;
	}
}

public class CarDynamics : MonoBehaviour
{
	public Skidmarks skidmarks;

	// Enables the controller named by the word ("mouse": MouseCarController), disables the others.
	public void SetController (string controller)
	{
		foreach (CarController c in GetComponents<CarController> ())
			c.enabled = c.GetType ().Name.ToLower () == controller.ToLower () + "carcontroller";
	}
}

public class CarCameras : MonoBehaviour
{
	public enum Cameras { SmoothLookAt, MouseOrbit, FixedTo, Map }

	public Cameras mycamera;
	public Transform mtarget, target, myTransform;
	public bool dampFixedCamera, mouseOrbitFixedCamera, driverView, fixedLook, activator;
	public float distance, height, pitchAngle, yawAngle, x, y, rotationDamping, heightDamping;
	public float distanceMin = 1, distanceMax = 50;

	void Awake ()
	{
		myTransform = transform;
	}
}

public class Wheel : MonoBehaviour
{
	public float radius = 0.34f, angularVelocity;
	public Vector3 wheelVelo;
}

public class SoundController : MonoBehaviour
{
	public AudioClip engineThrottle, engineNoThrottle, crashHiSpeed, crashLowSpeed, ABSTrigger, shiftTrigger;
	public float engineThrottleVolume = 1, engineNoThrottleVolume = 1, crashHighVolume = 1;
}

public class Skidmarks : MonoBehaviour { }

public class FuelTank : MonoBehaviour { }

public class DashBoard : MonoBehaviour
{
	public GameObject menu;
}

/*
 * Runs one parking round of a driving game on the car it is attached to, across three scenes
 * picked by Application.loadedLevelName. Trigger volumes named Cube1 to Cube4 set matching flags
 * on enter and clear them on exit. Each frame, Update reads those flags and the angle to target to
 * pick hint messages, detect a win and count timeLeft down; a collision, the third scene's
 * Col_detecter or a timeout ends the round instead. OnGUI draws the hint and timer while the
 * firtly object is active, then hands over to end() once time_over or win is set; end() compares
 * the time with PlayerPrefs records and offers Replay, Other Levels and Exit. initicialPlace is
 * the shared reset, used when play begins, on Replay and on entering the "restrict" trigger, and
 * in secondScene create_car builds a computer-driven car from a Mini Cooper prefab with a random
 * body.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;


public class newcolide2 : MonoBehaviour
{
	public float colider;
	private CarCamerasController CarCamerasController;
	private GameObject targetGameObject;
	public GameObject SelfTargetGameObject;
	/// <summary>
	/// Degrees between the car's forward axis and the direction to target, recomputed each active
	/// frame. Below 9 (below 10 in the third scene) counts as straight enough for a win; above 100
	/// means the target lies behind the car's nose.
	/// </summary>
	public float angleBetween;
	public Transform target;
	/// <summary>
	/// True while the car overlaps the trigger named Cube1; cube2 to cube4 follow the same rule for
	/// Cube2 to Cube4. They are set in OnTriggerEnter, cleared in OnTriggerExit and all cleared by
	/// initicialPlace.
	/// </summary>
	public bool cube1;
	public bool cube2;
	public bool cube3;
	public bool cube4;
	public string info;
	public Light LF;
	public Light indicator;
	/// <summary>
	/// Its active state marks a round in play: Update runs the game logic only while it is active,
	/// end() deactivates it and initicialPlace activates it again.
	/// </summary>
	public GameObject firtly;
	int placed;
	/// <summary>
	/// These overlays are switched on together when a round starts or is replayed and off when it
	/// ends; change4 is kept off in every one of those places.
	/// </summary>
	public GUITexture change;
	public GUITexture change1;
	public GUITexture change2;
	public GUITexture change3;
	public GUITexture change4;
	public GUITexture change5;
	public GUITexture change6;
	private InterstitialAd interstitial;
	public GameObject text;
	public GameObject text2;
	public float buttonWidth;
	public float buttonHeight;
	public float buttonX;
	public float buttonY;
	public string message;
	/// <summary>
	/// Seconds remaining in the round; counted down in Update only while playing and not won, and
	/// reset to GameTime by initicialPlace.
	/// </summary>
	public float timeLeft;
	public Skidmarks skidmarks;
	bool creat_car_local;
	/// <summary>
	/// When set, OnGUI draws message enlarged in the upper third of the screen while MessTime stays
	/// above zero; see message2.
	/// </summary>
	bool isImortantMessage;
	float MessTime;
	private GUIStyle myButtonStyle;
	/// <summary>
	/// Holds "red" or "green" as set in Update; OnGUI picks the hint text color from it and falls
	/// back to green for any other value.
	/// </summary>
	private string color;
	/// <summary>
	/// Set by a timeout, a crash or the third scene's collision detector; together with win it
	/// switches OnGUI from the HUD to end().
	/// </summary>
	bool time_over;
	/// <summary>
	/// Snapshot of the car's velocity, paired with velocit so a frozen car can be given its
	/// velocity back.
	/// </summary>
	Vector3 velocity;
	bool win;
	public Texture replay;
	bool velocit;
	bool colided;
	bool update1;
	bool update2;
	bool update3;
	/// <summary>
	/// Elapsed seconds of the last winning round that beat the stored record; written to
	/// PlayerPrefs only when one of update1 to update3 is set.
	/// </summary>
	int result;
	/// <summary>
	/// Last message that finished its enlarged display; OnGUI will not enlarge the same text again
	/// until message changes.
	/// </summary>
	string message2;
	/// <summary>
	/// Clock for the preview cycle that Update runs while no round is in play; wraps to 0 after 1.6
	/// seconds.
	/// </summary>
	float counter;
	bool load;
	/// <summary>
	/// Font size for the end panel's message, scaled to screen width in end().
	/// </summary>
	int size;
	/// <summary>
	/// Armed by initicialPlace; while set, end() keeps calling ShowInterstitial until an ad is
	/// shown.
	/// </summary>
	bool showAd;
	/// <summary>
	/// Armed by initicialPlace so end() adjusts showCounter only once per finished round.
	/// </summary>
	bool showAd2;
	GameObject trailer;
	/// <summary>
	/// Counts finished rounds toward an ad; ShowInterstitial shows one only when it equals 2.
	/// </summary>
	int showCounter;
	/// <summary>
	/// Round length in seconds per scene: 60 for unitycar222 and secondScene, 180 for third.
	/// </summary>
	private int GameTime;
	private for_trailer For_trailer;
	/// <summary>
	/// Third-scene object whose active state is part of the win test and hides the indicator while
	/// active.
	/// </summary>
	public GameObject checker;
	private CarCameras carCameras;
	/// <summary>
	/// Col_detecter active in the third scene ends the round as a crash; initicialPlace deactivates
	/// it and second_camera_change.
	/// </summary>
	public GameObject Col_detecter,second_camera_change;
	public AudioClip engineNoThrottle;
	public AudioClip engineThrottle;
	public Transform target_2;
	/// <summary>
	/// Name of the body object create_car attached last, used to find and destroy it on the next
	/// call.
	/// </summary>
	string name_of_new_body;
	/// <summary>
	/// The computer-driven car built by create_car; kept so later calls swap its body instead of
	/// spawning another car.
	/// </summary>
	private GameObject mini;

 // Use this for initialization
	void Start ()
	{
	
		// Restores a running clock and unmuted audio in case the previous scene left them paused,
		// and clears the round counters.
		result = 0;
		Time.timeScale = 1;

		AudioListener.volume = 1;
		AudioListener.pause = false;
		showAd = false;
		For_trailer = GetComponent<for_trailer> ();
		size = 0;

		// Cleared so end() draws its panel in this scene; Other Levels sets it again.
		ApplicationModel.load = false;
		counter = 0;
		message2 = string.Empty;
		showCounter = 0;

		// Looked up by name; only the third scene moves the trailer.
		trailer = GameObject.Find ("Scania Trailer");


		if (Application.loadedLevelName == "unitycar222") {
			GameTime = 60;
			message = "Park between Yellow and RED car";
		}

		// Builds the computer car at scene start and clears create_new_car, which Awake set, so
		// Update does not spawn another on its first frame.
		if (Application.loadedLevelName == "secondScene") {
			GameTime = 60;
			create_car (new Vector3 (145.94f, 1.5f, 65));
			ApplicationModel.create_new_car=false;
			text.transform.eulerAngles = new Vector3 (0, -90, 0);
			message = "Park between White and RED car";
		}

		if (Application.loadedLevelName == "third") {
			GameTime = 180;
			message = "Park a Truck";
		}

		win = false;
		colided = false;
		velocit = false;
	
		time_over = false;

		// Looked up by name, replacing any Light assigned in the inspector.
		indicator = GameObject.Find ("indicator").GetComponent<Light> ();

		change.enabled = false;
		change1.enabled = false;
		change2.enabled = false;
		change3.enabled = false;
		change4.enabled = false;
		change5.enabled = false;


		// The generic text below overwrites the scene message set above; initicialPlace sets the
		// scene message again when play begins.
		MessTime = 5;
		message = "Park a car in reverse";
		buttonWidth = 240;
		timeLeft = GameTime;
		buttonHeight = 50;
		// Centers the box horizontally and puts it at the bottom edge of the screen.
		buttonX = (Screen.width - buttonWidth) / 2;
		buttonY = (Screen.height - buttonHeight) / 1;

		// Gives CarDynamics its own skidmarks instance only if it has none and a prefab is
		// assigned here.
		if (GetComponent<CarDynamics> ().skidmarks == null && skidmarks) {

			Skidmarks instanceSkidmarks = Instantiate (skidmarks, Vector3.zero, Quaternion.identity) as Skidmarks;

			GetComponent<CarDynamics> ().skidmarks = instanceSkidmarks;
		}

	}

	/// <summary>
	/// Creates a new interstitial for the ad unit and starts loading it. It is called at the end of
	/// initicialPlace, so each round gets a fresh ad, and ShowInterstitial checks IsLoaded before
	/// showing it.
	/// </summary>
	private void RequestInterstitial ()
	{
		interstitial = new InterstitialAd ("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX"); AdRequest request = new AdRequest.Builder ().Build ();

		interstitial.LoadAd (request);

	}


	/// <summary>
	/// Shows the ad only when showCounter equals 2, after clamping higher counts to 2, and clears
	/// showAd on success so end() stops calling. If the ad has not loaded, it logs and leaves
	/// showAd set, so the next OnGUI pass tries again.
	/// </summary>
	private void ShowInterstitial ()
	{
		if (interstitial.IsLoaded ()) {
			
			if (showCounter > 2) {
				showCounter = 2;
			}

			if (showCounter == 2) {
				
				interstitial.Show ();
				showAd = false;


			}

		} else {
			print ("Interstitial is not ready yet.");
		}
	}

	/// <summary>
	/// While firtly is active, runs the round logic for the current scene in the order unitycar222,
	/// secondScene, third; the goto labels skip the rest of a scene's checks once a decisive hint
	/// is set. Otherwise it holds the car still and moves it through preview poses.
	/// </summary>
	void Update ()
	{

		if (firtly.active) {
		
		
			velocity = GetComponent<Rigidbody> ().velocity;
		
			// Direction from the car to target, compared with the car's forward axis to get
			// angleBetween.
			Vector3 targetDir = target.position - transform.position;
			angleBetween = Vector3.Angle (transform.forward, targetDir);
		

			// firtly is already known to be active, so this in effect tests !win. A won round
			// freezes the countdown and zeroes the car's velocity every frame, storing the last
			// value and setting velocit.
			if (firtly.active && !win) {
			
				// Gives back the stored velocity once on the first frame after the freeze ends,
				// then clears the flag.
				if (velocit) {
					GetComponent<Rigidbody> ().velocity = velocity;
					velocit = false;
				}
			
			
			
				timeLeft -= Time.deltaTime;
			
				MessTime -= Time.deltaTime;
			
			} else {
			
				velocity = GetComponent<Rigidbody> ().velocity; 
				velocit = true;
			
				GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			
			
			}
		
		
		
		
			// Matches every frame in the one-second window between 11 and 10 seconds left, e.g.
			// timeLeft 10.4, so a red warning stays up for three seconds; later hints in the same
			// frame can overwrite it.
			if (timeLeft < 11 && timeLeft > 10) {
			
				message = "less than 10s left";
			
				isImortantMessage = true;
				MessTime = 3;
				color = "red";
			
			
			}
		


			if (Application.loadedLevelName == "unitycar222") {
			
			
				// placed starts at 0, so the first active frame runs initicialPlace once and shows
				// the overlays; after that placed stays 1.
				if (placed == 0 && firtly.active == true) {
				
				
				
					initicialPlace ();
					placed = 1;
				
					change.enabled = true;
					change1.enabled = true;
					change2.enabled = true;
					change3.enabled = true;
					change4.enabled = false;
					change5.enabled = true;
				
				
				
				}
			
				// Any negative timeLeft ends the round; OnGUI then calls end() with win false,
				// which shows "Time is over".
				if (timeLeft < 0) {
					time_over = true;
				
					change.enabled = false;
					change1.enabled = false;
					change2.enabled = false;
					change3.enabled = false;
					change4.enabled = false;
					change5.enabled = false;

					GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
				
				
				}
			
			
			
			
				// If any cube overlaps while the target is more than 100 degrees off the nose, the
				// car is entering forwards. The hint is shown and the goto skips the win test and
				// all other hints for this frame.
				if (cube1 == true || cube2 == true || cube3 == true || cube4 == true) {
				
					if (angleBetween > 100) {

						message = "Make a reverse parking!";
					
						MessTime = 5;
					
						isImortantMessage = true;
					
						goto unitycar222_done;
					
					
					}
				
				}
			
			
			
			
				// All four cubes overlapped and under 9 degrees off straight, e.g. angleBetween 6,
				// wins the round. win freezes the timer through the check above and switches OnGUI
				// to end().
				if (cube1 == true && cube2 == true && cube3 == true && cube4 == true && angleBetween < 9) {
				
				
					GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
				
					message = "You have done it!";
				
				
					win = true;
				
				
				
				
				}
			
			
			
				// While any cube overlaps, the indicator light and guide text are hidden;
				// otherwise the light is turned back on. Each scene block has its own
				// indicator_done label, local to that block.
				if (cube1 == true || cube2 == true || cube3 == true || cube4 == true) {
				
					if (firtly.active == true) {
					
						indicator.enabled = false;
					
						text.SetActive (false);
					
						goto indicator_done;
					
					
					}
				
				
				}
			
				indicator.enabled = true;
			
				indicator_done: 
				;
			



			
				// Each hint below tests one exact four-flag pattern, and the patterns are
				// disjoint, so at most one of these hints matches per frame.
				if (cube1 == false && cube2 == true && cube3 == true && cube4 == false) {
				
					message = "Move closer to red car";
				
					color = "green";
				
					isImortantMessage = true;
					MessTime = 3;
				
				}
			
				if (cube1 == true && cube2 == false && cube3 == false && cube4 == true) {
				
					message = "Move closer to yellow car";
				
					color = "green";
				
					isImortantMessage = true;
					MessTime = 3;
				

				
					myButtonStyle.normal.textColor = Color.green;
					myButtonStyle.hover.textColor = Color.green;
				
				
				}
			
			
			
			
			
				if (cube1 == false && cube2 == false && cube3 == true && cube4 == true) {
				
					message = "Move to back";
				
					color = "green";
				
					isImortantMessage = true;
					MessTime = 3;
				
				}
			
			
				if (cube1 == true && cube2 == true && cube3 == false && cube4 == false) {
				
					message = "Move to front";
				
					color = "green";
				
					isImortantMessage = true;
					MessTime = 3;
				
				}
			
			
			
			

				// Matches every case with exactly three of the four flags set; this hint does not
				// reset MessTime, so it only enlarges while time from an earlier hint remains.
				if (cube1 == false && cube2 == true && cube3 == true && cube4 == true || cube1 == true && cube2 == false && cube3 == true && cube4 == true || cube1 == true && cube2 == true && cube3 == false && cube4 == true || cube1 == true && cube2 == true && cube3 == true && cube4 == false
				) {
			
					message = "Park a car straight";
				
					color = "green";
				
					isImortantMessage = true;
				
				
				}
			
			
			}
		unitycar222_done: 
			;
		
		
		
		
		
			if (Application.loadedLevelName == "secondScene") {
			
			



				// create_new_car is a shared flag. When it is set, the computer car is rebuilt at
				// this second spawn point and the flag is cleared, so each request is served once;
				// create_car reuses the existing mini object.
				if (ApplicationModel.create_new_car == true) {
				
					create_car (new Vector3 (144.34f, 1.5f, 5));
					ApplicationModel.create_new_car = false;
				
				}


			
				
				// Same one-time start as in unitycar222: the first active frame resets the round
				// and shows the overlays.
				if (placed == 0 && firtly.active == true) {
				
				
				
				
					initicialPlace ();
					placed = 1;
				
					change.enabled = true;
					change1.enabled = true;
					change2.enabled = true;
					change3.enabled = true;
					change4.enabled = false;
					change5.enabled = true;
				
				
				
				}
			
				if (timeLeft < 0) {
					time_over = true;
				
					change.enabled = false;
					change1.enabled = false;
					change2.enabled = false;
					change3.enabled = false;
					change4.enabled = false;
					change5.enabled = false;
				
					GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
				
				
				
				}
			
			
			
			
				// In this scene all four cubes win on their own, with no angle limit.
				if (cube1 == true && cube2 == true && cube3 == true && cube4 == true) {
				
				
					GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
				
					message = "You have done it!";
				
				
					win = true;
				
				
				
				
				}
			
			
			
				if (cube1 == true || cube2 == true || cube3 == true || cube4 == true) {
				
					if (firtly.active == true) {
					
						indicator.enabled = false;
					
						text.SetActive (false);
						goto indicator_done;
					
					
					}
				
				
				}
			
				indicator.enabled = true;
			
				indicator_done: 
				;
			

			
			
			
				// Hints for two-cube patterns: same-side pairs point toward the road edge or
				// middle, and front/back pairs point toward one of the parked cars.
				if (cube1 == true && cube2 == true && cube3 == false && cube4 == false) {
				
					message = "Move closer to middle of road";
				
					color = "red";
				
					isImortantMessage = true;
					MessTime = 3;
				
				
				
				}
			
			
			
				if (cube1 == false && cube2 == false && cube3 == true && cube4 == true) {
				
					message = "Move closer to edge of road";
				
					color = "green";
				
					isImortantMessage = true;
					MessTime = 3;
				
				
				}
			
				if (cube1 == false && cube2 == true && cube3 == false && cube4 == true) {
				
					message = "Move closer to RED car";
				
					color = "green";
				
					isImortantMessage = true;
					MessTime = 3;
				
				
				
				}
			
				if (cube1 == true && cube2 == false && cube3 == true && cube4 == false) {
				
					message = "Move closer to WHITE car";
				
					color = "green";
				
					isImortantMessage = true;
					MessTime = 3;
				
				
				
				}
			

				// Also counts the diagonal pairs (Cube1 with Cube4, Cube2 with Cube3) as crooked,
				// besides every three-of-four case.
				if (cube1 == false && cube2 == true && cube3 == true && cube4 == true || cube1 == true && cube2 == false && cube3 == true && cube4 == true || cube1 == true && cube2 == true && cube3 == false && cube4 == true
					|| cube1 == true && cube2 == true && cube3 == true && cube4 == false || cube1 == true && cube2 == false && cube3 == false && cube4 == true || cube1 == false && cube2 == true && cube3 == true && cube4 == false

				) {
			
					message = "Park a car straight";
				
					color = "green";
				
					isImortantMessage = true;
				
				
				}
			
			
			}
			



			if (Application.loadedLevelName == "third") {

				// Kept off every frame in the third scene, even after initicialPlace turns the
				// other overlays on.
				change4.enabled = false;


				// Col_detecter active means the truck hit something; the round ends as a crash and
				// the car is stopped.
				if (Col_detecter.active) {
					colided = true;
					time_over = true;

					change.enabled = false;
					change1.enabled = false;
					change2.enabled = false;
					change3.enabled = false;
					change4.enabled = false;
					change5.enabled = false;

					GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
				}
			
			
				if (placed == 0 && firtly.active == true) {
				
				
				
					initicialPlace ();
					placed = 1;
				
					change.enabled = true;
					change1.enabled = true;
					change2.enabled = true;
					change3.enabled = true;
					change4.enabled = false;
					change5.enabled = true;
				
				
				
				}
			
				if (timeLeft < 0) {
					time_over = true;
				
					change.enabled = false;
					change1.enabled = false;
					change2.enabled = false;
					change3.enabled = false;
					change4.enabled = false;
					change5.enabled = false;
				
				
					GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
				
				
				}
			
			
			
			
				// In this scene checker also hides the indicator; when nothing overlaps, the
				// indicator and guide text are both turned back on.
				if (cube1 == true || cube2 == true || cube3 == true || cube4 == true || checker.active) {
				
					if (firtly.active == true) {
					
						indicator.enabled = false;
					
						text.SetActive (false);
					
						goto indicator_done;
					
					
					}
				
				
				}
			
				indicator.enabled = true;
				text.SetActive (true);
			
				indicator_done: 
				;
			




				// Same forward-entry check as in unitycar222; the goto skips the win test and the
				// later hints.
				if (cube1 == true || cube2 == true || cube3 == true || cube4 == true) {
				
					if (angleBetween > 100) {
					
						message = "Make a reverse parking!";
					
						MessTime = 5;
					
						isImortantMessage = true;
					
						goto third_done;
					
					
					}
				
				}
			

				// The truck wins with Cube1 and Cube2 overlapped, checker active and under 10
				// degrees off straight.
				if (cube1 == true && cube2 == true && checker.active && angleBetween < 10) {
				
				
					GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
				
					message = "You have done it!";
				
				
					win = true;
				
				
				
				
				}
			
				// Front cubes reached but checker still inactive: the truck has to go further
				// back.
				if (cube1 == true && cube2 == true && !checker.active) {
				
					message = "Move to back";
				
					color = "green";
				
					isImortantMessage = true;
					MessTime = 3;
				
				
				}
			
				if (cube1 == false && cube2 == false && cube3 == true && cube4 == true) {
				
					message = "Move closer to edge of road";
				
					color = "green";
				
					isImortantMessage = true;
					MessTime = 3;
				
				
				}
			
				if (cube1 == false && cube2 == true && cube3 == false && cube4 == true) {
				
					message = "Move closer to RED car";
				
					color = "green";
				
					isImortantMessage = true;
					MessTime = 3;
				
				
				
				}
			
				if (cube1 == true && cube2 == false && cube3 == true && cube4 == false) {
				
					message = "Move closer to YELLOW car";
				
					color = "green";
				
					isImortantMessage = true;
					MessTime = 3;
				
				
				
				}
			




				// Same crooked-parking patterns as in secondScene: every three-of-four case and
				// the two diagonal pairs.
				if (cube1 == false && cube2 == true && cube3 == true && cube4 == true || cube1 == true && cube2 == false && cube3 == true && cube4 == true || cube1 == true && cube2 == true && cube3 == false && cube4 == true
					|| cube1 == true && cube2 == true && cube3 == true && cube4 == false || cube1 == true && cube2 == false && cube3 == false && cube4 == true || cube1 == false && cube2 == true && cube3 == true && cube4 == false

				) {
			
					message = "Park a car straight";
				
					color = "green";
				
					isImortantMessage = true;
				
				
				}
			

			}


			
			third_done: 
			;
		
		} else {
		
			// No round in play: the car is held still and counter runs a 1.6 second cycle. While
			// timeLeft still equals GameTime, so no round has ticked yet, the first second shows
			// one pose per scene and the next 0.6 s another. For example, counter 0.4 falls in the
			// first window and 1.3 in the second. After a round has run, the car stays where it
			// stopped.
			GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
		
			counter += Time.deltaTime;

			if (counter <= 1) {
			
				if (Application.loadedLevelName == "secondScene" && firtly.active == false && timeLeft == GameTime) {
				
				
					transform.position = new Vector3 (140.943f, 1.464f, 120.8126f);
				
				
					transform.eulerAngles = new Vector3 (0, 180, 0f);
				
				
				
				
				}
			
			
				if (Application.loadedLevelName == "unitycar222" && firtly.active == false && timeLeft == GameTime) {
				
				
				
				
					transform.position = new Vector3 (147, 0.76f, 76.29f);
				
				
					transform.eulerAngles = new Vector3 (0, 249.3f, 0f);
				
				
				
				
				}
			
			
				// In the third scene the trailer is placed with the truck so the two stay aligned.
				if (Application.loadedLevelName == "third" && firtly.active == false && timeLeft == GameTime) {
				
				
				
					transform.position = new Vector3 (580.86f, 87.127f, 956.64f);
					transform.eulerAngles = new Vector3 (0, 361.3f, 0f);
					trailer.transform.position = new Vector3 (580.27f, 88.78f, 944);
					trailer.transform.eulerAngles = new Vector3 (0, 361.57f, 0f);
				
				
				}
			
			
			
			
			} 


			if (counter > 1f && counter <= 1.6) {
			
				if (Application.loadedLevelName == "secondScene" && firtly.active == false && timeLeft == GameTime) {
				
				
				
					transform.position = new Vector3 (137.62f, 1.464f, 78.23f);
				
				
				
				
				
				}
			
			
				if (Application.loadedLevelName == "unitycar222" && firtly.active == false && timeLeft == GameTime) {
				
				
				
					transform.position = new Vector3 (115.18f, 0.73f, 82.26f);
				
				
				
					transform.eulerAngles = new Vector3 (0, 180f, 0f);
				
				
				
				
				}
			
			
				if (Application.loadedLevelName == "third" && firtly.active == false && timeLeft == GameTime) {
				
				
					transform.position = new Vector3 (704.84f, 87.39036f, 927.9099f);
					transform.eulerAngles = new Vector3 (0, 320.3f, 0f);
				
					trailer.transform.position = new Vector3 (712.5f, 88.74f, 918);
					trailer.transform.eulerAngles = new Vector3 (0, 320.3f, 0f);
				
				
				}
			
			
			
			
			
			}



			// Past 1.6 seconds the cycle starts again from the first pose.
			if (counter > 1.6) {
			
				counter = 0;
			
			
			}
		
		}
	}





	/// <summary>
	/// Draws the hint box and the countdown while a round is in play; once time_over or win is set,
	/// it calls end() on every GUI pass instead.
	/// </summary>
	void OnGUI ()
	{

		if (firtly.active && !time_over && !win) {
		
		
			// Wide hint bar centered at the top of the screen.
			buttonWidth = 420;


			buttonX = (Screen.width - buttonWidth) / 2;
			buttonHeight = 50;
			buttonY = 0;
		
		
			// The style is rebuilt on every call, so colors that Update or end() write into it
			// last only until the next pass.
			myButtonStyle = new GUIStyle (GUI.skin.button);
			myButtonStyle.fontSize = 20;
			myButtonStyle.normal.textColor = Color.green;
			myButtonStyle.hover.textColor = Color.green;
		
		
			if (color == "red") {
			
				myButtonStyle.normal.textColor = Color.red;
				myButtonStyle.hover.textColor = Color.red;
			
			
			}
			if (color == "green") {
			
				myButtonStyle.normal.textColor = Color.green;
				myButtonStyle.hover.textColor = Color.green;
			
			
			}
		
			Font myFont = (Font)Resources.Load ("Fonts/comic", typeof(Font));
			myButtonStyle.font = myFont;
		
			myButtonStyle.fontSize = 25;
		
			// Enlarges a new hint until MessTime drops to 1, then clears the flag and records it
			// in message2. With MessTime 3, the text stays large for about two seconds, then shows
			// in the top bar. Update re-arms MessTime each frame while its condition holds, but a
			// text already in message2 is never enlarged again.
			if (isImortantMessage && MessTime > 0) {
			
				if (!message.Equals (message2)) {
				
				
					myButtonStyle.fontSize = 35;
					buttonWidth = 540;
				
					buttonX = (Screen.width - buttonWidth) / 2;
					buttonY = (Screen.height - buttonHeight) / 3;
				
				
					if (MessTime <= 1) {
					
						MessTime = 0;
						isImortantMessage = false;
					
					
						message2 = message;
					
					}
				
				
				
				}
			
			
			}
		


			myButtonStyle.alignment = TextAnchor.UpperCenter;
		
			// A blank box under the text is drawn only for normal hints.
			if (!isImortantMessage) {
				GUI.Box (new Rect (buttonX, buttonY, buttonWidth, buttonHeight), string.Empty, myButtonStyle);
			}
		
		
		
		
			GUI.Box (new Rect (buttonX, buttonY, buttonWidth, buttonHeight), message, myButtonStyle);
		
			// Countdown box in the top-left corner, 200 wide, in red; timeLeft is rounded, so 9.6
			// shows as "Left:10 s".
			myButtonStyle.normal.textColor = Color.red;
			myButtonStyle.hover.textColor = Color.red;

		
			myButtonStyle.fontSize = 30;
		
			buttonX = (Screen.width - buttonWidth) / 2;
			buttonWidth = 200;

			buttonX = (Screen.width - buttonWidth) / 2;
			GUI.Box (new Rect (5, 5, buttonWidth, 40), string.Empty, myButtonStyle);
			GUI.Box (new Rect (5, 5, buttonWidth, 40), "Left:" + Mathf.RoundToInt (timeLeft) + " s", myButtonStyle);
		
		}


		if (time_over || win) {
		
			end ();
		
		
		}
	
	}




	/// <summary>
	/// Draws the end-of-round panel. OnGUI calls it on every pass once the round is won or over, so
	/// everything it changes must hold up under repeated calls. It does nothing once
	/// ApplicationModel.menu_3 or load is set, and Other Levels sets both.
	/// </summary>
	void end ()
	{
		

		if (!ApplicationModel.menu_3 && !ApplicationModel.load) {
		
			int update_Y = 0;
		
		
			// Panel size is authored for a 1366x730 screen and scaled; the branches below enlarge
			// it.
			buttonWidth = scale_widht (470);
			buttonHeight = scale_height (400);
		
		
			// Turning firtly off stops the round logic in Update and the HUD in OnGUI.
			firtly.SetActive (false);
		
		
			string endMessage = string.Empty;
		
			change.enabled = false;
			change1.enabled = false;
			change2.enabled = false;
			change3.enabled = false;
			change4.enabled = false;
			change5.enabled = false;
		

			if (Application.loadedLevelName == "unitycar222") {

			
				message = "Park between Yellow and Red car";
			
			
				buttonWidth = scale_widht (500);
				buttonHeight = scale_height (420);
			
				myButtonStyle.normal.textColor = Color.green;
				myButtonStyle.hover.textColor = Color.green;
			
				if (win) {
				
					myButtonStyle.normal.textColor = Color.green;
					myButtonStyle.hover.textColor = Color.green;
				
				
					update_Y = scale_height (40);
					// PlayerPrefs.GetInt returns 0 for a missing key, so 0 means no record yet.
					// Elapsed time is GameTime minus timeLeft, rounded: 60 - 23.4 = 36.6, so 37 s.
					// With no record, or a larger one such as 40, update1 and result mark 37 as
					// pending. Since the stored value changes only when the pending record is
					// written, each repeated call takes the same branch.
					if (PlayerPrefs.GetInt ("timeLeft1") == 0) {
					
						update1 = true;

						result = Mathf.RoundToInt ((GameTime - timeLeft));
					
					
						endMessage = "You have done it in " + Mathf.RoundToInt (GameTime - timeLeft) + "s";



					
					}
				
  
				
				
					else if (PlayerPrefs.GetInt ("timeLeft1") > Mathf.RoundToInt ((GameTime - timeLeft))) {
					
					
						endMessage = "You have done it faster! \n Your new time is " + Mathf.RoundToInt (GameTime - timeLeft) + "s";
					
						update1 = true;
					
						result = Mathf.RoundToInt ((GameTime - timeLeft));
					
					
					} else if (PlayerPrefs.GetInt ("timeLeft1") <= Mathf.RoundToInt ((GameTime - timeLeft)) && !update1) {
					
					
						endMessage = "You have done it in " + Mathf.RoundToInt (GameTime - timeLeft) + "s" +
						"\n Your best result is  " + PlayerPrefs.GetInt ("timeLeft1") + "s";
					
					
					
					}
					


				
				
				
				
				} else {
				
					endMessage = "Time is over";
				}
			
			}
		
		
		
			if (Application.loadedLevelName == "secondScene") {

			
				message = "Park between White and RED car";
			
			
				if (win) {
				
				
					buttonWidth = scale_widht (500);
					buttonHeight = scale_height (420);

					update_Y = scale_height (40);

				
					myButtonStyle.normal.textColor = Color.green;
					myButtonStyle.hover.textColor = Color.green;
				
					// Same record logic as the first scene, using the timeLeft2 key and update2.
					if (PlayerPrefs.GetInt ("timeLeft2") == 0) {
					
						update2 = true;
					
						result = Mathf.RoundToInt ((GameTime - timeLeft));
					
					
						endMessage = "You have done it in " + Mathf.RoundToInt (GameTime - timeLeft) + "s";
					
					
					
					
					}
				
  
				
				
				
					else if (PlayerPrefs.GetInt ("timeLeft2") > Mathf.RoundToInt ((GameTime - timeLeft))) {
					
					
						endMessage = "You have done it faster! \n Your new time is " + Mathf.RoundToInt (GameTime - timeLeft) + "s";
					
						update2 = true;
					
						result = Mathf.RoundToInt ((GameTime - timeLeft));
					
					
					} else if (PlayerPrefs.GetInt ("timeLeft2") <= Mathf.RoundToInt ((GameTime - timeLeft)) && !update2) {
					
					
						endMessage = "You have done it in " + Mathf.RoundToInt (GameTime - timeLeft) + "s" +
						"\n Your best result is  " + PlayerPrefs.GetInt ("timeLeft2") + "s";
					
					
					
					}
					
				
				
				
				
				} else {
				
					endMessage = "Time is over";
				
				}
			
			
			}
		
		
		
		
			if (Application.loadedLevelName == "third") {
			
			
				message = "Park between buildings car";
			
			
				if (win) {
				

					buttonWidth = scale_widht (500);
					buttonHeight = scale_height (420);

					update_Y = scale_height (40);
				
					myButtonStyle.normal.textColor = Color.green;
					myButtonStyle.hover.textColor = Color.green;
				

				
					// Same record logic again, using the timeLeft3 key and update3.
					if (PlayerPrefs.GetInt ("timeLeft3") == 0) {
					
						update3 = true;
					
						result = Mathf.RoundToInt ((GameTime - timeLeft));
					
					
						endMessage = "You have done it in " + Mathf.RoundToInt (GameTime - timeLeft) + "s";
					
					
					
					
					}
				
  
				
				
				
					else if (PlayerPrefs.GetInt ("timeLeft3") > Mathf.RoundToInt ((GameTime - timeLeft))) {
					
					
						endMessage = "You have done it faster! \n Your new time is " + Mathf.RoundToInt (GameTime - timeLeft) + "s";
					
						update3 = true;
					
						result = Mathf.RoundToInt ((GameTime - timeLeft));
					
					
					} else if (PlayerPrefs.GetInt ("timeLeft3") <= Mathf.RoundToInt ((GameTime - timeLeft)) && !update3) {
					
					
						endMessage = "You have done it in " + Mathf.RoundToInt (GameTime - timeLeft) + "s" +
						"\n Your best result is  " + PlayerPrefs.GetInt ("timeLeft3") + "s";
					
					
					
					}
					
				
				
				
				
				} else {
				
					endMessage = "Time is over";
				
				}
			
			
			}


		
			size = scale_widht (40);
		
			// A crash outranks win or timeout for the message. With showAd2 armed, each crashed
			// round adds one to showCounter, so two crashed rounds in a row reach 2 and make the
			// ad eligible.
			if (colided) {
			
				myButtonStyle.normal.textColor = Color.red;
				myButtonStyle.hover.textColor = Color.red;
			
			
				endMessage = "Car Damaged";
				size = scale_widht (60);
			
				if (showAd2 == true) {
				
				
					showCounter++;
					showAd2 = false;
				
				
				
				}
			
			
			}
		
			else if (win) {
			
			
			
			
			} else {
			
				// A timeout makes the ad eligible at once by setting showCounter to 2.
				if (showAd2 == true) {
					showCounter = 2;
					showAd2 = false;
				
				
				}
			
			
				endMessage = "Time is over";
				myButtonStyle.normal.textColor = Color.red;
				myButtonStyle.hover.textColor = Color.red;
				size = scale_widht (60);
			}
		
		

			// A win also makes the ad eligible at once.
			if (showAd2 == true && win) {
			
				showCounter = 2;
				showAd2 = false;
			
			
			}
		

		
			// Steering is centered before the ad attempt; ShowInterstitial clears showAd once an
			// ad is shown.
			if (showAd) {
			
			
				GetComponent<MobileCarController> ().steeringWheelsteerAngle = 0;
			
			
			
				ShowInterstitial ();
			
			
			}
		

		
			string replayString = "Replay";
		
			if (load) {
			
				size = scale_widht (70);
				endMessage = "Loading...";
			
			
			
			}
			myButtonStyle.fontSize = size;
		
			myButtonStyle.fontSize = size;
		
		
			// Centers the panel; the buttons below use coordinates relative to this group.
			buttonX = (Screen.width - buttonWidth) / 2;
			buttonY = (Screen.height - buttonHeight) / 2;
		
		
		
		
			GUI.BeginGroup (new Rect (buttonX, buttonY, buttonWidth, buttonHeight)); 
			GUI.Box (new Rect (0, 0, buttonWidth, buttonHeight), string.Empty, myButtonStyle);
		
			GUI.Box (new Rect (0, 0, buttonWidth, buttonHeight), string.Empty, myButtonStyle);
		
		
		
		
			GUI.Box (new Rect (0, 0, buttonWidth, buttonHeight), endMessage, myButtonStyle);
		
			// The Replay label is red after a win and green otherwise.
			myButtonStyle.normal.textColor = Color.green;
			myButtonStyle.hover.textColor = Color.green;
		
			if (win) {
			
				myButtonStyle.normal.textColor = Color.red;
				myButtonStyle.hover.textColor = Color.red;
			
			}
		
			myButtonStyle.fontSize = scale_widht (60);
		
			// Replay clears the end state and calls initicialPlace. initicialPlace resets timeLeft
			// to GameTime, so the 10 set here does not last; it also moves the car back,
			// reactivates firtly and requests a new ad.
			if (GUI.Button (new Rect (scale_widht (10), scale_height (100) + update_Y, buttonWidth - scale_widht (20), scale_height (90)), new GUIContent (replayString, replay, "hint"), myButtonStyle)) {
				time_over = false;
				timeLeft = 10;
				change.enabled = true;
				change1.enabled = true;
				change2.enabled = true;
				change3.enabled = true;
				change4.enabled = false;
				change5.enabled = true;
				
				GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			
				initicialPlace ();
				colided = false;
			
			
			}
		
		
		
			myButtonStyle.fontSize = scale_widht (50);
			myButtonStyle.normal.textColor = Color.white;
			myButtonStyle.hover.textColor = Color.white;

		
			// Other Levels writes any pending best time to its level's key, resets showCounter and
			// sets ApplicationModel.load and menu_3, which stop end() from drawing again.
			if (GUI.Button (new Rect (scale_widht (10), scale_height (210) + update_Y, buttonWidth - scale_widht (20), scale_height (70)), "Other Levels", myButtonStyle)) {
			
				if (update1) {
				
					PlayerPrefs.SetInt ("timeLeft1", result);
					update1 = false;
				
				
				
				
				}
				if (update2) {
				
					PlayerPrefs.SetInt ("timeLeft2", result);
					update2 = false;
				
				
				
				
				}
				if (update3) {
				
					PlayerPrefs.SetInt ("timeLeft3", result);
					update3 = false;
				
				
				
				
				}
			
				ApplicationModel.load = true;
				showCounter = 0;
			
				ApplicationModel.menu_3 = true;
				firtly.SetActive (false);
			
			}
		
		
		
			// Exit writes any pending best time before Application.Quit, so a new record is not
			// lost.
			if (GUI.Button (new Rect (scale_widht (10) + scale_widht (110), scale_height (300) + update_Y, buttonWidth - scale_widht (220), scale_height (70)), "Exit", myButtonStyle)) {

			
				if (update1) {
				
					PlayerPrefs.SetInt ("timeLeft1", result);
					update1 = false;




				}
				if (update2) {
				
					PlayerPrefs.SetInt ("timeLeft2", result);
					update2 = false;




				}
				if (update3) {
				
					PlayerPrefs.SetInt ("timeLeft3", result);
					update3 = false;




				}


				Application.Quit ();
			}
		
			GUI.EndGroup ();
		
		}
	
	
	
	}



	/// <summary>
	/// Reacts to trigger volumes by object name: camera-related triggers change the guide text,
	/// indicator and second camera, "restrict" resets the round, and Cube1 to Cube4 set their
	/// flags.
	/// </summary>
	private void OnTriggerEnter (Collider other)
	{
	
	
		if (other.gameObject.name == "camera_back") {
		
		
			if (Application.loadedLevelName == "secondScene" && firtly.active == true) {
			
				text.transform.eulerAngles = new Vector3 (0, 90, 0);
			
			}
		
		
		
		
			if (Application.loadedLevelName == "unitycar222" && firtly.active == true) {
			
				text.SetActive (false);
			
			
			
			}
		
			text2.SetActive (false);
		
			indicator.enabled = false;
		
			if (firtly.active == true) {
			
				text.SetActive (false);
			
			}
		
		
		
		
		
			// The third scene turns the indicator straight back on after it was hidden above, and
			// faces the guide text the other way.
			if (Application.loadedLevelName == "third") {
			
				text.transform.eulerAngles = new Vector3 (0, 180, 0);
				indicator.enabled = true;
			
			}
		
		}
	
		if (other.gameObject.name == "second_camera_trigger") {
		
			// The second camera object is switched on only during a round; OnTriggerExit switches
			// it off unconditionally.
			if (firtly.active == true)
				second_camera_change.SetActive (true);
		
		}
	
		// Entering the restricted area resets the car to its start pose and shows a six-second
		// intro hint.
		if (other.gameObject.name == "restrict") {
		
		
			initicialPlace ();
		
			if (Application.loadedLevelName == "third") {
			
				message = "Let's park this big truck";
			
			
			} else {
			
				message = "Let's park a car";
			
			
			
			}
		
		
			isImortantMessage = true;
		
			MessTime = 6f;
		
		}
	
		if (other.gameObject.name == "Cube1") {
		
		
			cube1 = true;
		
			info = "cube1=true;";
		
		}
	
		if (other.gameObject.name == "Cube2") {
		
		
			cube2 = true;
		
			info = "cube2=true;";
		
		}
	
		if (other.gameObject.name == "Cube3") {
		
		
			cube3 = true;
		
		
		}
	
		if (other.gameObject.name == "Cube4") {
		
		
			cube4 = true;
		
		
		}
	
	
	
	
	}

	/// <summary>
	/// Scales a size authored for a 1366-wide screen and truncates the result: scale_widht(470)
	/// gives 470 at 1366 pixels and 235 at 683. The float cast makes the division fractional before
	/// truncation.
	/// </summary>
	private int scale_widht (int input)
	{
	
		return (int)((float)Screen.width * input / 1366);
	
	}

	/// <summary>
	/// Same scaling against a 730-pixel-high reference: scale_height(400) on a 1095-high screen
	/// gives 600.
	/// </summary>
	private int scale_height (int input)
	{
	
		return (int)((float)Screen.height * input / 730);
	
	}


	/// <summary>
	/// Starts or restarts a round: arms the ad flags, clears the end state and cube flags, saves
	/// pending best times, resets the timer and gear, and places the car (and the trailer in the
	/// third scene) at its scene's start pose. It ends by requesting a new interstitial.
	/// </summary>
	void initicialPlace ()
	{
	

		ApplicationModel.isInit = true;
	
		GetComponent<MobileCarController> ().steeringWheelsteerAngle = 0;
	
		showAd = true;
		showAd2 = true;
	
	
		firtly.SetActive (true);
		AudioListener.volume = 1;
		AudioListener.pause = false;
	
		win = false;
		colided = false;


		// Cleared here because the car is moved straight to its start pose below.
		cube1 = false;
		cube2 = false;
		cube3 = false;
		cube4 = false;

	
		// Writes a best time still pending from the round just finished before its state is reset.
		if (update1) {
		
		
			PlayerPrefs.SetInt ("timeLeft1", result);
			
			update1 = false;
		
		
		}
		if (update2) {
		
			PlayerPrefs.SetInt ("timeLeft2", result);
			
			update2 = false;
		
		
		}
		if (update3) {
		
		
			PlayerPrefs.SetInt ("timeLeft3", result);
			
			update3 = false;
		
		
		}

		timeLeft = GameTime;
	
		GetComponent<Drivetrain> ().gear = 2;
	
	
		// The truck and trailer both get their pose set and their linear and angular velocity
		// zeroed, so neither carries motion into the new round.
		if (Application.loadedLevelName == "third") {
		
			checker.SetActive (false);
		
			Col_detecter.SetActive (false);
		
			second_camera_change.SetActive (false);
		
			text.transform.eulerAngles = new Vector3 (0, -90, 0);
		
			transform.position = new Vector3 (704.84f, 87.39036f, 927.9099f);
			transform.eulerAngles = new Vector3 (0, 320.3f, 0f);
		
		
		
			trailer.transform.position = new Vector3 (712.5f, 88.74f, 918);
			trailer.transform.eulerAngles = new Vector3 (0, 320.3f, 0f);
		
			GetComponent<Rigidbody> ().angularVelocity = new Vector3 (0, 0, 0);
			trailer.transform.GetComponent<Rigidbody> ().angularVelocity = new Vector3 (0, 0, 0);
		
		
			GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			trailer.transform.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
		
			message = "Park between buildings";


			firtly.SetActive (true);
		
			ApplicationModel.third_cam = false;
			Col_detecter.SetActive (false);
		
		
		}
	
		if (Application.loadedLevelName == "unitycar222") {
		
			transform.position = new Vector3 (135.84f, 0.76f, 73.499f);
		
			transform.eulerAngles = new Vector3 (0, 256.3f, 0f);
		
			message = "Park between Yellow and RED car";

			firtly.SetActive (true);
		
		
		
		}
	
	
		if (Application.loadedLevelName == "secondScene") {
		
			text.transform.eulerAngles = new Vector3 (0, 180, 0);
		
		
			transform.position = new Vector3 (140.943f, 1.464f, 109.8126f);
		
		
			transform.eulerAngles = new Vector3 (0, 180, 0f);


			message = "Park between White and RED car";
		
		}
	
	
		colided = false;
	

	
		GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
	
	
	
	
		RequestInterstitial ();

	
	
	}

	void OnCollision (Collision collisionInfo)
	{
		Debug.Log (collisionInfo.gameObject.name);
	}

	/// <summary>
	/// Any contact that persists through a physics step ends the round as a crash, unless timeLeft
	/// is strictly between 175 and 180. That window exists only in the third scene, whose GameTime
	/// is 180, and covers its first five seconds; in the 60-second scenes every contact counts.
	/// This check does not test firtly.
	/// </summary>
	void OnCollisionStay (Collision collisionInfo)
	{
		Debug.Log (collisionInfo.gameObject.name);
	
	
	
	
		// The spawned computer car is a clone of the "Mini Cooper" resource, so its name carries
		// the "(Clone)" suffix.
		if (collisionInfo.gameObject.name == "Mini Cooper(Clone)") {
		
			creat_car_local = true;
		
		}
	

	
		if (timeLeft < 180 && timeLeft > 175) {
			colided = false;
		
		} else {
			colided = true;
			time_over = true;
			change.enabled = false;
			change1.enabled = false;
			change2.enabled = false;
			change3.enabled = false;
			change4.enabled = false;
			change5.enabled = false;
		
			GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
		
		
		
		
		}
	
	
	}

	/// <summary>
	/// Undoes OnTriggerEnter for camera_back, the second camera trigger and the four cubes, so each
	/// cube flag reflects current overlap.
	/// </summary>
	void OnTriggerExit (Collider other)
	{
	
		if (other.gameObject.name == "camera_back") {
			text2.SetActive (true);
			indicator.enabled = true;
		
		
		
			if (firtly.active == true) {
			
				text.SetActive (true);
			
			}
		}
	
	
		if (other.gameObject.name == "second_camera_trigger") {
			
			second_camera_change.SetActive (false);
		
		}	
	
		if (other.gameObject.name == "Cube1") {
		
		
			cube1 = false;
		
		
		}
	
		if (other.gameObject.name == "Cube2") {
		
		
			cube2 = false;
		
		
		}
	
		if (other.gameObject.name == "Cube3") {
		
		
			cube3 = false;
		
		
		}
	
		if (other.gameObject.name == "Cube4") {
		
		
			cube4 = false;
		
		
		}
	
	
	}

	/// <summary>
	/// Runs before Start; in secondScene Start builds the car and clears this flag, so it is false
	/// by the first Update.
	/// </summary>
	void Awake ()
	{
	
		ApplicationModel.create_new_car = true;
	
	}

	/// <summary>
	/// Builds or rebuilds the computer car at pos_car. It keeps one Mini Cooper chassis in mini,
	/// swaps its body for a randomly chosen prefab with matching wheel layout, then wires its
	/// controller to target, target_2 and this car's transform and mutes its extra sounds.
	/// </summary>
	void create_car (Vector3 pos_car)
	{
		GameObject new_body = null;
	
		// Picks which body to attach; each value from 1 to 7 has its own branch below.
		int create_body = UnityEngine.Random.Range (1, 7);
	
		if (create_body < 8) {
		
			// The first call creates the chassis and removes its own "body" child. Later calls
			// remove the body attached last time, found by the name stored in name_of_new_body.
			if (mini == null) {
			
				 mini = (GameObject)Instantiate (Resources.Load ("Mini Cooper"));

				 GameObject miniBody = mini.transform.FindChild ("body").gameObject;
				 Destroy (miniBody);
			
				Debug.Log ("it is null");
			
			
			} else {
			
				GameObject miniBody = mini.transform.FindChild (name_of_new_body).gameObject;
				Destroy (miniBody);
			
			}
		
		
		
			// The computer car uses the same engine clips as this car.
			mini.GetComponent<SoundController> ().engineNoThrottle = engineNoThrottle;
			mini.GetComponent<SoundController> ().engineThrottle = engineThrottle;

		
			GameObject Wheels = mini.transform.FindChild ("Wheels").gameObject;
		
			GameObject WheelFL = Wheels.transform.FindChild ("WheelFL").gameObject;
		
			GameObject WheelFR = Wheels.transform.FindChild ("WheelFR").gameObject;
		
			GameObject WheelRR = Wheels.transform.FindChild ("WheelRR").gameObject;
		
			GameObject WheelRL = Wheels.transform.FindChild ("WheelRL").gameObject;

		
			// Each body branch parents the prefab to the chassis and fits its scale and offset. It
			// then scales the Wheels group by 1.2, moves each wheel to that body's axle positions
			// and sets every Wheel radius to 0.4.
			if (create_body == 1) {
			
			
				new_body = (GameObject)Instantiate (Resources.Load ("SUV"));
			
			
				new_body.transform.parent = mini.transform;
				new_body.transform.localScale = new Vector3 (0.94f, 1f, 1f);
				new_body.transform.localPosition = new Vector3 (-0.03f, -1.063f, -0.732f);


				Wheels.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			
				WheelRR.transform.localPosition = new Vector3 (0.74f, -0.27f, -1.681f);
			
				WheelRL.transform.localPosition = new Vector3 (-0.849f, -0.27f, -1.681f);
				WheelFL.transform.localPosition = new Vector3 (-0.85f, -0.27f, 1.135f);
				WheelFR.transform.localPosition = new Vector3 (0.7f, -0.27f, 1.141f);


			
				WheelRL.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelRR.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelFL.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelFR.transform.GetComponent<Wheel> ().radius = 0.4f;
			
			
			
				new_body.transform.localEulerAngles = new Vector3 (0, 0, 0);
			
			}
		
		
			if (create_body == 2) {
			
			
				new_body = (GameObject)Instantiate (Resources.Load ("Taxi"));
			
			
				new_body.transform.localScale = new Vector3 (0.88f, 0.85f, 0.85f);
			
			
				new_body.transform.parent = mini.transform;
				new_body.transform.localPosition = new Vector3 (-0.025f, -0.873f, -0.482f);
			
			
				Wheels.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			
				WheelRR.transform.localPosition = new Vector3 (0.74f, -0.27f, -1.681f);
			
				WheelRL.transform.localPosition = new Vector3 (-0.849f, -0.27f, -1.681f);
				WheelFL.transform.localPosition = new Vector3 (-0.85f, -0.27f, 1.135f);
				WheelFR.transform.localPosition = new Vector3 (0.7f, -0.27f, 1.141f);
			
			
				WheelRL.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelRR.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelFL.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelFR.transform.GetComponent<Wheel> ().radius = 0.4f;
			
			
				new_body.transform.localEulerAngles = new Vector3 (0, 0, 0);
			
			
			
			
			}
		
		
		
		
			if (create_body == 3) {
			
			

			
				new_body = (GameObject)Instantiate (Resources.Load ("Saloon"));
			
				new_body.transform.parent = mini.transform;
				new_body.transform.localScale = new Vector3 (0.76f, 0.94f, 0.83f);
			
				new_body.transform.localPosition = new Vector3 (-0.09f, -0.963f, -0.482f);
			
			

			
				Wheels.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			
				WheelRR.transform.localPosition = new Vector3 (0.73f, -0.27f, -1.761f);
			
				WheelRL.transform.localPosition = new Vector3 (-0.849f, -0.27f, -1.751f);
				WheelFL.transform.localPosition = new Vector3 (-0.85f, -0.27f, 1.135f);
				WheelFR.transform.localPosition = new Vector3 (0.7f, -0.27f, 1.141f);


			
				WheelRL.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelRR.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelFL.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelFR.transform.GetComponent<Wheel> ().radius = 0.4f;
			
			
				new_body.transform.localEulerAngles = new Vector3 (0, 0, 0);
			
			
			}
		
		
			if (create_body == 4) {
			

			
				new_body = (GameObject)Instantiate (Resources.Load ("CopCar"));
			
				new_body.transform.parent = mini.transform;
				new_body.transform.localScale = new Vector3 (0.95f, 0.88f, 0.92f);
			
				new_body.transform.localPosition = new Vector3 (-0.098f, -0.873f, -1.202f);
			

			
				Wheels.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			
				WheelRR.transform.localPosition = new Vector3 (0.74f, -0.27f, -1.681f);
			
				WheelRL.transform.localPosition = new Vector3 (-0.849f, -0.27f, -1.681f);
				WheelFL.transform.localPosition = new Vector3 (-0.85f, -0.27f, 1.135f);
				WheelFR.transform.localPosition = new Vector3 (0.7f, -0.27f, 1.141f);


			
				WheelRL.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelRR.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelFL.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelFR.transform.GetComponent<Wheel> ().radius = 0.4f;
			
			
				new_body.transform.localEulerAngles = new Vector3 (0, 0, 0);
			

			
			}
		
		
		
		
			if (create_body == 5) {
			

			
				new_body = (GameObject)Instantiate (Resources.Load ("Coupe"));
			
				new_body.transform.parent = mini.transform;
				new_body.transform.localScale = new Vector3 (0.88f, 0.88f, 0.88f);
			
				new_body.transform.localPosition = new Vector3 (-1.788f, -0.873f, -0.359f);
			
			

			
				Wheels.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			
				WheelRR.transform.localPosition = new Vector3 (0.74f, -0.27f, -1.681f);
			
				WheelRL.transform.localPosition = new Vector3 (-0.849f, -0.27f, -1.681f);
				WheelFL.transform.localPosition = new Vector3 (-0.85f, -0.27f, 1.135f);
				WheelFR.transform.localPosition = new Vector3 (0.7f, -0.27f, 1.141f);



			
				WheelRL.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelRR.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelFL.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelFR.transform.GetComponent<Wheel> ().radius = 0.4f;
			
			
				new_body.transform.localEulerAngles = new Vector3 (0, 0, 0);
			
			
			}
		
		
			if (create_body == 6) {
			
			
				new_body = (GameObject)Instantiate (Resources.Load ("Pickup_Truck"));
			
				new_body.transform.parent = mini.transform;
				new_body.transform.localScale = new Vector3 (1f, 1f, 0.88f);
			
				new_body.transform.localPosition = new Vector3 (-0.09f, -0.02f, -0.45f);
			
			
				Wheels.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			
				WheelRR.transform.localPosition = new Vector3 (0.74f, -0.27f, -1.681f);
			
				WheelRL.transform.localPosition = new Vector3 (-0.849f, -0.27f, -1.681f);
				WheelFL.transform.localPosition = new Vector3 (-0.85f, -0.27f, 1.135f);
				WheelFR.transform.localPosition = new Vector3 (0.7f, -0.27f, 1.141f);


			
				WheelRL.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelRR.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelFL.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelFR.transform.GetComponent<Wheel> ().radius = 0.4f;
			
			
				new_body.transform.localEulerAngles = new Vector3 (0, 0, 0);
			
			
			}
		
		
			if (create_body == 7) {
			
			
				new_body = (GameObject)Instantiate (Resources.Load ("Limo"));
			
				// The long body also gets a longer chassis collider to match.
				GameObject col_mini_cooper = mini.transform.FindChild ("Collider").gameObject;
			
				col_mini_cooper.transform.localScale = new Vector3 (1.25f, 1.15f, 2.07f);
			
				new_body.transform.parent = mini.transform;
				new_body.transform.localScale = new Vector3 (1f, 1f, 0.97f);


				new_body.transform.localPosition = new Vector3 (-0.18f, -1.03f, -0.44f);
			
			
				// This body needs a 90-degree local rotation; the other branches use zero.
				new_body.transform.localEulerAngles = new Vector3 (0, 90, 0);
			
			
			
				Wheels.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			
				WheelRR.transform.localPosition = new Vector3 (0.6f, -0.29f, -3.118f);
			
				WheelRL.transform.localPosition = new Vector3 (-0.939f, -0.29f, -3.123f);
				WheelFL.transform.localPosition = new Vector3 (-0.916f, -0.308f, 2.585f);
				WheelFR.transform.localPosition = new Vector3 (0.634f, -0.308f, 2.62f);


			
				WheelRL.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelRR.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelFL.transform.GetComponent<Wheel> ().radius = 0.4f;
				WheelFR.transform.GetComponent<Wheel> ().radius = 0.4f;
			
			}
		
			// The name recorded here includes the suffix that Instantiate gives clones, so the
			// next call's FindChild matches the attached child.
			name_of_new_body = new_body.name;
		
		
		} else {

			if (create_body == 8) {
			
				mini = (GameObject)Instantiate (Resources.Load ("Nissan R34"));
			
			
			}
		
		
			if (create_body == 9) {
			
				mini = (GameObject)Instantiate (Resources.Load ("McLaren MP4"));
			
			
			}
		
		
			if (create_body == 10) {
			
				mini = (GameObject)Instantiate (Resources.Load ("Ape TukTuk"));
			}

		}



		// Placed at pos_car with zero rotation, whatever pose the car had before.
		mini.transform.position = pos_car;
	
		mini.transform.eulerAngles = new Vector3 (0, 0, 0);
	
		mini.GetComponent<MouseCarController> ().target_2 = target_2;
	
	
		// Hides the dashboard; the branch for 9 uses the lowercase child name.
		if (create_body != 9) {
		
			mini.transform.FindChild ("DashBoard").gameObject.SetActive (false);
		
		} else {
		
			mini.transform.FindChild ("dashboard").gameObject.SetActive (false);
		
		
		}


		mini.GetComponent<Drivetrain> ().light = mini;
	
		mini.GetComponent<MouseCarController> ().target_1 = target;
	
		// Switches the car to the mouse controller and marks it as computer-driven; its mini field
		// is given this car's transform.
		mini.GetComponent<CarDynamics> ().SetController ("mouse");
		mini.GetComponent<MouseCarController> ().isComp = true;
	
	
		mini.GetComponent<MouseCarController> ().mini = gameObject.transform;
	
	
		mini.GetComponent<Drivetrain> ().velo = 0;
	
		// Silences crash sounds and clears the shift, ABS and crash triggers on the computer car.
		mini.GetComponent<SoundController> ().crashHighVolume = 0;
	
		mini.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
	
		mini.GetComponent<SoundController> ().shiftTrigger = null;
		mini.GetComponent<SoundController> ().ABSTrigger = null;
		mini.GetComponent<SoundController> ().crashHiSpeed = null;
		mini.GetComponent<SoundController> ().crashLowSpeed = null;
	}
}

/*
 * Runs a timed parking challenge as a small state machine keyed on ApplicationModel.menu_level.
 * Start spawns fourteen traffic cars and resets the round; after that, Update moves the player
 * car, the timer and the win or lose checks. OnGUI draws whichever IMGUI screen the current level
 * selects, and its buttons change menu_level, call inicialize to restart a round, or load another
 * scene. Win detection reads the static flags cube1 to cube4 and the angle to target. The scene
 * name (5 or 6) decides which PlayerPrefs best-time key is used and which ad path runs. A new best
 * time stays in result_final until a Replay, Other Levels or Exit button writes it.
 */
using UnityEngine;


public class sportCar : MonoBehaviour
{
	/// <summary>
	/// Hint texts set in the Inspector. inicialize shows m0 at each round start, and
	/// check_position_car picks m1 to m6 from the pattern of cube flags.
	/// </summary>
	public string m1;
	public string m2;
	public string m3;
	public string m4;
	public string m5;
	public string m6;
	public string m0;
	/// <summary>
	/// Pose the player car takes during the first second of each two-second cycle while the start
	/// menu is open.
	/// </summary>
	public Vector3 init_car_place;
	public Vector3 init_car_rotation;
	/// <summary>
	/// When true, a win also needs angleBetween below 110 degrees. When false, check_position_car
	/// forces angleBetween to 100, so the angle test never blocks a win.
	/// </summary>
	public bool check_reverse;
	public Material body;
	int page_number=1;
	public GameObject firtly;
	/// <summary>
	/// OnGUI measures angleBetween from the player car's forward direction to this transform.
	/// </summary>
	public Transform target;
	/// <summary>
	/// target1 to target4 are handed to the spawned traffic cars as target_1, one per lane; see
	/// create_car.
	/// </summary>
	public Transform target1;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	public GUIStyle style_camera;
	GameObject mini;
	/// <summary>
	/// The player's car. Its Rigidbody is made kinematic on the start menu and dynamic while
	/// driving.
	/// </summary>
	public Transform mc;
	public GameObject scania;
	public GameObject trailer;
	/// <summary>
	/// Camera pose captured in Start. Update restores it every frame while menu_level is 1.
	/// </summary>
	private Vector3 inicial_cam_pos;
	private Vector3 inicial_cam_rot;
	/// <summary>
	/// Seconds left in the round. Update subtracts frame time while menu_level is 2, and any value
	/// below zero sets isTimeOver.
	/// </summary>
	public float timeLeft;
	/// <summary>
	/// Drives the start-menu animation. It counts up to just past 2 seconds and then wraps to 0.
	/// </summary>
	private float timer;
	/// <summary>
	/// Remaining display time of the current important message. It only counts down in level 2 and
	/// stops once it reaches -1 or less.
	/// </summary>
	private float MessTime=0;
	private bool isImortantMessage=false;
	private GoogleMobileAds.Api.InterstitialAd interstitial;
	string message;
	string message2;
	string color;
	bool isWin;
	bool isTimeOver;
	public static bool isDamaged;
	/// <summary>
	/// Parking flags. This class only reads them and clears them to false; all four true is the
	/// core of the win test.
	/// </summary>
	public static bool cube1=false;
	public static bool cube2=false;
	public static bool cube3=false;
	public static bool cube4=false;
	public static bool cube5=false;
	public static bool cube6=false;
	public Transform cam1;
	public Transform cam2;
	public GUIStyle style;
	/// <summary>
	/// Camera index. Start sets it to 2 and the camera button adds one to it before calling
	/// change_view.
	/// </summary>
	public static int i;
	public Texture scr_1;
	public Texture scr_2;
	public Texture scr_3;
	public Texture scr_4;
	public Texture scr_5;
	public Texture scr_6;
	public GameObject light;
	public GameObject text;
	/// <summary>
	/// When true during level 2, Update restarts the round once through inicialize and then clears
	/// the flag.
	/// </summary>
	public static bool restrict;
	/// <summary>
	/// Pause state. While true, the HUD and dashboard are hidden, audio is off, time is frozen and
	/// show_win_lose_menu draws the Resume layout.
	/// </summary>
	public static bool show_menu;
	public static bool cam_pos1=false;
	public static bool cam_pos2;
	public static bool cam_pos3;
	public GUIStyle free_mode2;
	public GameObject GUIS;
	public AudioClip engineNoThrottle;
	public AudioClip engineThrottle;
	public Transform target_1;
	public Transform target_2;
	public Transform target_3;
	public Transform target_4;
	string name_of_new_body;
	/// <summary>
	/// Angle in degrees, from 0 to 180. It is written by OnGUI and by check_position_car, and
	/// Update reads it for the reverse-parking win test.
	/// </summary>
	public float angleBetween;

	/// <summary>
	/// Set once a scene load has been requested, so the picker title turns into a red Loading...
	/// while the load is in progress.
	/// </summary>
	private bool menu2_3=false;
	/// <summary>
	/// Pending best time in whole seconds. It is only written to PlayerPrefs while update_result is
	/// true, and the flag is then cleared.
	/// </summary>
	private int result_final;
	/// <summary>
	/// Round length in seconds. It must match the value timeLeft starts from, because elapsed time
	/// is computed as GameTime minus timeLeft.
	/// </summary>
	private int GameTime;

	private bool update_result=false;

	/// <summary>
	/// five and six record whether the loaded scene is named 5 or 6. They select the best-time key
	/// and the ad path.
	/// </summary>
	private bool five;
	private bool six;

	void Start()
	{
		if (Application.loadedLevelName == "5") 
		{
			five = true;
		}
		else
		{
			five = false;
		}
		if (Application.loadedLevelName == "6") 
		{
			six = true;
		}
		else
		{
			six = false;
			// Outside scene 6 the ad gate opens at once, and that includes scene 5. In scene 6 it
			// stays closed until inicialize opens it.
			ad_showed = true;
		}
	
		ApplicationModel.menu_level=1;

		// One traffic car per slot, 1 to 14. Each call picks a random body, so the traffic looks
		// different every run.
		create_car (1);
		create_car (2);
		create_car (3);
		create_car (4);
		create_car (5);
		create_car (6);
		create_car (7);
		create_car (8);
		create_car (9);
		create_car (10);
		create_car (11);
		create_car (12);
		create_car (13);
		create_car (14);
		
		// Saved before anything moves the camera, so the start menu can pin it back here each
		// frame.
		inicial_cam_pos = transform.position; 
		inicial_cam_rot=transform.eulerAngles;
		ApplicationModel.menu_level = 1;


		timer = 0f;
		// Both start at 240, so a round that ends with timeLeft 240 minus x records x seconds.
		timeLeft = 240f;
		GameTime = 240;
		cube1=false;
		cube2=false;
		cube3=false;
		cube4=false;
		isWin=false;
		i=2;
		// Page 2 makes the level picker open on its second page of tiles.
		page_number = 2;
		isDamaged=false;
	
	}
 
	#region

	/// <summary>
	/// Creates a fresh interstitial, starts loading it and opens the ad gate, so the next end
	/// screen tries to show it.
	/// </summary>
	private void RequestInterstitial()
	{
		interstitial = new GoogleMobileAds.Api.InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
		
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build(); 
		interstitial.LoadAd (request); 
		ad_showed = true;
	}
	/// <summary>
	/// Gate that lets show_win_lose_menu call ShowInterstitial only once per end screen, even
	/// though OnGUI runs many times.
	/// </summary>
	bool ad_showed= false;

	/// <summary>
	/// In scene 5 it shows the Google interstitial if it has loaded and at once requests the next
	/// one. In scene 6 it only raises appodeal_show.show_appo.
	/// </summary>
	void ShowInterstitial()
	{
		if(five)
		{
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
				RequestInterstitial ();
			} else {
				print ("Interstitial is not ready yet.");
			}
		}
		if (six)
		{
			ad_showed=true;
			appodeal_show.show_appo=true;
		}
	}


	#endregion

	void Update()
	{
		// Called every frame: sound is on for the start menu and while driving, and muted on the
		// end screen and the level picker.
		if(ApplicationModel.menu_level == 1 || ApplicationModel.menu_level == 2)
		{
			Turn_on_audio ();
		}
		else
		{
			Turn_off_audio();
		}


		// Start menu: physics is frozen and the camera is pinned while the player car jumps
		// between two poses.
		if (ApplicationModel.menu_level == 1) {
			mc.GetComponent<Rigidbody> ().isKinematic = true;
			transform.position = inicial_cam_pos;
			transform.eulerAngles = inicial_cam_rot;
			timer = timer + Time.deltaTime;
		
			// Example: at timer 0.5 the car sits at init_car_place; at 1.5 it sits at the fixed
			// pose; above 2.0 the timer wraps to 0 and the cycle repeats.
			if (timer < 1.0f) {
				mc.transform.position = init_car_place;
				mc.transform.eulerAngles = init_car_rotation;

			} else {	
				mc.transform.position = new Vector3 (202.4f, 0.28f, 20.91f);
				mc.transform.eulerAngles = new Vector3 (0f, -90f, 0f);
				if (timer > 2.0f) {
					timer = 0;
				}
			}
		}

		if (ApplicationModel.menu_level == 2) 
		{
			if(restrict==true)
			{
				inicialize ();
				message="Let's park this sport car!";
				isImortantMessage=true;
				MessTime=6;
				restrict=false;
				
			}
			
			
			// Hands the car back to physics every frame while driving, undoing the kinematic
			// setting from the menu.
			mc.GetComponent<Rigidbody>().isKinematic=false;
			
			
			timeLeft -= Time.deltaTime;
			if (timeLeft < 0) {
				isTimeOver = true;
			}
			if(MessTime>-1)
			{
				MessTime-=Time.deltaTime;
			}
			// The reverse win uses the angleBetween left by the last OnGUI pass. For example, a
			// car nosed toward target at 30 degrees passes the test, and one at 150 degrees does
			// not.
			if(check_reverse==true)
			{
				
				if(cube1 && cube2 && cube3 && cube4 && angleBetween<110)
				{
					
					isWin=true;
				}
			}
			if(check_reverse==false)
			{
				if((cube1 && cube2 && cube3 && cube4))
				{
					
					isWin=true;
				}
				
			}
			// Runs after the win test. With check_reverse false it overwrites angleBetween with
			// 100 until the next OnGUI.
			check_position_car();

			GUIS.gameObject.SetActive(true);
	

			// Shows the HUD and dashboard every driving frame. The pause check below hides them
			// again when show_menu is set.
			mc.GetComponentInChildren<DashBoard>().GetComponent<DashBoard>().enabled=true;
			
			if(show_menu==true)
			{
				GUIS.gameObject.SetActive(false);
				mc.GetComponentInChildren<DashBoard>().GetComponent<DashBoard>().enabled=false;
				Turn_off_audio();
			}
		}
		else
		{
			GUIS.gameObject.SetActive(false);
			mc.GetComponentInChildren<DashBoard>().GetComponent<DashBoard>().enabled=false;
		}
		// Any end flag sends the game to the end screen and freezes time, unless the picker (level
		// 4) is open. The flags stay set until inicialize clears them, so this check keeps forcing
		// level 3 every frame until then.
		if(isDamaged || isTimeOver || isWin)
		{
			if((ApplicationModel.menu_level != 4))
			{
				ApplicationModel.menu_level=3;
				Time.timeScale=0;
			}
		}
		
	}

	/// <summary>
	/// OnGUI can run several times per frame, once per GUI event. Button handlers fire only on the
	/// event that completes the click.
	/// </summary>
	void OnGUI()
	{
		
		if (ApplicationModel.menu_level == 1) 
		{
			
			
			Show_menu ();


			
			
		}
		
		if (ApplicationModel.menu_level == 2) 
		{
			// Angle between the car's heading and the direction to target. For example, target
			// straight ahead gives 0 and target straight behind gives 180.
			Vector3 vectorToTarget = target.position - mc.transform.position; // Any point
			angleBetween = Vector3.Angle(mc.transform.forward, vectorToTarget);
			
			Show_time();  //time and messages
			
			
	

			if(show_menu==false)
			{

				
				// Pause button in the top-left corner. Both sides are scaled by screen width, so
				// it stays square.
				if(GUI.Button(new Rect(0,0,scale_widht(90),scale_widht(90)),"",style))
				{
					show_menu=true;
					AudioListener.volume = 0.0F;
					AudioListener.pause=true;
					
				}
			
				
				
				// Camera button in the top-right corner. It also uses the width scale for its
				// height, so it matches the pause button.
				if(GUI.Button(new Rect(Screen.width-scale_widht(95),scale_height(5),scale_widht(90),scale_widht(90)),"",style_camera))
				{
					i=i+1;
					GetComponent<CarCamerasController> ().change_view ();
					
					
				}
			}
			
			
			// While paused, time stays frozen and the shared menu draws with Resume, because
			// menu_level is still 2.
			if(show_menu==true)
			{
				Time.timeScale=0;
				show_win_lose_menu();
				
			}
			
			
		}
		if(ApplicationModel.menu_level == 3)
		{
			show_win_lose_menu ();
			
		}
		if(ApplicationModel.menu_level == 4)
		{
			show_main_menu();

		}
	}
	
	/// <summary>
	/// Start screen: a title group at the top and a three-button group placed at the bottom of the
	/// screen, because menu_top equals the screen height minus the menu height. Each button sits on
	/// a box drawn at the same rectangle.
	/// </summary>
	void Show_menu()
	{
		GUIStyle guiStyle = new GUIStyle (GUI.skin.button);
		
		guiStyle. fontSize = scale_widht(36);
		Font myFont = (Font)Resources.Load ("Fonts/comic", typeof(Font));
		guiStyle.font = myFont;

		guiStyle. normal.textColor = Color.green;
		guiStyle.hover.textColor = Color.green;
		guiStyle.alignment = TextAnchor.UpperCenter;
		int menu_width = scale_widht(600);
		int menu_height = scale_height(340);
		
		float menu_left = (Screen.width - menu_width)/2f;
		float menu_top = (Screen.height - menu_height)/1f;
		
		string accept_text = string.Empty;
		string title = string.Empty;

		accept_text = "Accept challenge!";
		title = "Sport Car parking";
		


		
		
		
		GUI.BeginGroup (new Rect (menu_left, 0, menu_width, menu_height));
		guiStyle.fontSize = scale_widht(36); 
		GUI.Box (new Rect (0, scale_height(5), menu_width, scale_height(50)), string.Empty, guiStyle);
		GUI.Box (new Rect (0, 5, menu_width, 50), string.Empty, guiStyle);
		GUI.Box (new Rect (0, 5, menu_width, 50), title, guiStyle);
		guiStyle. normal.textColor = Color.green;
		guiStyle.hover.textColor = Color.green;
		guiStyle.fontSize = scale_widht(55); 
		GUI.EndGroup ();
		
		
		GUI.BeginGroup (new Rect (menu_left, menu_top, menu_width, menu_height)); 
	
	

		GUI.Box (new Rect (scale_widht(10), scale_height(80), menu_width - scale_widht(20), scale_height(80)), accept_text, guiStyle);
		// Starts a round. inicialize also sets menu_level to 2 and unfreezes time.
		if(GUI.Button(new Rect(scale_widht(10),scale_height(80),menu_width-scale_widht(20),scale_height(80)),accept_text,guiStyle))
		{
			
			ApplicationModel.menu_level=2;
			inicialize();
			
		}
		guiStyle. normal.textColor = Color.white;
		guiStyle.hover.textColor = Color.white;
		GUI.Box (new Rect (scale_widht(10), scale_height(170), menu_width - scale_widht(20), scale_height(80)), string.Empty, guiStyle);
		// Opens the level picker and first writes any pending best time for scene 5 or 6.
		if(GUI.Button(new Rect(scale_widht(10),scale_height(170),menu_width-scale_widht(20),scale_height(80)),"Other Levels",guiStyle))
		{
			
			ApplicationModel.menu_level=4;
			
			if(update_result==true)
			{
				
				if(five)
				{
					PlayerPrefs.SetInt("timeLeft5",result_final);
				}
				if(six)
				{
					PlayerPrefs.SetInt("timeLeft6",result_final);
				}
				update_result=false;
			}
			
		}
		
		GUI.Box (new Rect (scale_widht(10), scale_height(260), menu_width - scale_widht(20), scale_height(80)), "Exit", guiStyle);
		// Writes any pending best time before the application quits.
		if(GUI.Button(new Rect(scale_widht(10),scale_height(260),menu_width-scale_widht(20),scale_height(80)),"Exit",guiStyle))
		{
			if(update_result==true)
			{
				
				if(five)
				{
					PlayerPrefs.SetInt("timeLeft5",result_final);
				}
				if(six)
				{
					PlayerPrefs.SetInt("timeLeft6",result_final);
				}
				update_result=false;
			}
			Application.Quit();
		}



		


		GUI.EndGroup();


	}

	/// <summary>
	/// Level picker with two pages of three tiles each. A tile either reloads the current level in
	/// place or unfreezes time and loads another scene. Each tile shows the best time stored in
	/// PlayerPrefs.
	/// </summary>
	private void show_main_menu()
	{
		string time_finish1="-";
		string time_finish2="-";
		string time_finish3="-";
		string time_finish4="-";
		string time_finish5="-";
		string time_finish6="-";


		string title = "Choose the level:";
		

		
		// GetInt returns 0 for a missing key, so 0 means no record and the label stays -. For
		// example, a stored 37 shows as 37s.
		if(PlayerPrefs.GetInt ("timeLeft1") == 0)
		{
			
		}
		else
		{
			time_finish1 = PlayerPrefs.GetInt ("timeLeft1") + "s";
		}

		if (PlayerPrefs.GetInt ("timeLeft2") == 0)
		{
			
		}
		else
		{
			time_finish2 = "" + PlayerPrefs.GetInt ("timeLeft2") + "s";
		}

		if (PlayerPrefs.GetInt ("timeLeft3") == 0) {
	
		}
		else
		{
			time_finish3="" + PlayerPrefs.GetInt ("timeLeft3") + "s";
		}
		if(PlayerPrefs.GetInt ("timeLeft4") == 0)
		{
			
		}
		else
		{
			time_finish4="" + PlayerPrefs.GetInt ("timeLeft4") + "s";
		}

		if(PlayerPrefs.GetInt ("timeLeft5") == 0)
		{
			
		}
		else
		{
			time_finish5="" + PlayerPrefs.GetInt ("timeLeft5") + "s";
		}
		
		if(PlayerPrefs.GetInt ("timeLeft6") == 0)
		{
			
		}
		else
		{
			time_finish6="" + PlayerPrefs.GetInt ("timeLeft6") + "s";
		}
		GUIStyle guiStyle = new GUIStyle (GUI.skin.button);
		
		guiStyle. fontSize = 36;
		Font myFont = (Font)Resources.Load ("Fonts/comic", typeof(Font));
		guiStyle.font = myFont;
		
		guiStyle. normal.textColor = Color.green;
		guiStyle.hover.textColor = Color.green;
		guiStyle.alignment = TextAnchor.UpperCenter;
		


		guiStyle. fontSize = 55;
		
		if(menu2_3==true)
		{
			title="Loading...";
			guiStyle.normal.textColor=Color.red;
			guiStyle.hover.textColor=Color.red;
		}
		GUI.Box (new Rect (0, 10, Screen.width, Screen.height), string.Empty, guiStyle);
		GUI.Box (new Rect (0, 10, Screen.width, Screen.height), string.Empty, guiStyle);
		GUI.Box (new Rect (0, 10, Screen.width, Screen.height), string.Empty, guiStyle);
		GUI.Box (new Rect (0, 10, Screen.width, Screen.height), string.Empty, guiStyle);
		GUI.Box (new Rect (0, 10, Screen.width, Screen.height), string.Empty, guiStyle);
		GUI.Box (new Rect (0, 10, Screen.width, Screen.height), string.Empty, guiStyle);
		GUI.Box (new Rect (0, 10, Screen.width, Screen.height), title, guiStyle);
		guiStyle. fontSize = 36;
		guiStyle. normal.textColor=Color.white;
		guiStyle.hover.textColor=Color.white;

		GUI.backgroundColor = Color.yellow;
		

		if(page_number==1)
		{
			// Tile positions on both pages: a third of the screen width each, with a 5-pixel inset
			// and 10 pixels trimmed off the width.
			if (GUI.Button (new Rect (0, 80, Screen.width / 3 - 10, Screen.height), new GUIContent (string.Empty, scr_1, "hint"))) {

				// Picking the scene that is already loaded only clears menu_3 and load. menu_level
				// stays at 4 here.
				if (Application.loadedLevelName == "secondScene") {
					ApplicationModel.menu_3 = false;
					ApplicationModel.load = false;

				} else {
					ApplicationModel.menu_3 = false;

					menu2_3 = true;
					// Time.timeScale is global and survives a scene load, so it is reset before
					// loading because the end and pause screens set it to 0.
					Time.timeScale = 1;

					Application.LoadLevel ("secondScene");
				}
			

				
			}
			
			if (GUI.Button (new Rect (Screen.width / 3 + 5, 80, Screen.width / 3 - 10, Screen.height), new GUIContent (string.Empty, scr_2, "hint"))) {
				if (Application.loadedLevelName == "unitycar222") {
					ApplicationModel.menu_3 = false;
					ApplicationModel.load = false;

				} else {
					menu2_3 = true;
					Time.timeScale = 1;
					ApplicationModel.menu_3 = false;
					Application.LoadLevel ("unitycar222");
				}
				
			}
			
			if (GUI.Button (new Rect (2 * Screen.width / 3 + 5, 80, Screen.width / 3 - 10, Screen.height), new GUIContent (string.Empty, scr_3, "hint"))) {
				if (Application.loadedLevelName == "third") {
					ApplicationModel.menu_3 = false;
					ApplicationModel.load = false;

				} else {
					menu2_3 = true;
					Time.timeScale = 1;

					ApplicationModel.menu_3 = false;

					Application.LoadLevel ("third");
				}
			
				
			}
			
			GUI.Box(new Rect(0, 80, Screen.width / 3 - 10, 60),"Parallel parking",guiStyle);
			GUI.Box(new Rect(Screen.width / 3 + 5, 80, Screen.width / 3 - 10, 60),"Reverse parking",guiStyle);
			GUI.Box(new Rect(2 * Screen.width / 3 + 5, 80, Screen.width / 3 - 10, 60),"Truck parking",guiStyle);
			
			guiStyle. fontSize = 26;
			guiStyle. normal.textColor=Color.white;
			guiStyle.hover.textColor=Color.white;

			GUI.backgroundColor = Color.red;
			// Best-time boxes are paired by position: the first tile shows timeLeft2, the second
			// timeLeft1 and the third timeLeft3.
			GUI.Box(new Rect(0, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish2 + "",guiStyle);
			GUI.Box(new Rect(Screen.width / 3 + 5, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish1 + "",guiStyle);
			GUI.Box(new Rect(2 * Screen.width / 3 + 5, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish3 + "",guiStyle);



			free_mode2.fontSize= scale_widht(38);
		}
		else
		{

			// Page 2 only: a free mode button in the top-right corner, which page 1 uses for NEXT.
			float free_mode_x = Screen.width - scale_widht (230);
			if (GUI.Button (new Rect (free_mode_x, 10, scale_widht (230), scale_height (60)), "FREE MODE", free_mode2)) {
				ApplicationModel.menu_3 = false;
				Time.timeScale = 1;
				menu2_3 = true;
				Application.LoadLevel ("free_mode");

			}


			if (GUI.Button (new Rect (0, 80, Screen.width / 3 - 10, Screen.height), new GUIContent (string.Empty, scr_4, "hint"))) {

				ApplicationModel.menu_3 = false;

				Time.timeScale = 1;
				menu2_3 = true;
				Application.LoadLevel ("truck_in_city");


			
			}
			
			if (GUI.Button (new Rect (Screen.width / 3 + 5, 80, Screen.width / 3 - 10, Screen.height), new GUIContent (string.Empty, scr_6, "hint"))) {
				// If scene 5 is already running, it goes straight back to the start menu and
				// clears the end flags without reloading the scene.
				if (Application.loadedLevelName == "5") {
					ApplicationModel.menu_level = 1;
					ApplicationModel.load = false;
					isDamaged = false;
					isWin = false;
					isTimeOver = false;

				} else {
					ApplicationModel.menu_3 = false;
					Time.timeScale = 1;
					menu2_3 = true;
					Application.LoadLevel ("5");
				}

				
			}
			
			// Scene 6 is loaded even when it is already the current scene.
			if (GUI.Button (new Rect (2 * Screen.width / 3 + 5, 80, Screen.width / 3 - 10, Screen.height), new GUIContent (string.Empty, scr_5, "hint"))) {
				menu2_3 = true;
				Time.timeScale = 1;
				ApplicationModel.menu_3 = false;

				Application.LoadLevel ("6");
				
			}
			
			GUI.Box(new Rect(0, 80, Screen.width / 3 - 10, 60),"Truck in City",guiStyle);
			GUI.Box(new Rect(Screen.width / 3 + 5, 80, Screen.width / 3 - 10, 60),"Sport Car",guiStyle);
			GUI.Box(new Rect(2 * Screen.width / 3 + 5, 80, Screen.width / 3 - 10, 60),"Turn & Park",guiStyle);
			
			
			guiStyle. fontSize = 26;
			guiStyle. normal.textColor=Color.white;
			guiStyle.hover.textColor=Color.white;
			
			GUI.backgroundColor = Color.red;
			GUI.Box(new Rect(0, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish4 + "",guiStyle);
			GUI.Box(new Rect(Screen.width / 3 + 5, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish5 + "",guiStyle);
			GUI.Box(new Rect(2 * Screen.width / 3 + 5, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish6 + "",guiStyle);
		}



		// Page 1 shows NEXT at the right and page 2 shows BACK at the left. Any other page value
		// gives an empty label whose click changes nothing.
		string next_txt=string.Empty;
		float next_x=10.0f;
		if(page_number==1)
		{
			next_txt="NEXT";
			next_x=Screen.width-scale_widht(220);

		}
		if(page_number==2)
		{
			next_txt="BACK";
			next_x=0;

		}

		free_mode2.fontSize= scale_widht(38);

		if(GUI.Button(new Rect(next_x,10,scale_widht(220),scale_height(60)), next_txt,free_mode2)) 
		{
			if(next_txt=="NEXT")
			{
				page_number=2;
			}
			if(next_txt=="BACK")
			{
				page_number=1;
			}
			Debug.Log(""+page_number);
		}
	}

	/// <summary>
	/// Builds one traffic car from the Mini Cooper prefab. It swaps the body for one of seven
	/// random bodies and refits the wheels. It then places the car in the lane chosen by line and
	/// wires it to the player car and the shared menu objects.
	/// </summary>
	private void create_car(int line)
	{
		// The integer Random.Range excludes its upper bound, so randCar is 1 to 7, one per body
		// branch below.
		int randCar=Random.Range(1,8);
		Vector3 new_car_place=new Vector3(229.9f,1.0f,-242.8f);
		mini = (GameObject)Instantiate (Resources.Load ("Mini Cooper"));  // Mini Cooper
		// The prefab's own body is removed; only its wheels, collider and components are reused
		// under the new body.
		Destroy(mini.transform.FindChild ("body").gameObject);
		GameObject wheels = mini.transform.FindChild ("Wheels").gameObject;
		GameObject WFL = wheels.transform.FindChild ("WheelFL").gameObject;
		GameObject WFR = wheels.transform.FindChild ("WheelFR").gameObject;
		GameObject WRR = wheels.transform.FindChild ("WheelRR").gameObject;
		GameObject WRL = wheels.transform.FindChild ("WheelRL").gameObject;
		GameObject body = null;
		if (randCar == 1) {
			
			body = (GameObject)Instantiate (Resources.Load ("SUV"));
			// Each branch parents the body under the car, then sets its local scale and offset. It
			// also sets the wheel set to a 1.2 scale, moves each wheel to fit the body and gives
			// every Wheel a 0.4 radius.
			body.transform.parent=mini.transform;
			body.transform.localScale=new Vector3(0.94f,1f,1f);
			body.transform.localPosition=new Vector3(-0.03f,-0.9563f,-0.732f);
			wheels.transform.localScale=new  Vector3(1.2f,1.2f,1.2f);
			WRR.transform.localPosition=new Vector3(0.74f,-0.27f,-1.681f);
			WRL.transform.localPosition=new Vector3(-0.849f,-0.27f,-1.681f);
			WFL.transform.localPosition=new Vector3(-0.85f,-0.27f,1.135f);
			WFR.transform.localPosition=new Vector3(0.7f,-0.27f,1.135f);
			WRR.transform.GetComponent<Wheel>().radius=0.4f;
			WRL.transform.GetComponent<Wheel>().radius=0.4f;
			WFL.transform.GetComponent<Wheel>().radius=0.4f;
			WFR.transform.GetComponent<Wheel>().radius=0.4f;
			
			
		}
		if(randCar==2)
		{

			body = (GameObject)Instantiate (Resources.Load ("Taxi"));
			body.transform.localScale = new Vector3 (0.88f, 0.85f, 0.85f);
			body.transform.parent=mini.transform;
			body.transform.localPosition=new Vector3(-0.025f,-0.863f,-0.482f);
			wheels.transform.localScale=new  Vector3(1.2f,1.2f,1.2f);
			WRR.transform.localPosition=new Vector3(0.74f,-0.27f,-1.681f);
			WRL.transform.localPosition=new Vector3(-0.849f,-0.27f,-1.681f);
			WFL.transform.localPosition=new Vector3(-0.85f,-0.27f,1.135f);
			WFR.transform.localPosition=new Vector3(0.7f,-0.27f,1.135f);
			WRR.transform.GetComponent<Wheel>().radius=0.4f;
			WRL.transform.GetComponent<Wheel>().radius=0.4f;
			WFL.transform.GetComponent<Wheel>().radius=0.4f;
			WFR.transform.GetComponent<Wheel>().radius=0.4f;
		}
		if(randCar==3)
		{

			body = (GameObject)Instantiate (Resources.Load ("Saloon"));
			body.transform.parent=mini.transform;
			body.transform.localScale=new Vector3(0.76f,0.96f,0.83f);
			body.transform.localPosition=new Vector3(-0.09f,-0.963f,-0.482f);
			wheels.transform.localScale=new  Vector3(1.2f,1.2f,1.2f);
			WRR.transform.localPosition=new Vector3(0.73f,-0.27f,-1.761f);
			WRL.transform.localPosition=new Vector3(-0.849f,-0.27f,-1.751f);
			WFL.transform.localPosition=new Vector3(-0.85f,-0.27f,1.135f);
			WFR.transform.localPosition=new Vector3(0.7f,-0.27f,1.135f);
			WRR.transform.GetComponent<Wheel>().radius=0.4f;
			WRL.transform.GetComponent<Wheel>().radius=0.4f;
			WFL.transform.GetComponent<Wheel>().radius=0.4f;
			WFR.transform.GetComponent<Wheel>().radius=0.4f;
		}
		if(randCar==4)
		{

			body = (GameObject)Instantiate (Resources.Load ("CopCar"));
			body.transform.parent=mini.transform;
			body.transform.localScale=new Vector3(0.95f,0.88f,0.92f);
			body.transform.localPosition=new Vector3(-0.098f,-0.803f,-1.202f);
			wheels.transform.localScale=new  Vector3(1.2f,1.2f,1.2f);
			WRR.transform.localPosition=new Vector3(0.74f,-0.27f,-1.681f);
			WRL.transform.localPosition=new Vector3(-0.849f,-0.27f,-1.681f);
			WFL.transform.localPosition=new Vector3(-0.85f,-0.27f,1.135f);
			WFR.transform.localPosition=new Vector3(0.7f,-0.27f,1.135f);
			WRR.transform.GetComponent<Wheel>().radius=0.4f;
			WRL.transform.GetComponent<Wheel>().radius=0.4f;
			WFL.transform.GetComponent<Wheel>().radius=0.4f;
			WFR.transform.GetComponent<Wheel>().radius=0.4f;
		}
		if(randCar==5)
		{

			body = (GameObject)Instantiate (Resources.Load ("Coupe"));
			body.transform.parent=mini.transform;
			body.transform.localScale=new Vector3(0.88f,0.88f,0.88f);
			body.transform.localPosition=new Vector3(-1.788f,-0.877f,-0.359f);
			wheels.transform.localScale=new  Vector3(1.2f,1.2f,1.2f);
			WRR.transform.localPosition=new Vector3(0.74f,-0.27f,-1.681f);
			WRL.transform.localPosition=new Vector3(-0.849f,-0.27f,-1.681f);
			WFL.transform.localPosition=new Vector3(-0.85f,-0.27f,1.135f);
			WFR.transform.localPosition=new Vector3(0.7f,-0.27f,1.135f);
			WRR.transform.GetComponent<Wheel>().radius=0.4f;
			WRL.transform.GetComponent<Wheel>().radius=0.4f;
			WFL.transform.GetComponent<Wheel>().radius=0.4f;
			WFR.transform.GetComponent<Wheel>().radius=0.4f;
		}
		if(randCar==6)
		{

			body = (GameObject)Instantiate (Resources.Load ("Pickup_Truck"));
			body.transform.parent=mini.transform;
			body.transform.localScale=new Vector3(1.00f,1.00f,0.88f);
			body.transform.localPosition=new Vector3(-0.090f,-0.020f,-0.450f);
			wheels.transform.localScale=new  Vector3(1.2f,1.2f,1.2f);
			WRR.transform.localPosition=new Vector3(0.74f,-0.27f,-1.681f);
			WRL.transform.localPosition=new Vector3(-0.849f,-0.27f,-1.681f);
			WFL.transform.localPosition=new Vector3(-0.85f,-0.27f,1.135f);
			WFR.transform.localPosition=new Vector3(0.7f,-0.27f,1.135f);
			WRR.transform.GetComponent<Wheel>().radius=0.4f;
			WRL.transform.GetComponent<Wheel>().radius=0.4f;
			WFL.transform.GetComponent<Wheel>().radius=0.4f;
			WFR.transform.GetComponent<Wheel>().radius=0.4f;
		}
		if(randCar==7)
		{

			body = (GameObject)Instantiate (Resources.Load ("Limo"));
			// The limo also stretches the car's Collider child to fit its longer body and spaces
			// the wheels about twice as far apart.
			GameObject col=mini.transform.FindChild("Collider").gameObject;
			col.transform.localScale=new Vector3(1.25f,1.15f,2.07f);
			body.transform.parent=mini.transform;
			body.transform.localScale=new Vector3(1.000f,1.000f,0.97f);
			body.transform.localPosition=new Vector3( -0.18f,-1.03f,-0.44f);
			body.transform.localEulerAngles=new Vector3(0,90,0);
			wheels.transform.localScale=new  Vector3(1.2f,1.2f,1.2f);
			WRR.transform.localPosition=new Vector3(0.6f,-0.29f,-3.118f);
			WRL.transform.localPosition=new Vector3(-0.939f,-0.29f,-3.123f);
			WFL.transform.localPosition=new Vector3(-0.916f,-0.308f,2.585f);
			WFR.transform.localPosition=new Vector3(0.634f,-0.308f,2.585f);
			WRR.transform.GetComponent<Wheel>().radius=0.4f;
			WRL.transform.GetComponent<Wheel>().radius=0.4f;
			WFL.transform.GetComponent<Wheel>().radius=0.4f;
			WFR.transform.GetComponent<Wheel>().radius=0.4f;
		}
		// Every other body gets zero local rotation. Only the limo keeps its 90-degree yaw from
		// the branch above.
		if(randCar!=7)
		{
			body.transform.localEulerAngles=new Vector3(0,0,0);
		}
		if(line==1)
		{
			new_car_place=new Vector3(244.9f,1f,-242.8f);
			mini.GetComponent<MouseCarController>().target_1=target1;
			mini.GetComponent<MouseCarController>().line=1;
		}

		if(line==2)
		{
			new_car_place=new Vector3(241.2f,1.0f,-212.8f);
			mini.GetComponent<MouseCarController>().target_1=target2;
			mini.GetComponent<MouseCarController>().line=2;
		}
		
		if(line==3)
		{
			new_car_place=new Vector3(237.1f,1.0f,-242.8f);
			mini.GetComponent<MouseCarController>().target_1=target3;
			mini.GetComponent<MouseCarController>().line=3;
		}


		if(line==4)
		{
			new_car_place=new Vector3(244.9f,1.0f,-187.8f);
			mini.GetComponent<MouseCarController>().target_1=target1;
			mini.GetComponent<MouseCarController>().line=1;
		}
		
		if(line==5)
		{
			new_car_place=new Vector3(241.2f,1.0f,-147.8f);
			mini.GetComponent<MouseCarController>().target_1=target2;
			mini.GetComponent<MouseCarController>().line=2;
		}
		
		if(line==6)
		{
			new_car_place=new Vector3(237.1f,1.0f,-187.8f);
			mini.GetComponent<MouseCarController>().target_1=target3;
			mini.GetComponent<MouseCarController>().line=3;
		}




		if(line==7)
		{
			new_car_place=new Vector3(244.9f,1.0f,-142.8f);
			mini.GetComponent<MouseCarController>().target_1=target1;
			mini.GetComponent<MouseCarController>().line=1;
		}
		
		if(line==8)
		{
			new_car_place=new Vector3(241.2f,1.0f,-52.8f);
			mini.GetComponent<MouseCarController>().target_1=target2;
			mini.GetComponent<MouseCarController>().line=2;
		}
		
		if(line==9)
		{
			new_car_place=new Vector3(237.1f,1.0f,-142.8f);
			mini.GetComponent<MouseCarController>().target_1=target3;
			mini.GetComponent<MouseCarController>().line=3;
		}

		if(line==10)
		{
			new_car_place=new Vector3(244.9f,1.0f,-87.8f);
			mini.GetComponent<MouseCarController>().target_1=target1;
			mini.GetComponent<MouseCarController>().line=1;
		}
		
		if(line==11)
		{
			new_car_place=new Vector3(241.2f,1.0f,-117.8f);
			mini.GetComponent<MouseCarController>().target_1=target2;
			mini.GetComponent<MouseCarController>().line=2;
		}
		
		if(line==12)
		{
			new_car_place=new Vector3(237.1f,1.0f,-87.8f);
			mini.GetComponent<MouseCarController>().target_1=target3;
			mini.GetComponent<MouseCarController>().line=3;
		}
		// Default heading and speed for the three lanes. The integer range gives 15 to 31.
		mini.transform.eulerAngles= new Vector3(0,0,0);
		mini.GetComponent<MouseCarController>().random_velocity= Random.Range(15,32);
		if(line==13)
		{
			new_car_place=new Vector3(217.27f,1.3f,2.89f);

			mini.GetComponent<MouseCarController>().target_1=target4;
			mini.GetComponent<MouseCarController>().line=4;
			mini.transform.eulerAngles= new Vector3(0,180,0);
			mini.GetComponent<MouseCarController>().body_name=body.name;
			mini.GetComponent<MouseCarController>().random_velocity= Random.Range(15,22);
		}
		if(line==14)
		{
			new_car_place=new Vector3(217.1f,1.0f,-112.0f);
			mini.GetComponent<MouseCarController>().target_1=target4;
			mini.GetComponent<MouseCarController>().line=4;
			mini.transform.eulerAngles= new Vector3(0,180,0);
			mini.GetComponent<MouseCarController>().body_name=body.name;
			mini.GetComponent<MouseCarController>().random_velocity= Random.Range(15,22);
		}
		
		// Any line outside 1 to 14 would keep the default place set at the top of the method.
		mini.transform.position = new_car_place;
		// Every spawned car shares firtly as its dashboard menu and as its drivetrain light. Its
		// own dashboard is hidden.
		mini.transform.FindChild ("DashBoard").gameObject.GetComponent<DashBoard> ().menu = firtly;
		mini.transform.FindChild ("DashBoard").gameObject.SetActive (false);
		mini.GetComponent<Drivetrain> ().firtly = firtly;
		mini.GetComponent<Drivetrain>().light=firtly;
		mini.GetComponent<MouseCarController> ().mini = mc;
		// Marks the car as computer driven, with the mouse controller set below.
		mini.GetComponent<MouseCarController> ().isComp = true;
		mini.tag="Car";
		mini.GetComponent<CarDynamics>().SetController("mouse");
	
		// Traffic engines play at half volume, and its ABS, shift and crash sound triggers are
		// cleared.
		mini.GetComponent<SoundController> ().engineThrottleVolume = 0.5f;
		mini.GetComponent<SoundController> ().engineNoThrottleVolume = 0.5f;
		mini.GetComponent<SoundController> ().ABSTrigger = null;
		mini.GetComponent<SoundController> ().shiftTrigger = null;
		mini.GetComponent<SoundController> ().crashHiSpeed = null;
		mini.GetComponent<SoundController> ().crashLowSpeed = null;
		


	}
	
	/// <summary>
	/// Starts or restarts a round. It prepares ads, puts the player car back at its start pose with
	/// all motion zeroed, resets the camera and timer, and clears every end flag. It also writes
	/// any pending best time. The flags must be cleared here, or Update's end check would throw the
	/// game straight back to level 3.
	/// </summary>
	void inicialize()
	{
		if (five)
		{
			RequestInterstitial();
		}
		if (six) {
			
			ad_showed = true;
		}

		mc.transform.position = new Vector3 (225.33f, 1.3f, -45.58f);
		mc.transform.eulerAngles= new Vector3(0,180,0);
		// Both velocities are cleared so a replay does not carry over momentum from the last
		// round.
		mc.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
		mc.GetComponent<Rigidbody> ().angularVelocity = new Vector3 (0, 0, 0);
		mc.GetComponent<Drivetrain> ().velo = 0;
		mc.GetComponent<MobileCarController> ().steeringWheelsteerAngle = 0;
		mc.GetComponent<Drivetrain> ().gear = 2;
		
		// Camera index 2 is set before change_view, so every round begins from the same view.
		GetComponent<CarCamerasController> ().i = 2;
		GetComponent<CarCamerasController> ().change_view ();
		
		
		
		cam_pos1 = true;
		
		// Restores the full round length; with GameTime at 240, timeLeft goes back to 240.
		timeLeft = GameTime;
		message = m0;
		
		
		ApplicationModel.menu_level = 2;
		
		
		Time.timeScale = 1;
		
		isDamaged=false;
 
		isWin=false;
		isTimeOver=false;
		cube1=false;
		cube2=false;
		cube3=false;
		cube4=false;
		// A record earned in the finished round is written before the new round can change
		// result_final.
		if(update_result==true)
		{
			if (five)
			{
				PlayerPrefs.SetInt("timeLeft5",result_final);
			}
			if (six)
			{
				PlayerPrefs.SetInt("timeLeft6",result_final);
			}
			update_result = false;
		}




	}
	
	/// <summary>
	/// Draws the message banner and the countdown. The color field persists between calls, so red
	/// stays until a hint sets green.
	/// </summary>
	void Show_time()
	{

		GUIStyle guiStyle = new GUIStyle (GUI.skin.button);
		
		guiStyle. fontSize = scale_widht(36);
		Font myFont = (Font)Resources.Load ("Fonts/comic", typeof(Font));
		guiStyle.font = myFont;

		int width = 420;
		float left = (Screen.width - width) / 2f;
		int height = 50;
		float top = 0;


	
	
		
		// Replaces the style built above, so its font size of 36 has no effect.
		guiStyle = new GUIStyle (GUI.skin.button);
		//label timeLeft.
		guiStyle.fontSize = 20; //Cambiamos el tamaÃ±o de la fuente
		guiStyle. normal.textColor = Color.green;
		guiStyle.hover.textColor = Color.green;
		if(color=="red")
		{
			guiStyle. normal.textColor = Color.red;
			guiStyle.hover.textColor = Color.red;
		}
	
		if(color=="green")
		{
			guiStyle. normal.textColor = Color.green;
			guiStyle.hover.textColor = Color.green;
		}
		myFont = (Font)Resources.Load ("Fonts/comic", typeof(Font));
		guiStyle.font = myFont;
		guiStyle.fontSize = 25; 
		
		
		// While MessTime is above zero, a new important message is drawn larger at one third of
		// the screen height. Once MessTime drops to 1 or below, the message is retired and stored
		// in message2, so the same text will not get the large layout again.
		if(isImortantMessage==true)
		{
			if (MessTime > 0) {
				
				
				
				if (message != message2) {
					guiStyle.fontSize = 35; 
					width   = 540;
					left   = (Screen.width - width) / 2f;
					top	= (Screen.height - height) / 3f;
					if (MessTime <= 1) {
						MessTime = 0;
						isImortantMessage = false;
						message2=message;
					}
					
				}
			}
		}
			

			guiStyle.alignment = TextAnchor.UpperCenter;
			if(isImortantMessage==false)
			{
				// Ordinary messages get an extra empty box drawn behind the text box.
				GUI.Box (new Rect (left, top, width, height), "", guiStyle);
			}
			GUI.Box (new Rect (left, top, width, height), message, guiStyle);

			guiStyle. normal.textColor = Color.red;
			guiStyle.hover.textColor = Color.red;
			guiStyle.fontSize = 30; 
			left   = (Screen.width - width) / 2f;
			width = 200;
			left = (Screen.width - width) / 2f;
			// The timer box starts at scale_widht(90), just right of the 90-wide pause button.
			GUI.Box (new Rect (scale_widht(90) , 5, width, scale_height(50)), "", guiStyle); //Dibujamos la GUI.Box
			GUI.Box (new Rect(scale_widht(90), 5, width, scale_height(50)), "Left:" + Mathf.RoundToInt(timeLeft) + " s",guiStyle); //Dibujamos la GUI.Box
		
		// Fires on every pass while 10 to 11 seconds remain. It resets MessTime to 3 each time, so
		// the warning lasts about 3 seconds past the 10-second mark.
		if(timeLeft<11 && timeLeft>10)
		{
			message="less than 10s left";
			isImortantMessage=true;
			MessTime=3;
			color="red";
		}
		
		
		
		
		
		
		
		
	}
	
	/// <summary>
	/// Shared screen for pause (level 2) and round end (level 3). It works out the win text and any
	/// new record, then draws Resume or Replay plus Other Levels and Exit.
	/// </summary>
	void show_win_lose_menu()
	{
		
		// Shows at most one ad per end screen. The gate reopens when RequestInterstitial or
		// inicialize runs.
		if(ApplicationModel.menu_level==3 && ad_showed)
		{
			ShowInterstitial ();
			ad_showed=false;
		}
		
		string endMessage=string.Empty;
		
		
		GUIStyle guiStyle = new GUIStyle (GUI.skin.button);
		
		guiStyle. fontSize = 20;
		guiStyle. normal.textColor = Color.green;
		guiStyle.hover.textColor = Color.green;
		guiStyle.alignment = TextAnchor.UpperCenter;
		
		int width = 500;
		int height = 420;
		int button_offset=40;


		if(five)
		{
			message="Park between Yellow and RED car";
		}
		if(six)
		{
			message="Park between Yellow and ORANGE car";
		}
		
		if(isWin==true)
		{
			guiStyle.normal.textColor=Color.green;
			guiStyle.hover.textColor=Color.green;
			
			
			
			// Elapsed time is rounded. For example, timeLeft 187.6 gives 240 − 187.6 = 52.4, which
			// becomes 52. With no stored record, or a stored 60, that sets result_final to 52. A
			// stored 45 instead keeps the old best.
			if(five)
			{
				// This runs on every GUI pass, but PlayerPrefs only changes when a button writes
				// the record. The comparison therefore stays against the old best.
				if(PlayerPrefs.GetInt ("timeLeft5")==0)
				{
					result_final=Mathf.RoundToInt(GameTime - timeLeft);
					endMessage="You have done it in "+Mathf.RoundToInt(GameTime-timeLeft)+"s";
					
					update_result=true;
				}
				else
				{
					if(PlayerPrefs.GetInt ("timeLeft5")>Mathf.RoundToInt(GameTime-timeLeft))
					{
						endMessage="You have done it faster! \n Your new time is "+Mathf.RoundToInt(GameTime-timeLeft)+"s";
						update_result=true;
						result_final=Mathf.RoundToInt(GameTime - timeLeft);
					}
					else
					{
						if(PlayerPrefs.GetInt ("timeLeft5")<=Mathf.RoundToInt(GameTime-timeLeft))
						{
							endMessage="You have done it in "+Mathf.RoundToInt(GameTime-timeLeft)+"s\n Your best result is  " + PlayerPrefs.GetInt ("timeLeft5") +"s";
						}
						
					}
					
				}
			}
			if(six)
			{
				if(PlayerPrefs.GetInt ("timeLeft6")==0)
				{
					result_final=Mathf.RoundToInt(GameTime - timeLeft);
					endMessage="You have done it in "+Mathf.RoundToInt(GameTime-timeLeft)+"s";

					update_result=true;
				}
				else
				{
					if(PlayerPrefs.GetInt ("timeLeft6")>Mathf.RoundToInt(GameTime-timeLeft))
					{
						endMessage="You have done it faster! \n Your new time is "+Mathf.RoundToInt(GameTime-timeLeft)+"s";
						update_result=true;
						result_final=Mathf.RoundToInt(GameTime - timeLeft);
					}
					else
					{
						if(PlayerPrefs.GetInt ("timeLeft6")<=Mathf.RoundToInt(GameTime-timeLeft))
						{
							endMessage="You have done it in "+Mathf.RoundToInt(GameTime-timeLeft)+"s\n Your best result is  " + PlayerPrefs.GetInt ("timeLeft6") +"s";
						}
						
					}
					
				}
			}
			

		}
		
		float menu_left = (Screen.width - width)/2f;
		float menu_top = (Screen.height - height)/2f;
		
		GUI.BeginGroup (new Rect (menu_left, menu_top, width, height));
		
		GUI.Box (new Rect (0, 0, width, height), "", guiStyle);
		GUI.Box (new Rect (0, 0, width, height), "", guiStyle); //Dibujamos la GUI.Box
		GUI.Box (new Rect (0, 0, width, height), "", guiStyle); //Dibujamos la GUI.Box
		
		guiStyle.fontSize = scale_widht(60); 
		
		// End screen. The time-over text is set after the damage text, so it wins when both flags
		// are set. Either one replaces a win message.
		if(ApplicationModel.menu_level !=2)
		{
			if(isDamaged)
			{
				guiStyle.normal.textColor=Color.red;
				guiStyle.hover.textColor=Color.red;
				endMessage="Car Damaged";
			}
			
			if(isTimeOver)
			{
				guiStyle.normal.textColor=Color.red;
				guiStyle.hover.textColor=Color.red;
				endMessage="Time is Over";
			}
			
			if(isWin==true)
			{
				guiStyle.fontSize = scale_widht(40); 
			}
			
			
			GUI.Box (new Rect (0, 0, width, height), endMessage, guiStyle); //Dibujamos la GUI.Box
			
			guiStyle.fontSize = scale_widht(60); 
			// Replay turns the sound back on and restarts the round in the current scene.
			if(GUI.Button(new Rect(10,100+button_offset,width-20,90),"Replay",guiStyle))
			{
				
				AudioListener.volume = 1.0F;
				AudioListener.pause=false;
				inicialize();
				
				
				
			}
		}
		else
		{
			
			// Pause layout: Resume only unfreezes time and closes the menu. The round state is
			// kept.
			guiStyle.fontSize = scale_widht(70); 
			if(GUI.Button(new Rect(10,100+button_offset,width-20,90),"Resume",guiStyle))
			{
				
				
				AudioListener.volume = 1.0F;
				AudioListener.pause=false;
				
				show_menu=false;
				Time.timeScale=1;
				
			}
			
		}
		
		guiStyle.fontSize = scale_widht(50); 
		guiStyle. normal.textColor=Color.white;
		guiStyle.hover.textColor=Color.white;
		
		// Leaves for the picker, unfreezes time, closes the pause menu and writes any pending
		// record.
		if(GUI.Button(new Rect(10,210+button_offset,width-20,70),"Other Levels",guiStyle))
		{
			Time.timeScale=1;
			ApplicationModel.menu_level=4;
			show_menu=false;
			if(update_result==true)
			{
				
				if(five)
				{
					PlayerPrefs.SetInt("timeLeft5",result_final);
				}
				if(six)
				{
					PlayerPrefs.SetInt("timeLeft6",result_final);
				}
				update_result=false;
			}
			
		}
		
		
		// Writes any pending record before the application quits.
		if((GUI.Button(new Rect(120,300+button_offset,width-220,70),"Exit",guiStyle)))
		{
			if(update_result==true)
			{
				
				if(five)
				{
					PlayerPrefs.SetInt("timeLeft5",result_final);
				}
				if(six)
				{
					PlayerPrefs.SetInt("timeLeft6",result_final);
				}
				update_result=false;
			}
			Application.Quit();
		}
		
		
		GUI.EndGroup (); //Cerramos el Grupo
		
		
		
		
	}

	/// <summary>
	/// Turns the current pattern of cube flags into a hint, and shows the light and text objects
	/// only while no flag is set. In reverse mode, touching any zone while facing more than 110
	/// degrees away shows only m1.
	/// </summary>
	void check_position_car()
	{
		if(check_reverse==false)
		{
			angleBetween=100;
		}
		if((cube1 || cube2  || cube3 || cube4) && angleBetween>110)
		{
			if(check_reverse==true)
			{
				message=m1;
				MessTime=5;
				isImortantMessage=true;
			}
			
		}
		else
		{
			if(cube1 || cube2  || cube3 || cube4)
			{
				light.gameObject.SetActive (false);
				text.gameObject.SetActive (false);
				
			}
			else
			{
				light.gameObject.SetActive (true);
				text.gameObject.SetActive (true);
			}
		
			// Each two-flag pattern sets MessTime to 3 on every frame it holds, so its hint only
			// starts to expire after the pattern changes.
			if(cube1==true && cube2==false && cube3==false && cube4==true)
			{
				message=m2;
				color="red";
				isImortantMessage=true;
				MessTime=3;
				
			}
			
			if(cube1==false && cube2==true  && cube3==true && cube4==false)
			{
				message=m3;
				color="green";
				isImortantMessage=true;
				MessTime=3;
				
			}
			
			
			
			if(cube1==false && cube2==false  && cube3==true && cube4==true)
			{
				message=m4;
				color="green";
				isImortantMessage=true;
				MessTime=3;
			}
			
			
			
			
			
			if(cube1==true && cube2==true  && cube3==false && cube4==false)
			{
				message=m5;
				color="green";
				isImortantMessage=true;
				MessTime=3;
			}
			
			
			
			// Three flags, or the diagonal pairs 2 and 4 or 1 and 3, show m6 without resetting
			// MessTime. All four flags match no hint and are left to Update's win test.
			if(cube1==false && cube2==true && cube3==true && cube4==true || 
			   cube1==true && cube2==false  && cube3==true && cube4==true ||
			   cube1==true && cube2==true  && cube3==false && cube4==true ||
			   cube1==true && cube2==true  && cube3==true && cube4==false ||
			   cube1==false && cube2==true && cube3==false && cube4==true ||
			   cube1==true && cube2==false && cube3==true && cube4==false
			   )
			{
				message=m6;
				color="green";
				isImortantMessage=true;
			}
			
			
		}
		
		
		
		
	}
	
	/// <summary>
	/// Update calls these every frame, so they override the mute set by the pause button once
	/// menu_level changes.
	/// </summary>
	private void Turn_on_audio()
	{
		AudioListener.volume = 1.0F;
		AudioListener.pause=false;
	}

	private void Turn_off_audio()
	{
		
		AudioListener.volume = 0.0F;
		AudioListener.pause=true;
	}


	/// <summary>
	/// Scales a size designed for a 1366-pixel-wide screen. Integer division truncates: on a
	/// 1920-wide screen, 90 becomes 1920*90/1366 = 126.
	/// </summary>
	int scale_widht(int input)
	{
		return Screen.width * input / 1366;
	}

	/// <summary>
	/// Same scaling against a 730-pixel-high design: on a 1080-high screen, 50 becomes 1080*50/730
	/// = 73.
	/// </summary>
	int scale_height(int input)
	{
		return Screen.height * input / 730;
	}
	
}

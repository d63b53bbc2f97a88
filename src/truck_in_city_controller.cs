/*
 * Runs one truck-parking level with Unity's immediate-mode GUI. The value in
 * ApplicationModel.menu_level selects the screen: 1 is the start menu, 2 is active play, 3 is the
 * win/lose panel and 4 is level select. Update moves the truck and trailer, counts down the clock,
 * reads static cube flags and switches to state 3 on damage, time-out or win. OnGUI draws whatever
 * the current state needs, and its buttons change that state. inicialize resets everything before
 * each attempt and requests an interstitial ad, which the end panel tries to show once. A best
 * time is kept in PlayerPrefs under "timeLeft4", and create_car spawns a second car from Resources
 * with a randomly chosen body.
 */
using UnityEngine;
using GoogleMobileAds.Api;



public class truck_in_city_controller : MonoBehaviour {
	public GameObject scania;
	public GameObject trailer;
	/// <summary>
	/// Camera pose captured in Start. Update puts the camera back to it on every frame while the
	/// start menu is showing.
	/// </summary>
	private Vector3 inicial_cam_pos;
	private Vector3 inicial_cam_rot;
	
	/// <summary>
	/// Seconds left in the current attempt. Update lowers it only in state 2, and inicialize
	/// refills it from GameTime. Once it goes below zero the attempt ends as time over.
	/// </summary>
	public float timeLeft;
	/// <summary>
	/// Set when an ad request is made. show_win_lose_menu clears it after its single show attempt,
	/// so the ad is not offered again until the next request.
	/// </summary>
	private bool ad_showed;
	/// <summary>
	/// Runs from 0 up to just past 2 seconds and then wraps, while the start menu is showing. It
	/// picks which of two showcase poses the truck takes.
	/// </summary>
	private float timer;
	/// <summary>
	/// Seconds during which the current message stays highlighted. Update counts it down until it
	/// reaches -1 or less, and Show_time only highlights while it is above 0.
	/// </summary>
	private float MessTime;
	private bool isImortantMessage;
	private InterstitialAd interstitial;
	/// <summary>
	/// message is the text on the HUD banner. message2 holds the last message whose highlight ran
	/// out, so Show_time does not enlarge the same text again.
	/// </summary>
	private string message;
	private string message2;
	/// <summary>
	/// Show_time turns the banner text red only for "red"; "green" or any other value, null
	/// included, leaves it green.
	/// </summary>
	private string color;
	private bool isWin;
	private bool isTimeOver;
	public GUIStyle free_mode2;
	/// <summary>
	/// Static, so it can be set without a reference to this controller. While it is true, the check
	/// at the end of Update forces the end panel.
	/// </summary>
	public static bool isDamaged;
	/// <summary>
	/// Static placement flags. check_position_car reads their combinations to choose hints, and all
	/// six true counts as a win. Start and inicialize reset only cube1 to cube4.
	/// </summary>
	public static bool cube1;
	public static bool cube2;
	public static bool cube3;
	public static bool cube4;
	public static bool cube5;
	public static bool cube6;
	public Transform cam1;
	public Transform cam2;
	public GUIStyle style;
	public GUIStyle style_camera;
	/// <summary>
	/// Static camera-view index shared with the camera code. A value of 1 pins the camera to cam1
	/// every frame, and 6 selects the fixed level camera. The camera button adds one, and
	/// inicialize sets 5.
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
	/// Static request for a reset. When Update sees it in state 2, it runs inicialize once, posts
	/// the intro message for 6 seconds and clears the flag.
	/// </summary>
	public static bool restrict=false;
	/// <summary>
	/// Pause overlay during play. While it is set, OnGUI hides the play buttons and holds timeScale
	/// at 0.
	/// </summary>
	private bool show_menu;
	/// <summary>
	/// Select a fixed camera spot in current_level_fixed_cam. If more than one is set, the one
	/// tested later overrides the earlier ones.
	/// </summary>
	public static bool cam_pos1;
	public static bool cam_pos2;
	public static bool cam_pos3;
	public GameObject GUIS;
	public AudioClip engineNoThrottle;
	public AudioClip engineThrottle;
	public Transform target_1;
	public Transform target_2;
	public Transform target_3;
	public Transform target_4;
	/// <summary>
	/// Name of the body instance attached to mini, so the next create_car can find that child and
	/// destroy it.
	/// </summary>
	private string name_of_new_body;
	/// <summary>
	/// The single spawned car. It is kept between create_car calls, so later calls change its body
	/// instead of spawning a new car.
	/// </summary>
	private GameObject mini;
	/// <summary>
	/// Set once a scene load has started. The level-select title then reads "Loading..." in red.
	/// </summary>
	private bool menu2_3;
	private int page_number=1;
	/// <summary>
	/// A best time waiting to be saved. Whenever update_result is true, every exit path writes
	/// result_final to "timeLeft4" and then clears the flag.
	/// </summary>
	private int result_final;
	/// <summary>
	/// Length of one attempt in seconds. Both the countdown and the elapsed-time score use it.
	/// </summary>
	private int GameTime;
	private bool update_result;
	/// <summary>
	/// Start captures the camera pose and opens the start menu (state 1). It resets the clock and
	/// flags, sets camera view 2 and spawns the second car. It then clears create_new_car so that
	/// Update does not spawn the car a second time.
	/// </summary>
	void Start () {
		inicial_cam_pos=transform.position;
		inicial_cam_rot=transform.eulerAngles;
		ApplicationModel.menu_level=1;
		
		timer=0;
		timeLeft=120;
		GameTime=120;
		cube1=false;
		cube2=false;
		cube3=false;
		cube4=false;
		isWin=false;
		isDamaged=false;
		page_number=1;
		
		i = 2;
		
		create_car(new Vector3(141.44f,1.5f,146.06f));
		ApplicationModel.create_new_car=false;
		
		
	}

	/// <summary>
	/// Creates a fresh interstitial and starts loading it. Loading runs in the background, so the
	/// ad may not be ready by the time a show is attempted.
	/// </summary>
	private void RequestInterstitial()
	
{
 
 interstitial = new InterstitialAd("YOUR_AD_UNIT_ID");
 AdRequest request = new AdRequest.Builder()
 .Build();

 // Load the interstitial with the request.
 interstitial.LoadAd(request);
 ad_showed=true;
 }

 /// <summary>
 /// If the ad is loaded, it is shown and a replacement is requested at once; otherwise only a log
 /// line is written. The caller clears ad_showed right after this returns, which also clears the
 /// flag set by that replacement request.
 /// </summary>
 void ShowInterstitial()
 {
 if(interstitial.IsLoaded()) {
   interstitial.Show();
RequestInterstitial();
 }
 else
 {
 print("Interstitial is not ready yet.");
 }
}

	/// <summary>
	/// OnGUI can run several times per frame, once for each GUI event, so every state branch below
	/// redraws and re-applies its settings on each event. Because &amp;&amp; binds tighter than ||,
	/// audio stays on in state 1 or while playing unpaused.
	/// </summary>
	void OnGUI(){
		if(ApplicationModel.menu_level==1 ||
		   ApplicationModel.menu_level==2 && !show_menu)
		   {
		   	Turn_on_audio();
		   }
		   else{
		   	Turn_off_audio();
		   }
		
		if(ApplicationModel.menu_level==1){
			Show_menu();
		}
		
		if (ApplicationModel.menu_level == 2) {
			
			Show_time ();
			
			if (!show_menu) {
				// Pause button at the top-left, a square scaled from 90 reference pixels. It opens
				// the overlay and mutes all audio.
				if (GUI.Button (new Rect (0, 0, scale_widht(90), scale_widht(90)), string.Empty, style)) {
					show_menu=true;
					AudioListener.volume=0;
					AudioListener.pause=true;
				}
				
				// Camera button at the top-right. It raises the shared view index and then asks
				// CarCamerasController to switch views.
				if (GUI.Button (new Rect (Screen.width-scale_widht(95), scale_height(5), scale_widht(90), scale_widht(90)), string.Empty, style_camera)) {
				i++;
				GetComponent<CarCamerasController>().change_view();
				}
				}
				
				if(show_menu){
					// A timeScale of 0 makes Time.deltaTime zero, so the countdown in Update
					// stops. show_win_lose_menu sees state 2 here and offers Resume instead of
					// Replay.
					Time.timeScale =0;
					show_win_lose_menu();
					
				}
			}
			
			if(ApplicationModel.menu_level==3){
				show_win_lose_menu();
			}
			if(ApplicationModel.menu_level==4){
				show_main_menu();
			}
		}
	
	/// <summary>
	/// Update applies per-frame rules for each state. The end-of-attempt check at its bottom runs
	/// in every state.
	/// </summary>
	void Update () {
		
		// View 1 pins the camera to cam1 whatever the state.
		if(i==1){
			transform.position=cam1.position;
		}
		if (ApplicationModel.menu_level == 1) {
			
			// Kinematic bodies ignore physics, so the truck and trailer can be moved into display
			// poses without falling or colliding.
			scania.GetComponent<Rigidbody>().isKinematic=true;
			trailer.GetComponent<Rigidbody>().isKinematic=true;
			
			
			
			
			transform.position=inicial_cam_pos;
			transform.eulerAngles=inicial_cam_rot;
			timer+=Time.deltaTime;
			// The showcase alternates on a 2-second cycle. For example, at timer 0.5 the truck
			// sits in the first pose, at 1.5 in the second, and past 2.0 the timer wraps to 0.
			if(timer<1)
			{
			scania.transform.position=new Vector3(148.98f,0.324f,89.2f);
			scania.transform.eulerAngles=new Vector3(0,0,0);
			trailer.transform.position=new Vector3(148.97f,0.8f,83.92f);
			trailer.transform.eulerAngles=new Vector3(0,0,0);
			
			}
			else{
				scania.transform.position=new Vector3(202.4f,0.28f,20.91f);
			scania.transform.eulerAngles=new Vector3(0,-90,0);
			trailer.transform.position=new Vector3(207.5f,0.61f,20.9f);
			trailer.transform.eulerAngles=new Vector3(0,-90,0);
			if(timer>2)
				timer=0;
			}
			
			
				
		}
		
		
		
		// Everything in this block runs only during active play.
		if(ApplicationModel.menu_level==2){
					if(restrict)
		{
			inicialize();
			
			  message="Let's park this big truck";
		isImortantMessage=true;
		MessTime=6f;
		restrict=false;
			
		}
		
		// create_new_car is set outside this method. The car is respawned at the same fixed point
		// and the request is then cleared.
		if(ApplicationModel.create_new_car){
			create_car(new Vector3(141.44f,1.5f,146.06f));
		ApplicationModel.create_new_car=false;
		}
		
		// Physics is switched back on for every frame of play, undoing the kinematic hold used by
		// the start menu.
		scania.GetComponent<Rigidbody>().isKinematic=false;
		trailer.GetComponent<Rigidbody>().isKinematic=false;
			timeLeft-=Time.deltaTime;
			
			if(timeLeft<0){
				isTimeOver=true;
			}
		
		
		
			// Stops counting once MessTime is at or below -1, so the value stays small while no
			// message is active.
			if(MessTime>-1){
			MessTime-= Time.deltaTime;
		}
		
		
		// A win needs all six flags together; any five are not enough.
		if(cube1&&cube2&&cube3&&cube4&&cube5&&cube6)
		{
			isWin=true;
		}
		
		
		// View 6 is the fixed level camera, re-placed on every frame.
		if(i==6)
		{
		 current_level_fixed_cam();
		}
		
		check_position_car();
		
		// The HUD object and the truck's DashBoard are on only in state 2; every other state turns
		// them off.
		GUIS.gameObject.SetActive(true);
		
			scania.GetComponentInChildren<DashBoard>().GetComponent<DashBoard>().enabled = true;
			
		}
		else{
			GUIS.gameObject.SetActive(false);
			scania.GetComponentInChildren<DashBoard>().GetComponent<DashBoard>().enabled = false;
			
		}
		
		
		if(ApplicationModel.menu_level == 3)
		{
				
		}
		
		if (ApplicationModel.menu_level == 4) {
			
		}
		
		// The end flags stay true until inicialize clears them, so this check runs on every frame
		// after the attempt ends. It moves play to state 3 and freezes time, except while level
		// select (state 4) is open.
		if(isDamaged||isTimeOver||isWin)
		{
			if(ApplicationModel.menu_level!=4){
				ApplicationModel.menu_level=3;
			Time.timeScale=0;
			}
		}
	}
	/// <summary>
	/// The guide light and text are hidden as soon as any flag is true. Each hint pattern re-arms a
	/// 3-second highlight on every frame it holds. Patterns are tested in order, so a later match
	/// overwrites an earlier message. For example, cube1 and cube2 true with cube3 and cube4 false
	/// gives the red "Move closer to middle of road".
	/// </summary>
	void check_position_car(){
		if(cube1||cube2||cube3||cube4||cube5||cube6){
			light.gameObject.SetActive(false);
			text.gameObject.SetActive(false);
			
		}
		else{
			light.gameObject.SetActive(true);
			text.gameObject.SetActive(true);
		}
		if(cube1 && cube2 &&!cube3 && !cube4){
			message="Move closer to middle of road";
		color ="red";
		isImortantMessage=true;
		MessTime=3;
		}
		if(!cube1 && !cube2 && cube3&& cube4){
			message="Move closer to edge of road";
		color = "green";
		isImortantMessage=true;
		MessTime=3;
		}
		if(!cube1 && cube2 && !cube3 && cube4){
			message="Move closer to YELLOW car";
		color = "green";
		isImortantMessage=true;
		MessTime=3;
		}
		if(cube1 && !cube2 && cube3 && !cube4){
			message="Move closer to RED car";
		color = "green";
		isImortantMessage=true;
		MessTime=3;
		}
		// A catch-all for uneven placements. It does not reset MessTime, so this text is
		// highlighted only while time from an earlier hint remains.
		if (!cube1 && cube2 && cube3 && cube4 || 
			cube1 && !cube2 && cube3 && cube4 ||
			cube1 && cube2 && !cube3 && cube4 ||
			cube1 && cube2 && cube3 && !cube4 ||
			cube1 && !cube2 && !cube3 && cube4 ||
			!cube1 && cube2 && cube3 && !cube4 ||
			cube1 && cube2 && cube3 && cube4 && !cube5&& cube6 ||
			cube1 && cube2 && cube3 && cube4 && cube5&& !cube6) {
			
			message = "Park a Truck straight";
			color="green";
			isImortantMessage = true;
		}
	}
	/// <summary>
	/// Start menu: a title strip at the top and a group of three buttons. Because menu_top is the
	/// screen height minus the group height, the group's bottom edge sits on the bottom of the
	/// screen. Each button is drawn over a Box with the same rectangle and style.
	/// </summary>
	void Show_menu()
	{
		GUIStyle style = new GUIStyle(GUI.skin.button);
		// Font sizes are scaled from a 1366-wide layout. On a screen that is exactly 1366 wide, 36
		// stays 36.
		style.fontSize = scale_widht(36);
		
// Resources.Load runs on every GUI event in which this menu is drawn.
Font font_1 = (Font)Resources.Load("Fonts/comic", typeof(Font));	
		style.font=font_1;
		style.normal.textColor = Color.green;
		style.hover.textColor = Color.green;
		style.alignment = TextAnchor.UpperCenter;
		
		int widths = scale_widht(600);
		int heights = scale_height(340);
		float menu_left = (Screen.width - widths) / 2f;
		float menu_top = (Screen.height - heights) / 1;
		
		
		string play = string.Empty;
		string first_start_text =string.Empty;
			
		
			
			
			play = "Accept challenge!";
			first_start_text="City Truck parking in 2 minutes";
		
		
		GUI.BeginGroup(new Rect(menu_left, 0 , widths, heights));
		style.fontSize = scale_widht(36);
		GUI.Box(new Rect(0,scale_height(5), widths, scale_height(50)),string.Empty, style);
		GUI.Box(new Rect(0, 5, widths, 50), string.Empty, style);
		GUI.Box(new Rect(0, 5, widths, 50), first_start_text, style);
		
		
		style.normal.textColor = Color.green;
		style.hover.textColor = Color.green;
			style.fontSize=scale_widht(55);
		GUI.EndGroup();
		
		GUI.BeginGroup(new Rect(menu_left, menu_top , widths, heights));
		
		GUI.Box(new Rect(scale_widht(10), scale_height(80), widths-scale_widht(20), scale_height(80)), play, style);
		// Starts play by switching to state 2 and resetting the truck, clock and flags through
		// inicialize.
		if(GUI.Button (new Rect (scale_widht(10), scale_height(80), widths-scale_widht(20), scale_height(80)), play, style)){
			ApplicationModel.menu_level=2;
			inicialize();
		}
		style.normal.textColor = Color.white;
		style.hover.textColor = Color.white;
		
		
		
		
		
		GUI.Box(new Rect(scale_widht(10), scale_height(170), widths-scale_widht(20), scale_height(80)), string.Empty, style);
		// Leaving for level select saves any pending best time first.
		if(GUI.Button (new Rect (scale_widht(10), scale_height(170), widths-scale_widht(20), scale_height(80)), "Other Levels", style)){
			ApplicationModel.menu_level=4;
			
			if(update_result)
			{
			PlayerPrefs.SetInt("timeLeft4",result_final);
			update_result=false;
			}
		}
		
		GUI.Box(new Rect(scale_widht(10), scale_height(260), widths-scale_widht(20), scale_height(80)), "Exit", style);
		if(GUI.Button (new Rect (scale_widht(10), scale_height(260), widths-scale_widht(20), scale_height(80)), "Exit", style)){
			if(update_result)
			{
			PlayerPrefs.SetInt("timeLeft4",result_final);
			update_result=false;
			}
			Application.Quit();
		}
		GUI.EndGroup();
		
		
		
		
		
	}
	
	/// <summary>
	/// Draws the HUD during play: a message banner and the countdown. By default the banner is 420
	/// wide, centered, at the top. A highlighted message that differs from message2 instead gets a
	/// 540-wide banner, a third of the way down, in size 35 text.
	/// </summary>
	void Show_time()
	{
		GUIStyle style = new GUIStyle(GUI.skin.button);
		style.fontSize = scale_widht(36);
		
		
		Font font_1 = (Font)Resources.Load("Fonts/comic", typeof(Font));
		style.font=font_1;
		
		int width = 420;
		float left = (Screen.width - width) / 2f;
		int height = 50;
		
		float top=0;
		style = new GUIStyle(GUI.skin.button);
		style.fontSize = 20;
		style.normal.textColor = Color.green;
		style.hover.textColor = Color.green;
		if(color=="red"){
			style.normal.textColor = Color.red;
		style.hover.textColor = Color.red;
		}
		if(color == "green"){
			style.normal.textColor = Color.green;
		style.hover.textColor = Color.green;
		}
		
			
			font_1 = (Font)Resources.Load("Fonts/comic", typeof(Font));
		style.font = font_1;
		style.fontSize = 25;
		
		// Because check_position_car re-arms the same hint every frame while its flags match,
		// message2 is what stops a repeated hint from being enlarged again. Once MessTime falls to
		// 1 or below, the highlight ends and the text is remembered in message2.
		if(isImortantMessage && MessTime>0){
			if (message.Equals (message2)) {
				
			}else{
				
			style.fontSize=35;
			
				
			
			width =540;
			left = (Screen.width - width) / 2f;
			 top = (Screen.height - height) / 3f;
			
			
			if(MessTime<=1){
				MessTime=0;
				isImortantMessage=false;
				message2=message;
			}
			}
			}
		style.alignment = TextAnchor.UpperCenter;
		
		
		
		
			if(!isImortantMessage)
			{
				// An extra empty background box is drawn only when no message is highlighted.
				GUI.Box(new Rect(left, top, width, height), string .Empty, style);
			}
		
			// The message text is drawn whether or not it is highlighted; only its position, width
			// and size change.
			GUI.Box(new Rect(left, top, width, height),message, style);
		
	
		style.normal.textColor = Color.red;
		style.hover.textColor = Color.red;
		
		style.fontSize = 30;
		
		
        left = (Screen.width - width) / 2f;
		
		width=200;
		height=50;
		left = (Screen.width - width) / 2f;
		GUI.Box(new Rect(scale_widht(90), 5, width, scale_height(50)), string .Empty, style);
		
		// The countdown is rounded to the nearest second, so 9.6 seconds left shows as "Left:10
		// s".
		GUI.Box(new Rect(scale_widht(90), 5, width, scale_height(50)),"Left:"+ Mathf.RoundToInt(timeLeft) + " s", style);
		
		
		
		
		// This is re-armed on every frame while timeLeft is between 10 and 11. Its 3-second
		// highlight therefore starts running out only after the clock passes 10.
		if(timeLeft<11 && timeLeft >10){
			message="less than 10s left";
		isImortantMessage=true;
		MessTime=3;
		color = "red";
		}
		
	}
	/// <summary>
	/// inicialize starts a fresh attempt and is called by the play button, Replay and the restrict
	/// request. It puts the truck and trailer back at the start pose and zeroes their linear and
	/// angular velocity so that no motion carries over. It also zeroes the drivetrain and steering
	/// values, resets the camera, refills the clock, enters state 2 with time running, clears the
	/// end flags and cube1 to cube4, and saves any pending best time.
	/// </summary>
	void inicialize()
	{
		RequestInterstitial();
scania.transform.position=new Vector3(202.4f,0.28f,20.91f);
			scania.transform.eulerAngles=new Vector3(0,-90,0);
			trailer.transform.position=new Vector3(207.5f,0.61f,20.9f);
			trailer.transform.eulerAngles=new Vector3(0,-90,0);
			
		scania.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
			trailer.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
			scania.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
			trailer.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
			scania.GetComponent<Drivetrain>().velo=0;
			scania.GetComponent<MobileCarController>().steeringWheelsteerAngle=0;
	// Setting view 5 before change_view fixes which camera the attempt starts with. cam_pos1 picks
	// the first fixed spot.
	i=5;
	GetComponent<CarCamerasController>().change_view();
	cam_pos1=true;
	timeLeft=GameTime;
		 message="Park a Truck";
		ApplicationModel.menu_level=2;
		Time.timeScale=1;
		isDamaged=false;
		isWin=false;
		isTimeOver=false;
		
		cube1=false;
		cube2=false;
		cube3=false;
		cube4=false;
		if(update_result)
			{
			PlayerPrefs.SetInt("timeLeft4",result_final);
			update_result=false;
			}
		
	}
/// <summary>
/// One panel serves both uses. In state 2 it is the pause overlay with Resume; in any other state
/// it is the end panel with Replay. An ad show is attempted only in state 3, and only once per
/// request.
/// </summary>
void show_win_lose_menu(){
	
if (ApplicationModel.menu_level == 3) {
	if(ad_showed){
ShowInterstitial();
ad_showed=false;
	}
}
		string endMessage=string.Empty;
		GUIStyle style= new GUIStyle(GUI.skin.button);
		
			style = new GUIStyle(GUI.skin.button);
			style.fontSize = 20;
			style.normal.textColor = Color.green;
		style.hover.textColor = Color.green;
		style.alignment = TextAnchor.UpperCenter;
		
		
		int width = 500;
		int height = 420;
		int button_offset=40;
		
		// Overwrites the HUD message every time this panel is drawn.
		message = "Park between Yellow and RED car";
		
	
			if(isWin){
			style.normal.textColor = Color.green;
		style.hover.textColor = Color.green;
			// Elapsed time is GameTime minus timeLeft, rounded. For example, 47.4 seconds left
			// gives 120 - 47.4 = 72.6, which rounds to 73 s. A stored 0 counts as no record yet,
			// so any finish becomes the pending best.
			if(PlayerPrefs.GetInt("timeLeft4")==0f){
				result_final=Mathf.RoundToInt(GameTime-timeLeft);
			
			endMessage ="You have done it in "+Mathf.RoundToInt(GameTime-timeLeft)+"s";
			
			update_result=true;
			}
			
			
			else{
				// Only a strictly faster finish replaces the record. An equal or slower one shows
				// both times and leaves update_result alone. The pending value is written later by
				// an exit path.
				if(PlayerPrefs.GetInt("timeLeft4")>Mathf.RoundToInt(GameTime-timeLeft)){
			endMessage ="You have done it faster! \n Your new time is "+Mathf.RoundToInt(GameTime-timeLeft)+"s";
			update_result=true;
			result_final=Mathf.RoundToInt(GameTime-timeLeft);
			}
			
			else if(PlayerPrefs.GetInt("timeLeft4")<=Mathf.RoundToInt(GameTime-timeLeft)){
				endMessage ="You have done it in "+Mathf.RoundToInt(GameTime-timeLeft)+"s\n Your best result is  "+PlayerPrefs.GetInt("timeLeft4")+"s";
			}
			}
			}
		
		float menu_left = (Screen.width - width) / 2f;
		float menu_top = (Screen.height - height) / 2f;
		
		
		GUI.BeginGroup(new Rect(menu_left, menu_top , width, height));
		GUI.Box(new Rect(0,0, width, height), string.Empty, style);
		GUI.Box(new Rect(0,0, width, height), string.Empty, style);
		GUI.Box(new Rect(0,0, width, height), string.Empty, style);
		
		
		style.fontSize = scale_widht(60);
		// End-panel branch. Damage and then time-out replace the win text, and if both are set the
		// time-out text is the one shown.
		if(ApplicationModel.menu_level!=2)
{
			if (isDamaged) {
			style.normal.textColor = Color.red;
		style.hover.textColor = Color.red;
			endMessage = "Truck Damaged";
		}	
			
			if (isTimeOver) {
			style.normal.textColor = Color.red;
		style.hover.textColor = Color.red;
			endMessage = "Time is Over";
		}	
			
			if(isWin){
				style.fontSize = scale_widht(40);
				
			}
			
		
		
			
			GUI.Box(new Rect(0,0, width, height), endMessage, style);
			style.fontSize = scale_widht(60);
			// Replay turns audio back on before inicialize restarts the attempt.
			if (GUI.Button (new Rect (10, 100+button_offset, width-20, 90), "Replay", style)) {
				AudioListener.volume=1;
					AudioListener.pause=false;
				
				inicialize();
				
			}
}
else{
	style.fontSize = scale_widht(65);
	// Resume turns audio back on, closes the overlay and lets time run again.
	if (GUI.Button (new Rect (10, 100+button_offset, width-20, 90), "Resume", style)) {
				AudioListener.volume=1;
					AudioListener.pause=false;
				
				show_menu=false;
				Time.timeScale=1;
				
			}
}
			style.fontSize = scale_widht(50);
			
style.normal.textColor = Color.white;
		style.hover.textColor = Color.white;
			
// timeScale is global and stays set across state and scene changes, so it is restored to 1 before
// leaving for level select.
if (GUI.Button (new Rect (10, 210+button_offset, width-20, 70), "Other Levels", style)) {
				
			Time.timeScale=1;
			ApplicationModel.menu_level=4;
			show_menu=false;
			if(update_result)
			{
			PlayerPrefs.SetInt("timeLeft4",result_final);
			update_result=false;
			}
			}
			
			if (GUI.Button (new Rect (120, 300+button_offset, width-220, 70), "Exit", style)) {
				if(update_result)
			{
			PlayerPrefs.SetInt("timeLeft4",result_final);
			update_result=false;
			}
				Application.Quit();
			}
		
		GUI.EndGroup();
		
	}
	/// <summary>
	/// Level select has two pages of three tiles. It reads six best-time keys, and a stored 0 is
	/// shown as "-". A tile for a different scene loads that scene by name; a tile for the scene
	/// already open resets flags instead of reloading.
	/// </summary>
	void show_main_menu()
	{
		string result_1="-";
		string result_2="-";
		string result_3="-";
		string result_4="-";
		string result_5="-";
		string result_6="-";
		string title = "Choose the level:";
		if(PlayerPrefs.GetInt("timeLeft1")==0){
			result_1="-";
		}
		else{
			result_1=PlayerPrefs.GetInt("timeLeft1")+"s";
		}
		
		
		if(PlayerPrefs.GetInt("timeLeft2")==0){
			result_2="-";
		}
		else{
			result_2=PlayerPrefs.GetInt("timeLeft2")+"s";
		}
		
		if(PlayerPrefs.GetInt("timeLeft3")==0){
			result_3="-";
		}
		else{
			result_3=PlayerPrefs.GetInt("timeLeft3")+"s";
		}
		
		if(PlayerPrefs.GetInt("timeLeft4")==0){
			result_4="-";
		}
		else{
			result_4=PlayerPrefs.GetInt("timeLeft4")+"s";
		}
		
		if(PlayerPrefs.GetInt("timeLeft5")==0){
			result_5="-";
		}
		else{
			result_5=PlayerPrefs.GetInt("timeLeft5")+"s";
		}
		
		if(PlayerPrefs.GetInt("timeLeft6")==0){
			result_6="-";
		}
		else{
			result_6=PlayerPrefs.GetInt("timeLeft6")+"s";
		}
		
		
		GUIStyle style= new GUIStyle(GUI.skin.button);
		style.fontSize =36;
		
		Font font_2 = (Font)Resources.Load("Fonts/comic", typeof(Font));
		style.font=font_2;
		
		style.normal.textColor = Color.green;
		style.hover.textColor = Color.green;
		style.alignment = TextAnchor.UpperCenter;
		
		style.fontSize=55;
		
		if(menu2_3){
			title="Loading...";
			style.normal.textColor = Color.red;
		style.hover.textColor = Color.red;
		}
		GUI.Box(new Rect(0,10, Screen.width, Screen.height), string.Empty, style);
		GUI.Box(new Rect(0,10, Screen.width, Screen.height), string.Empty, style);
		GUI.Box(new Rect(0,10, Screen.width, Screen.height), string.Empty, style);
		GUI.Box(new Rect(0,10, Screen.width, Screen.height), string.Empty, style);
		GUI.Box(new Rect(0,10, Screen.width, Screen.height), string.Empty, style);
		GUI.Box(new Rect(0,10, Screen.width, Screen.height), string.Empty, style);
		GUI.Box(new Rect(0,10, Screen.width, Screen.height), title, style);
		style.fontSize = 36;
		style.normal.textColor = Color.white;
		style.hover.textColor = Color.white;
		// GUI.backgroundColor stays in effect for every later GUI call in this event until it is
		// changed again.
		GUI.backgroundColor = Color.yellow;
		if(page_number==1){
		if(GUI.Button(new Rect(0,80, Screen.width/3-10, Screen.height),new GUIContent( string.Empty,scr_1,"hint")))
		{
			
			if(Application.loadedLevelName=="secondScene")
			{
					ApplicationModel.menu_3=false;
				
					ApplicationModel.load=false;
			}
			else 
			{
				ApplicationModel.menu_3=false;
				// menu2_3 switches the title to "Loading..." while the load is in progress.
				// timeScale is set to 1 so that the new scene does not start frozen.
				menu2_3=true;
				Time.timeScale=1;
				Application.LoadLevel("secondScene");
			}
			
			
		}
		
		
		
		if(GUI.Button(new Rect(Screen.width/3+5,80, Screen.width/3-10, Screen.height),new GUIContent( string.Empty,scr_2,"hint")))
		{
			
			if(Application.loadedLevelName=="unitycar222"){
					ApplicationModel.menu_3=false;
				
					ApplicationModel.load=false;
			}
			else {
				menu2_3=true;
				Time.timeScale=1;
				ApplicationModel.menu_3=false;
				Application.LoadLevel("unitycar222");
			}
			
			
			}
		
		
		
		if(GUI.Button(new Rect(2*Screen.width/3+5,80, Screen.width/3-10, Screen.height),new GUIContent( string.Empty,scr_3,"hint")))
		{
			
			if(Application.loadedLevelName=="third"){
					ApplicationModel.menu_3=false;
				
					ApplicationModel.load=false;
			}
			else {
				menu2_3=true;
				Time.timeScale=1;
				ApplicationModel.menu_3=false;
				Application.LoadLevel("third");
			}
			
		}
		
			GUI.Box(new Rect(0,80, Screen.width/3-10, 60), "Parallel parking", style);
			GUI.Box(new Rect(Screen.width/3+5,80, Screen.width/3-10, 60), "Reverse parking", style);
			
			GUI.Box(new Rect(2*Screen.width/3+5,80, Screen.width/3-10, 60), "Truck parking", style);
			style.fontSize=26;
			style.normal.textColor = Color.white;
		style.hover.textColor = Color.white;
		GUI.backgroundColor = Color.red;
			GUI.Box(new Rect(0, Screen.height/1.25f, Screen.width/3-10, 70),"Your best:\n"+result_2+string.Empty, style);
			GUI.Box(new Rect(Screen.width/3+5, Screen.height/1.25f, Screen.width/3-10, 70),"Your best:\n"+result_1+string.Empty, style);
			
			GUI.Box(new Rect(2*Screen.width/3+5, Screen.height/1.25f, Screen.width/3-10, 70),"Your best:\n"+result_3+string.Empty, style);
			// The style size is set again after the tiles, ahead of the BACK/NEXT button drawn
			// below.
			free_mode2.fontSize=scale_widht(38);
		
		}
		else{
			float free_mode_x = Screen.width-scale_widht(230);
			if(GUI.Button(new Rect(free_mode_x, 10, scale_widht(230), scale_height(60)),"FREE MODE", free_mode2))
		{
			ApplicationModel.menu_3=false;
			Time.timeScale=1;
				menu2_3=true;
				Application.LoadLevel("free_mode");
		}
		if(GUI.Button(new Rect(0,80, Screen.width/3-10, Screen.height),new GUIContent( string.Empty,scr_4,"hint")))
		{
			
			
			// Picking this level while already in it returns to the start menu (state 1) and
			// clears the end flags, without reloading the scene.
			if(Application.loadedLevelName=="truck_in_city"){
				ApplicationModel.menu_level=1;
				isDamaged=false;
				isWin=false;
				isTimeOver=false;
				
					ApplicationModel.load=false;
			}
			else {
				ApplicationModel.menu_3=false;
				Time.timeScale=1;
				menu2_3=true;
				Application.LoadLevel("truck_in_city");
			}
			
			
			}
		
		
		
		if(GUI.Button(new Rect(Screen.width/3+5,80, Screen.width/3-10, Screen.height),new GUIContent( string.Empty,scr_6,"hint")))
		{
			Time.timeScale=1;
			menu2_3=true;
			Application.LoadLevel("5");
			
			}
		
		
		
		if(GUI.Button(new Rect(2*Screen.width/3+5,80, Screen.width/3-10, Screen.height),new GUIContent( string.Empty,scr_5,"hint")))
		{
			menu2_3=true;
				
					ApplicationModel.menu_3=false;
				
					Application.LoadLevel("6");
			
		}
		
			GUI.Box(new Rect(0,80, Screen.width/3-10, 60), "Truck in City", style);
			GUI.Box(new Rect(Screen.width/3+5,80, Screen.width/3-10, 60), "Sport Car", style);
			
			GUI.Box(new Rect(2*Screen.width/3+5,80, Screen.width/3-10, 60), "Turn & Park", style);
			style.fontSize=26;
			style.normal.textColor = Color.white;
		style.hover.textColor = Color.white;
		GUI.backgroundColor = Color.red;
			// Page two shows the stored times for "timeLeft4", "timeLeft5" and "timeLeft6", left
			// to right.
			GUI.Box(new Rect(0, Screen.height/1.25f, Screen.width/3-10, 70),"Your best:\n"+result_4+string.Empty, style);
			GUI.Box(new Rect(Screen.width/3+5, Screen.height/1.25f, Screen.width/3-10, 70),"Your best:\n"+result_5+string.Empty, style);
			
			GUI.Box(new Rect(2*Screen.width/3+5, Screen.height/1.25f, Screen.width/3-10, 70),"Your best:\n"+result_6+string.Empty, style);
		
		}
		
		
		// NEXT sits at the right on page 1 and BACK at the left on page 2; pressing either flips
		// between the two pages.
		string back_next_text = string.Empty;
		float next_x = 10;
		if(page_number==1){
			back_next_text="NEXT";
			next_x = Screen.width -scale_widht(220);
		}
		if(page_number==2){
			back_next_text="BACK";
			next_x = 0;
		}
		free_mode2.fontSize=scale_widht(38);
		if(GUI.Button(new Rect(next_x, 10, scale_widht(220), scale_height(60)),back_next_text, free_mode2))
		{
			if(back_next_text=="NEXT"){
				page_number=2;
			}
			if(back_next_text=="BACK"){
				page_number=1;
			}
			Debug.Log(string.Empty+page_number);
		}
		
		
		
		
		
		
		
	}
	
	
	/// <summary>
	/// Places the camera at the selected fixed spot and turns it toward the truck. With no spot
	/// selected, the camera stays where it is but still turns toward the truck.
	/// </summary>
	void current_level_fixed_cam(){
		
		
		
		
		if(cam_pos1)
		transform.position=new Vector3(135.4f,6.7f,7.27f);
	if(cam_pos2)
		transform.position=new Vector3(151.4f,6.7f,48.2f);
	if(cam_pos3)
		transform.position=new Vector3(150.4f,9.7f,103.2f);
	
	transform.LookAt(scania.transform);
	}
	
	/// <summary>
	/// Scales a size from a 1366-wide layout with integer math, which drops the fraction. For
	/// example, 90 on a 1920-wide screen gives 172800 / 1366 = 126.
	/// </summary>
	int scale_widht(int input){
		return (Screen.width * input)/1366;
	}
	/// <summary>
	/// Scales a size from a 730-high layout in the same way. For example, 50 on a 1080-high screen
	/// gives 54000 / 730 = 73.
	/// </summary>
	int scale_height(int input){
		return (Screen.height * input)/730;
	}
	/// <summary>
	/// OnGUI calls this or Turn_off_audio on every GUI event, so audio always follows the current
	/// state and pause flag.
	/// </summary>
	void Turn_on_audio(){
		AudioListener.volume=(1);
		AudioListener.pause=false;
	}
	void Turn_off_audio(){
		AudioListener.volume=(0);
		AudioListener.pause=true;
	}
	
	
	
	/// <summary>
	/// Keeps one car and swaps its body. The first call instantiates the base prefab and destroys
	/// its default "body" child; later calls destroy the body recorded by name from the previous
	/// call. The integer form of Random.Range leaves out its upper bound, so randCar falls between
	/// 1 and 6.
	/// </summary>
	void create_car(Vector3 pos_car){
		int randCar = Random.Range(1, 7);
		if(randCar<8){
			if(mini==null){
				
			mini = (GameObject)Instantiate(Resources.Load("Mini Cooper"));
			Destroy(mini.transform.FindChild("body").gameObject);
			Debug.Log("it is null");
		}
		else{
			Destroy(mini.transform.FindChild(name_of_new_body).gameObject);
		}
			// The car's engine sounds come from the clips assigned to this controller.
			mini.GetComponent<SoundController>().engineNoThrottle=engineNoThrottle;
			mini.GetComponent<SoundController>().engineThrottle=engineThrottle;
			
		GameObject wheel =mini.transform.FindChild("Wheels").gameObject;
			GameObject WheelFL = wheel.transform.FindChild("WheelFL").gameObject;
			GameObject WheelFR = wheel.transform.FindChild("WheelFR").gameObject;
 			GameObject WheelRR = wheel.transform.FindChild("WheelRR").gameObject;
			GameObject WheelRL = wheel.transform.FindChild("WheelRL").gameObject;
			GameObject body = null;
			
			if(randCar==1){
				
				// Each body branch loads a model, parents it under the car, sets its local scale
				// and offset, and sets the wheel scale and wheel positions to suit that body.
				body = (GameObject)Instantiate(Resources.Load("SUV"));
				body.transform.parent=mini.transform;
				body.transform.localScale=new Vector3(0.94f,1f,1f);
				body.transform.localPosition=new Vector3(-0.03f,-1.063f,-0.732f);
			
				
				
				wheel.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				WheelRR.transform.localPosition = new Vector3(0.74f,-0.27f,-1.681f);
				WheelRL.transform.localPosition = new Vector3(-0.849f,-0.27f,-1.681f);
				WheelFL.transform.localPosition =new Vector3(-0.85f,-0.27f,1.135f);
				WheelFR.transform.localPosition = new Vector3(0.7f,-0.27f,1.141f);
				
				WheelRR.transform.GetComponent<Wheel>().radius=0.4f;
			WheelRL.transform.GetComponent<Wheel>().radius=0.4f;
			WheelFL.transform.GetComponent<Wheel>().radius=0.4f;
			WheelFR.transform.GetComponent<Wheel>().radius=0.4f;
				
				body.transform.localEulerAngles = new Vector3(0, 0, 0);
				
			}
			if(randCar==2){
				
				body = (GameObject)Instantiate(Resources.Load("Taxi"));
				body.transform.localScale=new Vector3(0.88f,0.85f,0.85f);
				body.transform.parent=mini.transform;
				body.transform.localPosition=new Vector3(-0.025f,-0.873f,-0.482f);
				
			wheel.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				
				WheelRR.transform.localPosition = new Vector3(0.74f,-0.27f,-1.681f);
				WheelRL.transform.localPosition = new Vector3(-0.849f,-0.27f,-1.681f);
				WheelFL.transform.localPosition =new Vector3(-0.85f,-0.27f,1.135f);
				WheelFR.transform.localPosition = new Vector3(0.7f,-0.27f,1.141f);
				
				WheelRR.transform.GetComponent<Wheel>().radius=0.4f;
			WheelRL.transform.GetComponent<Wheel>().radius=0.4f;
			WheelFL.transform.GetComponent<Wheel>().radius=0.4f;
			WheelFR.transform.GetComponent<Wheel>().radius=0.4f;
				
				body.transform.localEulerAngles = new Vector3(0, 0, 0);
				
			}
			if(randCar==3){
				
				body = (GameObject)Instantiate(Resources.Load("Saloon"));
				body.transform.parent=mini.transform;
				body.transform.localScale=new Vector3(0.76f,0.94f,0.83f);
				body.transform.localPosition=new Vector3(-0.09f,-0.963f,-0.482f);
				
				wheel.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				
				WheelRR.transform.localPosition = new Vector3(0.73f,-0.27f,-1.761f);
				WheelRL.transform.localPosition = new Vector3(-0.849f,-0.27f,-1.751f);
				WheelFL.transform.localPosition =new Vector3(-0.85f,-0.27f,1.135f);
				WheelFR.transform.localPosition = new Vector3(0.7f,-0.27f,1.141f);
				
				WheelRR.transform.GetComponent<Wheel>().radius=0.4f;
			WheelRL.transform.GetComponent<Wheel>().radius=0.4f;
			WheelFL.transform.GetComponent<Wheel>().radius=0.4f;
			WheelFR.transform.GetComponent<Wheel>().radius=0.4f;
				
				body.transform.localEulerAngles = new Vector3(0, 0, 0);
			
			}
			if(randCar==4){
				
				body = (GameObject)Instantiate(Resources.Load("CopCar"));
				body.transform.parent=mini.transform;
				body.transform.localScale=new Vector3(0.95f,0.88f,0.92f);
				body.transform.localPosition=new Vector3(-0.098f,-0.873f,-1.202f);
				
				
				wheel.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				
				WheelRR.transform.localPosition = new Vector3(0.74f,-0.27f,-1.681f);
				WheelRL.transform.localPosition = new Vector3(-0.849f,-0.27f,-1.681f);
				WheelFL.transform.localPosition =new Vector3(-0.85f,-0.27f,1.135f);
				WheelFR.transform.localPosition = new Vector3(0.7f,-0.27f,1.141f);
				
				WheelRR.transform.GetComponent<Wheel>().radius=0.4f;
			WheelRL.transform.GetComponent<Wheel>().radius=0.4f;
			WheelFL.transform.GetComponent<Wheel>().radius=0.4f;
			WheelFR.transform.GetComponent<Wheel>().radius=0.4f;
				
				body.transform.localEulerAngles = new Vector3(0, 0, 0);
				
			}
			if(randCar==5){
				
				body = (GameObject)Instantiate(Resources.Load("Coupe"));
				body.transform.parent=mini.transform;
				body.transform.localScale=new Vector3(0.88f,0.88f,0.88f);
				body.transform.localPosition=new Vector3(-1.788f,-0.873f,-0.359f);
				
				wheel.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				
				WheelRR.transform.localPosition = new Vector3(0.74f,-0.27f,-1.681f);
				WheelRL.transform.localPosition = new Vector3(-0.849f,-0.27f,-1.681f);
				WheelFL.transform.localPosition =new Vector3(-0.85f,-0.27f,1.135f);
				WheelFR.transform.localPosition = new Vector3(0.7f,-0.27f,1.141f);
				
				WheelRR.transform.GetComponent<Wheel>().radius=0.4f;
			WheelRL.transform.GetComponent<Wheel>().radius=0.4f;
			WheelFL.transform.GetComponent<Wheel>().radius=0.4f;
			WheelFR.transform.GetComponent<Wheel>().radius=0.4f;
				
				
				body.transform.localEulerAngles = new Vector3(0, 0, 0);
				
			}
			if(randCar==6){
				
			body = (GameObject)Instantiate(Resources.Load("Pickup_Truck"));
				body.transform.parent=mini.transform;
				body.transform.localScale=new Vector3(1f,1f,0.88f);
				body.transform.localPosition=new Vector3(-0.09f,-0.02f,-0.45f);
				wheel.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				
				WheelRR.transform.localPosition = new Vector3(0.74f,-0.27f,-1.681f);
				WheelRL.transform.localPosition = new Vector3(-0.849f,-0.27f,-1.681f);
				WheelFL.transform.localPosition =new Vector3(-0.85f,-0.27f,1.135f);
				WheelFR.transform.localPosition = new Vector3(0.7f,-0.27f,1.141f);
				
				WheelRR.transform.GetComponent<Wheel>().radius=0.4f;
			WheelRL.transform.GetComponent<Wheel>().radius=0.4f;
			WheelFL.transform.GetComponent<Wheel>().radius=0.4f;
			WheelFR.transform.GetComponent<Wheel>().radius=0.4f;
				
				
				body.transform.localEulerAngles = new Vector3(0, 0, 0);
			}
			if(randCar==7){
				
			body = (GameObject)Instantiate(Resources.Load("Limo"));
			GameObject Collider = mini.transform.FindChild("Collider").gameObject;
			Collider.transform.localScale = new Vector3(1.25f,1.15f,2.07f);
				body.transform.parent=mini.transform;
				body.transform.localScale=new Vector3(1f,1f,0.97f);
				body.transform.localPosition=new Vector3(-0.18f,-1.03f,-0.44f);
				body.transform.localEulerAngles = new Vector3(0, 90, 0);
				
				
				
				wheel.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
				
				WheelRR.transform.localPosition = new Vector3(0.6f,-0.29f,-3.118f);
				WheelRL.transform.localPosition = new Vector3(-0.939f,-0.29f,-3.123f);
				WheelFL.transform.localPosition =new Vector3(-0.916f,-0.308f,2.585f);
				WheelFR.transform.localPosition = new Vector3(0.634f,-0.308f,2.62f);
				
				WheelRR.transform.GetComponent<Wheel>().radius=0.4f;
			WheelRL.transform.GetComponent<Wheel>().radius=0.4f;
			WheelFL.transform.GetComponent<Wheel>().radius=0.4f;
			WheelFR.transform.GetComponent<Wheel>().radius=0.4f;
				
				
				
				
			}
			
			// Instantiate gives the clone a name ending in "(Clone)". Storing that exact name is
			// what lets the next call find this body and destroy it.
			name_of_new_body=body.name;
			
			WheelRR.transform.GetComponent<Wheel>().radius=0.35f;
			WheelRL.transform.GetComponent<Wheel>().radius=0.35f;
			WheelFL.transform.GetComponent<Wheel>().radius=0.35f;
			WheelFR.transform.GetComponent<Wheel>().radius=0.35f;
			
		}
		else{
			
			if(randCar==8){
				mini = (GameObject)Instantiate(Resources.Load("Nissan R34"));
			}
			if(randCar==9){
				mini = (GameObject)Instantiate(Resources.Load("McLaren MP4"));
			}
			if(randCar==10){
				mini = (GameObject)Instantiate(Resources.Load("Ape TukTuk"));
			}
		}
		
		
		
			// The car goes to the spawn point passed in; its final orientation is set at the end
			// of this method.
			mini.transform.position =pos_car;
			
			mini.transform.eulerAngles = new Vector3(0f, 0f, 0f);
			
			// Hands the four scene targets and the truck's transform to the car's
			// MouseCarController, and selects the "mouse" controller on CarDynamics.
			mini.GetComponent<MouseCarController>().target_2 = target_2;
			mini.GetComponent<MouseCarController>().target_3 = target_3;
			mini.GetComponent<MouseCarController>().target_4 = target_4;
			if(randCar!=9)
			mini.transform.FindChild("DashBoard").gameObject.SetActive(false);
			else
			mini.transform.FindChild("dashboard").gameObject.SetActive(false);
			
			mini.GetComponent<Drivetrain>().light=mini;
			mini.GetComponent<MouseCarController>().target_1 = target_1;
			mini.GetComponent<CarDynamics>().SetController("mouse");
			

			mini.GetComponent<MouseCarController>().isComp=true;
			mini.GetComponent<MouseCarController>().mini = scania.gameObject.transform;

			// Zeroes the drivetrain value and the body's velocity, so a reused car starts at rest
			// instead of keeping its earlier motion.
			mini.GetComponent<Drivetrain>().velo=0;
			mini.GetComponent<SoundController>().crashHighVolume=0;
			
	mini.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
			mini.GetComponent<SoundController>().shiftTrigger=null;
			
			
			// The final yaw of 180 degrees replaces the zero rotation applied above.
			mini.transform.eulerAngles = new Vector3(0f, 180f, 0f);
	}
}

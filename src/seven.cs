/*
 * Runs one parking level as a state machine keyed on ApplicationModel.menu_level: 1 is the start
 * screen, 2 is live play, 3 is the win or lose screen, and 4 is the level picker. Update moves the
 * car, the timer and the win and lose checks, and OnGUI draws the matching immediate-mode menu
 * each frame. inicialize() resets the car, the timer and the static flags for a new round. The
 * static flags cube1 to cube4, isDamaged, restrict and show_menu let other components steer play,
 * and the level ends when isDamaged, isTimeOver or isWin becomes true. A finish time is held in
 * result_final until the player leaves or replays, then written to PlayerPrefs.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class seven : MonoBehaviour
{
    /// <summary>
    /// Hint texts that check_position_car shows for particular cube patterns; m0 is the message
    /// each new round starts with.
    /// </summary>
    public string m1;
    public string m2;
    public string m3;
    public string m4;
    public string m5;
    public string m6;
    public string m0;
    /// <summary>
    /// Pose the car is snapped to during the first second of each two-second cycle on the start
    /// screen.
    /// </summary>
    public Vector3 init_car_place;
    public Vector3 init_car_rotation;
    /// <summary>
    /// When true, winning also needs angleBetween under 110 degrees; when false, check_position_car
    /// pins angleBetween to 100 so the angle never blocks a win.
    /// </summary>
    public bool check_reverse;
    public Material body;
    public GameObject firtly;
    public Transform target;
    public Transform target1;
    public Transform target2;
    public Transform target3;
    public Transform target4;
    public GUIStyle style_camera;
    private GameObject mini;
    public Transform mc;
    private float timer_for_init;
    /// <summary>
    /// Static so other components can end the round; Update turns it into menu_level 3.
    /// </summary>
    public static bool isDamaged;
    public GameObject scania;
    public GameObject trailer;
    /// <summary>
    /// Static contact flags for the four parking markers, read by Update and check_position_car;
    /// Start and inicialize clear the first four.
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
    /// <summary>
    /// Incremented each time the camera button is pressed in OnGUI.
    /// </summary>
    public static int i;

    /// <summary>
    /// Level-picker page: 1 holds the first three levels and 2 the second three plus free mode.
    /// Start sets it to 2.
    /// </summary>
    private int page_number = 1;
    public Texture scr_1;
    public Texture scr_2;
    public Texture scr_3;
    public Texture scr_4;
    public Texture scr_5;
    public Texture scr_6;

    private Vector3 inicial_cam_pos;
    private Vector3 inicial_cam_rot;

    /// <summary>
    /// Seconds left in the current round, counted down in Update and reset from GameTime by
    /// inicialize.
    /// </summary>
    public float timeLeft;

    /// <summary>
    /// Armed by RequestInterstitial or inicialize and cleared after the first end-screen frame, so
    /// ShowInterstitial runs at most once per round.
    /// </summary>
    Boolean ad_showed;


    public GUIStyle free_mode2;
    public GameObject light;
    public GameObject text;
    /// <summary>
    /// Drives the start-screen car loop: under 1 s at init_car_place, 1 to 2 s at the fixed spot,
    /// then back to 0.
    /// </summary>
    private float timer;
    /// <summary>
    /// Seconds the current important message stays enlarged; Update counts it down and stops once
    /// it reaches -1 or lower.
    /// </summary>
    private float MessTime;

    private Boolean isImortantMessage;
    /// <summary>
    /// Static request to start a round; Update calls inicialize once, shows the opening message and
    /// clears the flag.
    /// </summary>
    public static bool restrict;
    /// <summary>
    /// Static pause flag: while true in play, the HUD is hidden, time is frozen and the Resume menu
    /// is drawn.
    /// </summary>
    public static bool show_menu;

    public static bool cam_pos1;
    public static bool cam_pos2;
    public static bool cam_pos3;
    public GameObject GUIS;

    InterstitialAd interstitial;
    string message;
    string message2;
    /// <summary>
    /// Either "red" or "green"; Show_time reads it to colour the message box.
    /// </summary>
    string color;
    Boolean isWin;
    Boolean isTimeOver;

    public AudioClip engineNoThrottle;
    public AudioClip engineThrottle;

    /// <summary>
    /// While true, Update holds the car kinematic at the spawn pose until timer_for_init passes one
    /// second.
    /// </summary>
    private Boolean start_timer_for_init;

    public Transform target_1;
    public Transform target_2;
    public Transform target_3;
    public Transform target_4;

    string name_of_new_body;

    /// <summary>
    /// Angle in degrees, 0 to 180, between the car's forward axis and the direction to target;
    /// recomputed in OnGUI during play.
    /// </summary>
    public float angleBetween;

    /// <summary>
    /// Set just before a scene load so show_main_menu shows a red "Loading..." title.
    /// </summary>
    private Boolean menu2_3;
    /// <summary>
    /// Pending best time in whole seconds; it is written to PlayerPrefs only while update_result is
    /// true.
    /// </summary>
    private int result_final;
    /// <summary>
    /// Round length in seconds; Start sets it to 240 and inicialize copies it into timeLeft.
    /// </summary>
    private int GameTime;
    private Boolean update_result;

    Boolean five;
    Boolean six;

    public GameObject for_remove;
    public GameObject car_for_remove;

    // Use this for initialization
    void Start()
    {
        // Only runs when ApplicationModel.free_or_not is 1: it hides the free-mode car, turns off
        // free_mode_controller, stores the camera pose for the start screen and opens menu level
        // 1. Otherwise it hides its own level objects, turns itself off and goes straight to menu
        // level 2.
        if (ApplicationModel.free_or_not == 1)
        {
            car_for_remove.SetActive(false);
            GetComponent<free_mode_controller>().enabled = false;
            ApplicationModel.menu_level = 1;
            inicial_cam_pos = transform.position;
            inicial_cam_rot = transform.eulerAngles;
            timer = 0f;
            timeLeft = 240;
            GameTime = 240;

            cube1 = false;
            cube2 = false;
            cube3 = false;
            cube4 = false;
            isWin = false;
            i = 2;
            page_number = 2;
            isDamaged = false;
        }
        else
        {
            for_remove.SetActive(false);
            // Disabling this component stops Update and OnGUI, so none of the logic below runs in
            // free mode.
            this.gameObject.GetComponent<seven>().enabled = false;
            ApplicationModel.menu_level = 2;
        }
    }

    /// <summary>
    /// Builds a new interstitial for a fixed ad unit, starts loading it and arms ad_showed so the
    /// next end screen tries to show it.
    /// </summary>
    private void RequestInterstitial()
    {
        interstitial = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/NNNNNNNNNN");
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        ad_showed = true;
    }
    /// <summary>
    /// When five is set, it shows the Google interstitial if it has loaded and then requests the
    /// next one. When six is set, it raises the static appodeal_show.show_appo flag instead.
    /// </summary>
    void ShowInterstitial()
    {
        if (five)
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                RequestInterstitial();
            }
            else
            {
                print("Interstitial is not ready yet.");
            }
        }
        if (six)
        {
            ad_showed = true;
            appodeal_show.show_appo = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Audio plays only on the start screen and during play; every other level mutes it. The
        // spawn hold keeps resetting the pose and velocities each frame for just over one second,
        // so the car settles before physics takes over.
        if ((ApplicationModel.menu_level == 1) || (ApplicationModel.menu_level == 2))
        {
            Turn_on_audio();
            if (start_timer_for_init == true)
            {
                mc.GetComponent<Rigidbody>().isKinematic = true;
                // Spawn pose. It is 0.03 lower on y than the pose inicialize uses, so the car
                // drops that little distance when the hold begins.
                mc.transform.position = new Vector3(137.49f, 1.27f, 77.74f);
                mc.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                mc.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
                mc.GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, 0f, 0f);
                timer_for_init += Time.deltaTime;
                if (timer_for_init > 1f)
                {
                    timer_for_init = 0f;
                    start_timer_for_init = false;
                    mc.GetComponent<Rigidbody>().isKinematic = false;
                }
            }
        }
        else
            Turn_off_audio();


        if (ApplicationModel.menu_level == 1)
        {
            // Start-screen loop: the camera is pinned to its start pose and the car jumps between
            // two poses. For example, with timer at 1.4 the car sits at the fixed spot; once timer
            // passes 2 it resets and the next frames use init_car_place.
            mc.GetComponent<Rigidbody>().isKinematic = true;
            transform.position = inicial_cam_pos;
            transform.eulerAngles = inicial_cam_rot;
            timer += Time.deltaTime;
            if (timer < 1f)
            {
                mc.transform.position = init_car_place;
                mc.transform.eulerAngles = init_car_rotation;
            }
            else
            {
                mc.transform.position = new Vector3(202.4f, 0.28f, 20.91f);
                mc.transform.eulerAngles = new Vector3(0f, -90f, 0f);
                if (timer > 2f)
                {
                    timer = 0f;
                }
            }
        }
        // Live play: a pending restrict starts a fresh round, the countdown runs, and the cube
        // flags and angle decide a win.
        if (ApplicationModel.menu_level == 2)
        {

            if (restrict == true)
            {
                inicialize();
                message = "Let's park this car!";
                isImortantMessage = true;
                MessTime = 6f;
                restrict = false;
            }
                      
            mc.GetComponent<Rigidbody>().isKinematic = false;
            // A negative timeLeft ends the round on the next check below. For example, with
            // GameTime 240 this happens just after 240 seconds of unpaused play.
            timeLeft -= Time.deltaTime;
            if (timeLeft < 0f)
            {
                isTimeOver = true;
            }

            // The -1 floor keeps MessTime from shrinking forever, since Show_time only checks it
            // against 0 and 1.
            if (MessTime > -1)
            {
                MessTime -= Time.deltaTime;
            }

            if (check_reverse == true)
            {
                // Every marker must be touched; for reverse levels the car must also face within
                // 110 degrees of target. For example, an angle of 150 leaves isWin false even with
                // all four flags set.
                if (cube1 && cube2 && cube3 && cube4 && (angleBetween < 110f))
                {
                    isWin = true;
                }
            }
            else
            {
                if (cube1 && cube2 && cube3 && cube4)
                {
                    isWin = true;
                }
            }



            check_position_car();

            // The HUD and dashboard are switched on every frame and then off again in the same
            // frame if the pause menu is open.
            GUIS.gameObject.SetActive(true);
            mc.GetComponentInChildren<DashBoard>().GetComponent<DashBoard>().enabled = true;

            if (show_menu == true)
            {
                GUIS.gameObject.SetActive(false);
                mc.GetComponentInChildren<DashBoard>().GetComponent<DashBoard>().enabled = false;
                Turn_off_audio();
            }
        }
        else
        {
            GUIS.gameObject.SetActive(false);
            mc.GetComponentInChildren<DashBoard>().GetComponent<DashBoard>().enabled = false;
        }

        // Any ending freezes time and moves to the result screen. The != 4 guard stops a flag left
        // set from dragging the level picker back to level 3.
        if (isDamaged == true || isTimeOver == true || isWin == true)
        {
            if (ApplicationModel.menu_level != 4)
            {
                ApplicationModel.menu_level = 3;
                Time.timeScale = 0f;
            }
        }
    }
    /// <summary>
    /// Draws the debug angle box and then the GUI for the current menu level. In play, angleBetween
    /// is computed here from the car to target, so Update uses the value from the previous GUI
    /// pass.
    /// </summary>
    void OnGUI()
    {
        GUI.Box(new Rect(200f, 200f, 300f, 30f), "  " + angleBetween.ToString() + " ");

        if (ApplicationModel.menu_level == 1)
        {
            Show_menu();
        }

        if (ApplicationModel.menu_level == 2)
        {

            Vector3 targetDir = target.position - mc.transform.position;
            angleBetween = Vector3.Angle(mc.transform.forward, targetDir);


            Show_time();
            if (show_menu == false)
            {

                // Pause button: it sets show_menu and mutes audio; the branch below then freezes
                // time and draws the Resume menu.
                if (GUI.Button(new Rect(0f, 0f, scale_widht(90), scale_widht(90)), string.Empty, style))
                {
                    show_menu = true;
                    AudioListener.volume = 0f;
                    AudioListener.pause = true;
                }

                // The button sits 95 reference pixels from the right edge and is square, because
                // both sides use scale_widht(90).
                if (GUI.Button(new Rect(Screen.width - scale_widht(95), scale_height(5), scale_widht(90), scale_widht(90)), string.Empty, style_camera))
                {
                    i += 1;
                    GetComponent<CarCamerasController>().change_view();
                }
            }
            // show_win_lose_menu sees menu_level 2 here and offers Resume instead of Replay.
            if (show_menu == true)
            {
                Time.timeScale = 0f;
                show_win_lose_menu();
            }
        }

        if ((ApplicationModel.menu_level == 3))
        {
            show_win_lose_menu();
        }

        if ((ApplicationModel.menu_level == 4))
        {
            show_main_menu();
        }

    }
    /// <summary>
    /// Start screen: a title strip at the top and three stacked buttons in a group at the bottom.
    /// Accept starts a round, "Other Levels" opens the picker and Exit quits. Both of the last two
    /// write any pending best time first.
    /// </summary>
    void Show_menu()
    {
        GUIStyle labelstyle;
        labelstyle = new GUIStyle(GUI.skin.button);
        labelstyle.fontSize = scale_widht(36);
        Font down_font = (Font)Resources.Load("Fonts/comic", typeof(Font));
        labelstyle.font = down_font;
        labelstyle.normal.textColor = Color.green;
        labelstyle.hover.textColor = Color.green;
        labelstyle.alignment = TextAnchor.UpperCenter;
        int groupWidth = scale_widht(600);
        int groupHeight = scale_height(340);
        float left = (Screen.width - groupWidth) / 2f;
        // Dividing by 1 keeps the group bottom-aligned. For example, at 1366x730 groupHeight is
        // 340, so top is 390.
        float top = ((Screen.height - groupHeight) / 1);

        string text = string.Empty;


        string title = string.Empty;

        text = "Accept challenge!";
        title = "Drive&Park";

        GUI.BeginGroup(new Rect(left, 0f, groupWidth, groupHeight));
        labelstyle.fontSize = scale_widht(36);
        GUI.Box(new Rect(0f, scale_height(5), groupWidth, scale_height(50)), string.Empty, labelstyle);

        // The title boxes use fixed 50-pixel heights while the first box uses scaled ones, so on
        // screens other than 1366x730 they no longer line up exactly.
        GUI.Box(new Rect(0f, 5, groupWidth, 50), string.Empty, labelstyle);
        GUI.Box(new Rect(0f, 5, groupWidth, 50), title, labelstyle);

        labelstyle.normal.textColor = Color.green;
        labelstyle.hover.textColor = Color.green;
        labelstyle.fontSize = scale_widht(55);
        GUI.EndGroup();

        // Each Box is drawn under a Button with the same rect and style, which stacks the same
        // background twice.
        GUI.BeginGroup(new Rect(left, top, groupWidth, groupHeight));

        GUI.Box(new Rect(scale_widht(10), scale_height(80), groupWidth - scale_widht(20), scale_height(80)), text, labelstyle);
        if (GUI.Button(new Rect(scale_widht(10), scale_height(80), groupWidth - scale_widht(20), scale_height(80)), text, labelstyle))
        {
            ApplicationModel.menu_level = 2;
            inicialize(); 
        }

        labelstyle.normal.textColor = Color.white;
        labelstyle.hover.textColor = Color.white;

        GUI.Box(new Rect(scale_widht(10), scale_height(170), groupWidth - scale_widht(20), scale_height(80)), string.Empty, labelstyle);
        if (GUI.Button(new Rect(scale_widht(10), scale_height(170), groupWidth - scale_widht(20), scale_height(80)), "Other Levels", labelstyle))
        {
            ApplicationModel.menu_level = 4;
            // A pending result is saved only for the level flag that is set, and then cleared so
            // it is not written again.
            if (update_result == true)
            {
                if (five == true)
                {
                    PlayerPrefs.SetInt("timeLeft5", result_final);
                }
                if (six == true)
                {
                    PlayerPrefs.SetInt("timeLeft6", result_final);
                }
                update_result = false;
            }
        }

        GUI.Box(new Rect(scale_widht(10), scale_height(260), groupWidth - scale_widht(20), scale_height(80)), "Exit", labelstyle);
        if (GUI.Button(new Rect(scale_widht(10), scale_height(260), groupWidth - scale_widht(20), scale_height(80)), "Exit", labelstyle))
        {
            if (update_result == true)
            {
                if (five == true)
                {
                    PlayerPrefs.SetInt("timeLeft5", result_final);
                }
                if (six == true)
                {
                    PlayerPrefs.SetInt("timeLeft6", result_final);
                }
                update_result = false;
            }
            Application.Quit();
        }
        GUI.EndGroup();
    }

    /// <summary>
    /// Level picker: it loads the six stored best times, then draws one of two pages of three
    /// screenshot buttons with scene loads, plus a NEXT or BACK toggle.
    /// </summary>
    void show_main_menu()
    {

        string time_finish1 = "-";
        string time_finish2 = "-";
        string time_finish3 = "-";
        string time_finish4 = "-";
        string time_finish5 = "-";
        string time_finish6 = "-";
        string title = "Choose the level:";
        // A stored 0 means no record, so the label stays "-"; any other value is shown in seconds,
        // for example 57 becomes "57s".
        if (PlayerPrefs.GetInt("timeLeft1") == 0)
        {
        }
        else
        {
            time_finish1 = PlayerPrefs.GetInt("timeLeft1") + "s";
        }

        if (PlayerPrefs.GetInt("timeLeft2") == 0)
        {
        }
        else
        {
            time_finish2 = PlayerPrefs.GetInt("timeLeft2") + "s";
        }
        if (PlayerPrefs.GetInt("timeLeft3") == 0)
        {
        }
        else
        {
            time_finish3 = PlayerPrefs.GetInt("timeLeft3") + "s";
        }
        if (PlayerPrefs.GetInt("timeLeft4") == 0)
        {
        }
        else
        {
            time_finish4 = PlayerPrefs.GetInt("timeLeft4") + "s";
        }

        if (PlayerPrefs.GetInt("timeLeft5") == 0)
        {
        }
        else
        {
            time_finish5 = PlayerPrefs.GetInt("timeLeft5") + "s";
        }
        if (PlayerPrefs.GetInt("timeLeft6") == 0)
        {
        }
        else
        {
            time_finish6 = PlayerPrefs.GetInt("timeLeft6") + "s";
        }

        GUIStyle labelstyle;
        labelstyle = new GUIStyle(GUI.skin.button);
        labelstyle.fontSize = 36;
        Font down_font = (Font)Resources.Load("Fonts/comic", typeof(Font));
        labelstyle.font = down_font;

        labelstyle.normal.textColor = Color.green;
        labelstyle.hover.textColor = Color.green;
        labelstyle.alignment = TextAnchor.UpperCenter;
        labelstyle.fontSize = 55;

        if (menu2_3 == true)
        {
            title = "Loading...";
            labelstyle.normal.textColor = Color.red;
            labelstyle.hover.textColor = Color.red;
        }

            // The empty boxes are drawn several times over the full screen so the semi-transparent
            // skin builds up an opaque backdrop; the last one carries the title.
            GUI.Box(new Rect(0f, 10, Screen.width, Screen.height), string.Empty, labelstyle);
            GUI.Box(new Rect(0f, 10, Screen.width, Screen.height), string.Empty, labelstyle);
            GUI.Box(new Rect(0f, 10, Screen.width, Screen.height), string.Empty, labelstyle);
            GUI.Box(new Rect(0f, 10, Screen.width, Screen.height), string.Empty, labelstyle);
            GUI.Box(new Rect(0f, 10, Screen.width, Screen.height), string.Empty, labelstyle);
            GUI.Box(new Rect(0f, 10, Screen.width, Screen.height), string.Empty, labelstyle);
            GUI.Box(new Rect(0f, 10, Screen.width, Screen.height), title, labelstyle);

            labelstyle.fontSize = 36;
            labelstyle.normal.textColor = Color.white;
            labelstyle.hover.textColor = Color.white;

            // GUI.backgroundColor stays in effect for the rest of this OnGUI pass, so the later
            // buttons are tinted too.
            GUI.backgroundColor = Color.yellow;

            if (page_number == 1) {
                if (GUI.Button(new Rect(0, 80, Screen.width / 3 - 10, Screen.height), new GUIContent(string.Empty, scr_1, "hint"))) {
                    // Choosing the scene that is already loaded clears ApplicationModel.menu_3 and
                    // ApplicationModel.load instead of reloading. Otherwise time is restored to 1
                    // first, because the picker is usually reached with time frozen at 0.
                    if (Application.loadedLevelName == "secondScene")
                    {
                        ApplicationModel.menu_3 = false;
                        ApplicationModel.load = false;
                    }
                    else
                    {
                        ApplicationModel.menu_3 = false;
                        menu2_3 = true;
                        Time.timeScale = 1f;
                        Application.LoadLevel("secondScene");
                    }
                }
                if (GUI.Button(new Rect(Screen.width / 3 + 5, 80, Screen.width / 3 - 10, Screen.height), new GUIContent(string.Empty, scr_2, "hint")))
                {
                    if (Application.loadedLevelName == "unitycar222")
                    {
                        ApplicationModel.menu_3 = false;
                        ApplicationModel.load = false;
                    }
                    else
                    {
                        menu2_3 = true;
                        Time.timeScale = 1f;
                        ApplicationModel.menu_3 = false;
                        Application.LoadLevel("unitycar222");
                    }
                }
                if (GUI.Button(new Rect((2 * Screen.width / 3) + 5, 80, Screen.width / 3 - 10, Screen.height), new GUIContent(string.Empty, scr_3, "hint")))
                {
                    if (Application.loadedLevelName == "third")
                    {
                        ApplicationModel.menu_3 = false;
                        ApplicationModel.load = false;
                    }
                    else
                    {
                        menu2_3 = true;
                        Time.timeScale = 1f;
                        ApplicationModel.menu_3 = false;
                        Application.LoadLevel("third");
                    }
                }
                GUI.Box(new Rect(0, 80, Screen.width / 3 - 10, 60), "Parallel parking", labelstyle);
                GUI.Box(new Rect(Screen.width / 3 + 5, 80, Screen.width / 3 - 10, 60), "Reverse parking", labelstyle);
                GUI.Box(new Rect((2 * Screen.width / 3) + 5, 80, Screen.width / 3 - 10, 60), "Truck parking", labelstyle);
                labelstyle.fontSize = 26;
                labelstyle.normal.textColor = Color.white;
                labelstyle.hover.textColor = Color.white;

            
            GUI.backgroundColor = Color.red;

            // The records on this page are shown in the order time_finish2, time_finish1,
            // time_finish3 from left to right.
            GUI.Box(new Rect(0f, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish2 + "", labelstyle);
            GUI.Box(new Rect(Screen.width / 3 + 5, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish1 + "", labelstyle);
            GUI.Box(new Rect((2 * Screen.width / 3) + 5, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish3 + "", labelstyle);
            free_mode2.fontSize = scale_widht(38);

            }
            else
            {
                var free_mode_x = Screen.width - scale_widht(230);
                if (GUI.Button(new Rect(free_mode_x, 10, scale_widht(230), scale_height(60)), "FREE MODE", free_mode2))
                {
                    ApplicationModel.menu_3 = false;
                    Time.timeScale = 1f;
                    menu2_3 = true;
                    Application.LoadLevel("free_mode");
                }

                if (GUI.Button(new Rect(0, 80, Screen.width / 3 - 10, Screen.height), new GUIContent(string.Empty, scr_4, "hint")))
                {
                    ApplicationModel.menu_3 = false;
                    Time.timeScale = 1f;
                    menu2_3 = true;
                    Application.LoadLevel("truck_in_city");
                }

                if (GUI.Button(new Rect(Screen.width / 3 + 5, 80, Screen.width / 3 - 10, Screen.height), new GUIContent(string.Empty, scr_6, "hint")))
                {
                    // Reselecting scene "5" while it is loaded returns to this level's start
                    // screen (menu_level 1) instead of reloading.
                    if (Application.loadedLevelName == "5")
                    {
                        ApplicationModel.menu_level = 1;
                        ApplicationModel.load = false;
                    }
                    else
                    {
                        ApplicationModel.menu_3 = false;
                        Time.timeScale = 1f;
                        menu2_3 = true;
                        Application.LoadLevel("5");
                    }
                }
                if (GUI.Button(new Rect((2 * Screen.width / 3) + 5, 80, Screen.width / 3 - 10, Screen.height), new GUIContent(string.Empty, scr_5, "hint")))
                {
                    menu2_3 = true;
                        Time.timeScale = 1f;
                        ApplicationModel.menu_3 = false;
                        Application.LoadLevel("6");
                }
                GUI.Box(new Rect(0, 80, Screen.width / 3 - 10, 60), "Truck in City", labelstyle);
                GUI.Box(new Rect(Screen.width / 3 + 5, 80, Screen.width / 3 - 10, 60), "Sport Car", labelstyle);
                GUI.Box(new Rect((2 * Screen.width / 3) + 5, 80, Screen.width / 3 - 10, 60), "Turn & Park", labelstyle);
                labelstyle.fontSize = 26;
                labelstyle.normal.textColor = Color.white;
                labelstyle.hover.textColor = Color.white;

                GUI.backgroundColor = Color.red;

                GUI.Box(new Rect(0f, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish4 + "", labelstyle);
                GUI.Box(new Rect(Screen.width / 3 + 5, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish5 + "", labelstyle);
                GUI.Box(new Rect((2 * Screen.width / 3) + 5, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish6 + "", labelstyle);

        }

        // On page 1 the toggle reads NEXT at the right edge; on page 2 it reads BACK at x 0.
        // Pressing it flips page_number, and the new page is drawn on the next OnGUI pass.
        string text_for_button = string.Empty;
            float next_x = 10f;
            if (page_number == 1)
            {
                text_for_button = "NEXT";
                next_x = Screen.width - scale_widht(220);
            }
            if (page_number == 2)
            {
                text_for_button = "BACK";
                next_x = 0;
            }
            free_mode2.fontSize = scale_widht(38);
            if (GUI.Button(new Rect(next_x, 10, scale_widht(220), scale_height(60)), text_for_button, free_mode2))
            {
                if (text_for_button == "NEXT")
                {
                    page_number = 2;
                }
                if (text_for_button == "BACK")
                {
                    page_number = 1;
                }
                Debug.Log(string.Empty + page_number);
            }
        
    
    }

    /// <summary>
    /// Resets a round: it arms the ad, places the car at spawn with every velocity, drivetrain and
    /// wheel value zeroed, switches to camera view 2, refills the timer, clears the end flags and
    /// cube flags, and writes any pending best time. It also sets menu_level 2 and time scale 1, so
    /// it can be called from any menu.
    /// </summary>
    void inicialize()
    {
        if (five == true)
        {
            RequestInterstitial();
        }
        if (six == true)
        {
            ad_showed = true;
        }

        // Setting this hands the car to Update's spawn hold, which keeps it kinematic for about a
        // second even though this method releases it at the end.
        start_timer_for_init = true;
        mc.transform.position = new Vector3(137.49f, 1.3f, 77.74f);
        mc.transform.eulerAngles = new Vector3(0f, 180, 0);
        mc.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
        mc.GetComponent<Rigidbody>().isKinematic = true;
        mc.GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, 0f, 0f);
        mc.GetComponent<Drivetrain>().velo = 0;
        mc.GetComponent<Drivetrain>().wheelTireVelo = 0;
        mc.GetComponent<Drivetrain>().drivetrainInertia = 0;
        mc.GetComponent<MobileCarController>().steeringWheelsteerAngle = 0;
        mc.GetComponent<Drivetrain>().gear = 2;
        GetComponent<CarCamerasController>().i = 2;
        GetComponent<CarCamerasController>().change_view();
        cam_pos1 = true;
        timeLeft = GameTime;
        message = m0;
        ApplicationModel.menu_level = 2;
        Time.timeScale = 1f;
        isDamaged = false;
        isWin = false;
        isTimeOver = false;

        cube1 = false;
        cube2 = false;
        cube3 = false;
        cube4 = false;

        // FindChild looks only at direct children, so the car needs a "Wheels" child holding
        // WheelFL, WheelFR, WheelRR and WheelRL, or the lookup fails.
        GameObject Wheels = mc.transform.FindChild("Wheels").gameObject;
        GameObject front_Wheel_left = Wheels.transform.FindChild("WheelFL").gameObject;
        GameObject front_Wheel_right = Wheels.transform.FindChild("WheelFR").gameObject;
        GameObject back_Whell_right = Wheels.transform.FindChild("WheelRR").gameObject;
        GameObject back_Whell_left = Wheels.transform.FindChild("WheelRL").gameObject;

        mc.GetComponent<Drivetrain>().rotationalInertia = 0;
        mc.GetComponent<Drivetrain>().engineInertia = 1;

        front_Wheel_left.GetComponent<Wheel>().angularVelocity = 0;
        front_Wheel_right.GetComponent<Wheel>().angularVelocity = 0;
        back_Whell_right.GetComponent<Wheel>().angularVelocity = 0;
        back_Whell_left.GetComponent<Wheel>().angularVelocity = 0;
        front_Wheel_left.GetComponent<Wheel>().wheelVelo = Vector3.zero;
        front_Wheel_right.GetComponent<Wheel>().wheelVelo = Vector3.zero;
        back_Whell_right.GetComponent<Wheel>().wheelVelo = Vector3.zero;
        back_Whell_left.GetComponent<Wheel>().wheelVelo = Vector3.zero;

        mc.GetComponent<Rigidbody>().isKinematic = false;

        if (update_result == true)
        {
            if (five == true)
            {
                PlayerPrefs.SetInt("timeLeft5", result_final);
            }
            if (six == true)
            {
                PlayerPrefs.SetInt("timeLeft6", result_final);
            }
            update_result = false;
        }
    }

    /// <summary>
    /// Draws the message box and the countdown. An important message is drawn larger and a third of
    /// the way down the screen until its time runs low, and the box turns red in the last seconds.
    /// </summary>
    void Show_time()
    {
        GUIStyle labelstyle;
        labelstyle = new GUIStyle(GUI.skin.button);
        labelstyle.fontSize = scale_widht(36);
        Font down_font = (Font)Resources.Load("Fonts/comic", typeof(Font));
        labelstyle.font = down_font;
        // The first labelstyle built above is replaced a few lines below, so only the font load
        // and layout values carry over.
        int groupWidth = 420;
        float left = ((Screen.width - groupWidth) / 2f);
        int groupHeight = 50;

        float top = 0;
        labelstyle = new GUIStyle(GUI.skin.button);
        labelstyle.fontSize = 20;
        labelstyle.normal.textColor = Color.green;
        labelstyle.hover.textColor = Color.green;
        if (color == "red")
        {
            labelstyle.normal.textColor = Color.red;
            labelstyle.hover.textColor = Color.red;
        }
        if (color == "green")
        {
            labelstyle.normal.textColor = Color.green;
            labelstyle.hover.textColor = Color.green;
        }

        down_font = (Font)Resources.Load("Fonts/comic", typeof(Font));
        labelstyle.font = down_font;
        labelstyle.fontSize = 25;

        if (isImortantMessage == true && MessTime > 0)
        {
            // message2 remembers the last message that finished its enlarged display, so the same
            // text is not enlarged again. Once MessTime falls to 1 second or less, the message
            // drops back to the top box.
            if (message != message2)
            {
                labelstyle.fontSize = 35;
                groupWidth = 540;
                left = ((Screen.width - groupWidth) / 2f);
                top = ((Screen.height - groupHeight) / 3f);
                if (MessTime <= 1f)
                {
                    MessTime = 0;
                    isImortantMessage = false;
                    message2 = message;
                }
            }
        }
        labelstyle.alignment = TextAnchor.UpperCenter;
        // The backing box is drawn only for ordinary messages; an important message gets a single
        // box.
        if (isImortantMessage == false)
        {
            GUI.Box(new Rect(left, top, groupWidth, groupHeight), string.Empty, labelstyle);
        }

        GUI.Box(new Rect(left, top, groupWidth, groupHeight), message, labelstyle);

        labelstyle.normal.textColor = Color.red;
        labelstyle.hover.textColor = Color.red;

        labelstyle.fontSize = 30;
        left = ((Screen.width - groupWidth) / 2f);
        groupWidth = 200;
        left = ((Screen.width - groupWidth) / 2f);
        GUI.Box(new Rect(scale_widht(90), 5, groupWidth, scale_height(50)), string.Empty, labelstyle);

        // RoundToInt rounds to the nearest second, so a timeLeft of 239.6 reads "Left:240 s".
        GUI.Box(new Rect(scale_widht(90), 5, groupWidth, scale_height(50)), "Left:" + Mathf.RoundToInt(timeLeft) + " s", labelstyle);

        // The warning fires on every GUI pass while timeLeft is between 10 and 11, so MessTime
        // keeps being reset to 3 during that second.
        if (timeLeft < 11f && timeLeft > 10f)
        {
            message = "less than 10s left";
            isImortantMessage = true;
            MessTime = 3f;
            color = "red";
        }
    }
    /// <summary>
    /// Draws the result menu (level 3) or the pause menu (level 2). On a win it computes the
    /// elapsed time and compares it with the stored record, and its buttons replay or resume, open
    /// the picker, or quit while saving a pending best.
    /// </summary>
    void show_win_lose_menu()
    {
        // ad_showed is cleared after one call, so the interstitial is tried once per ending even
        // though this runs every GUI pass.
        if ((ApplicationModel.menu_level == 3)&&(ad_showed == true))
        {
            ShowInterstitial();
            ad_showed = false;
        }

        GUIStyle labelstyle;
        string endMessage = string.Empty;
        labelstyle = new GUIStyle(GUI.skin.button);
        labelstyle.fontSize = 20;
        labelstyle.normal.textColor = Color.green;
        labelstyle.hover.textColor = Color.green;
        labelstyle.alignment = TextAnchor.UpperCenter;
        int menu_width = 500;
        int menu_height = 420;
        int button_offset = 40;

        if (five == true) {
            message = "Park between Yellow and RED car";
        }
        if (six == true)
        {
            message = "Park between Yellow and ORANGE car";
        }

        if (isWin == true)
        {
            labelstyle.normal.textColor = Color.green;
            labelstyle.hover.textColor = Color.green;
            // Elapsed seconds are GameTime minus timeLeft, rounded. For example, 240 - 180.4 =
            // 59.6 gives 60. A stored 0 or a larger stored value makes 60 the pending best; this
            // is recomputed each pass but stays the same while time is frozen.
            if (five == true)
            {
                if (PlayerPrefs.GetInt("timeLeft5") == 0)
                {
                    result_final = Mathf.RoundToInt(GameTime - timeLeft);
                    endMessage = "You have done it in " + Mathf.RoundToInt(GameTime - timeLeft) + "s";
                    update_result = true;
                }
                else if (PlayerPrefs.GetInt("timeLeft5") > Mathf.RoundToInt(GameTime - timeLeft))
                {
                    endMessage = "You have done it faster! \n Your new time is " + Mathf.RoundToInt(GameTime - timeLeft) + "s";
                    update_result = true;
                    result_final = Mathf.RoundToInt(GameTime - timeLeft);
                }
                else if (PlayerPrefs.GetInt("timeLeft5") <= Mathf.RoundToInt(GameTime - timeLeft))
                {
                    endMessage = "You have done it in " + Mathf.RoundToInt(GameTime - timeLeft) + "s" + "\n Your best result is  " + PlayerPrefs.GetInt("timeLeft5") + "s";
                }
            }
            if (six == true)
            {
                if (PlayerPrefs.GetInt("timeLeft6") == 0)
                {
                    result_final = Mathf.RoundToInt(GameTime - timeLeft);
                    endMessage = "You have done it in " + Mathf.RoundToInt(GameTime - timeLeft) + "s";
                    update_result = true;
                }
                else if (PlayerPrefs.GetInt("timeLeft6") > Mathf.RoundToInt(GameTime - timeLeft))
                {
                    endMessage = "You have done it faster! \n Your new time is " + Mathf.RoundToInt(GameTime - timeLeft) + "s";
                    update_result = true;
                    result_final = Mathf.RoundToInt(GameTime - timeLeft);
                }
                else if (PlayerPrefs.GetInt("timeLeft6") <= Mathf.RoundToInt(GameTime - timeLeft))
                {
                    endMessage = "You have done it in " + Mathf.RoundToInt(GameTime - timeLeft) + "s" + "\n Your best result is  " + PlayerPrefs.GetInt("timeLeft6") + "s";
                }
            }
        }

        float menu_left = (Screen.width - menu_width) / 2f;
        float menu_top = (Screen.height - menu_height) / 2f;
        GUI.BeginGroup(new Rect(menu_left, menu_top, menu_width, menu_height));


        GUI.Box(new Rect(0f, 0f, menu_width, menu_height), string.Empty, labelstyle);
        GUI.Box(new Rect(0f, 0f, menu_width, menu_height), string.Empty, labelstyle);
        GUI.Box(new Rect(0f, 0f, menu_width, menu_height), string.Empty, labelstyle);

        labelstyle.fontSize = scale_widht(60);

        // Later checks override earlier ones, so when both failure flags are set, "Time is Over"
        // replaces "Car Damaged".
        if (ApplicationModel.menu_level != 2)
        {
            if (isDamaged == true)
            {
                labelstyle.normal.textColor = Color.red;
                labelstyle.hover.textColor = Color.red;
                endMessage = "Car Damaged";
            }
            if (isTimeOver == true)
            {
                labelstyle.normal.textColor = Color.red;
                labelstyle.hover.textColor = Color.red;
                endMessage = "Time is Over";
            }

            if (isWin == true)
            {
                labelstyle.fontSize = scale_widht(40);
            }
            GUI.Box(new Rect(0f, 0f, menu_width, menu_height), endMessage, labelstyle);

            labelstyle.fontSize = scale_widht(60);
            // Replay turns audio back on and calls inicialize, which saves any pending best and
            // restarts the round in place.
            if (GUI.Button(new Rect(10f, 100 + button_offset, menu_width - 20, 90f), "Replay", labelstyle))
            {

                AudioListener.volume = 1f;
                AudioListener.pause = false;
                inicialize();

            }
        }
        else
        {
            labelstyle.fontSize = scale_widht(70);
            if (GUI.Button(new Rect(10f, 100 + button_offset, menu_width - 20, 90f), "Resume", labelstyle))
            {
                AudioListener.volume = 1f;
                AudioListener.pause = false;
                // Resume only clears the pause flag and restores time; the round keeps its timer
                // and flags.
                show_menu = false;
                Time.timeScale = 1f;
            }
        }
        labelstyle.fontSize = scale_widht(50);

        labelstyle.normal.textColor = Color.white;
        labelstyle.hover.textColor = Color.white;

        // Time is set back to 1 because the picker's scene loads expect normal time.
        if (GUI.Button(new Rect(10f, 210 + button_offset, menu_width - 20, 70f), "Other Levels", labelstyle))
        {
            Time.timeScale = 1f;
            ApplicationModel.menu_level = 4;
            show_menu = false;
            if (update_result == true)
            {
                if (five == true)
                {
                    PlayerPrefs.SetInt("timeLeft5", result_final);
                }
                if (six == true)
                {
                    PlayerPrefs.SetInt("timeLeft6", result_final);
                }
                update_result = false;
            }
        }

        if (GUI.Button(new Rect(120f, 300 + button_offset, menu_width - 220, 70f), "Exit", labelstyle))
        {
            if (update_result == true)
            {
                if (five == true)
                {
                    PlayerPrefs.SetInt("timeLeft5", result_final);
                }
                if (six == true)
                {
                    PlayerPrefs.SetInt("timeLeft6", result_final);
                }
                update_result = false;
            }
            Application.Quit();
        }


        GUI.EndGroup();
    }

    /// <summary>
    /// Turns the cube flags into on-screen guidance. With check_reverse, touching any marker while
    /// the angle is above 110 shows m1. Otherwise the light and text objects show only while no
    /// marker is touched, and set patterns of touched markers pick m2 to m6.
    /// </summary>
    void check_position_car()
    {
        if (check_reverse == false)
        {
            // Pinning the angle to 100 keeps the wrong-direction branch and the win check in
            // Update from ever rejecting the car on non-reverse levels.
            angleBetween = 100;
        }
        if ((cube1 == true || cube2 == true || cube3 == true || cube4 == true) && (angleBetween > 110f))
        {
            if (check_reverse == true)
            {
                message = m1;
                MessTime = 5f;
                isImortantMessage = true;
            }
        }
        else
        {
            if (cube1 == true || cube2 == true || cube3 == true || cube4 == true)
            {
                light.gameObject.SetActive(false);
                text.gameObject.SetActive(false);
            }
            else
            {
                light.gameObject.SetActive(true);
                text.gameObject.SetActive(true);
            }

            // Each two-marker pattern refreshes MessTime to 3 on every frame it holds, so its
            // message stays enlarged while the car stays in that spot.
            if (cube1 == true && cube2 == false && cube3 == false && cube4 == true)
            {
                message = m2;
                color = "red";
                isImortantMessage = true;
                MessTime = 3f;
            }

            if (cube1 == false && cube2 == true && cube3 == true && cube4 == false)
            {
                message = m3;
                color = "green";
                isImortantMessage = true;
                MessTime = 3f;
            }

            if(cube1 == false && cube2 == false && cube3 == true && cube4 == true)
            {
                message = m4;
                color = "green";
                isImortantMessage = true;
                MessTime = 3f;
            }

            if (cube1 == true && cube2 == true && cube3 == false && cube4 == false)
            {
                message = m5;
                color = "green";
                isImortantMessage = true;
                MessTime = 3f;
            }

            // Three touched markers or a diagonal pair show m6 without changing MessTime. All four
            // touched matches none of these patterns and leaves the message as it was.
            if ((cube1 == false && cube2 == true && cube3 == true && cube4 == true)||
                (cube1 == true && cube2 == false && cube3 == true && cube4 == true) ||
                (cube1 == true && cube2 == true && cube3 == false && cube4 == true) ||
                (cube1 == true && cube2 == true && cube3 == true && cube4 == false)||
                (cube1 == false && cube2 == true && cube3 == false && cube4 == true)||
                (cube1 == true && cube2 == false && cube3 == true && cube4 == false))
            {
                message = m6;
                color = "green";
                isImortantMessage = true;
            }
        }
    }
    /// <summary>
    /// AudioListener settings are global, so these two methods mute or restore every sound in the
    /// scene.
    /// </summary>
    void Turn_on_audio()
    {
        AudioListener.volume = 1f;
        AudioListener.pause = false;
    }
    void Turn_off_audio()
    {
        AudioListener.volume = 0f;
        AudioListener.pause = true;
    }

    /// <summary>
    /// Scales a width given for a 1366-wide reference screen using integer math that truncates. For
    /// example, 90 on a 1920-wide screen gives 172800 / 1366 = 126.
    /// </summary>
    int scale_widht(int input)
    {
        return Screen.width * input / 1366;
    }
    /// <summary>
    /// Scales a height given for a 730-high reference screen, truncating the result. For example,
    /// 60 on a 1080-high screen gives 64800 / 730 = 88.
    /// </summary>
    int scale_height(int input)
    {
        return Screen.height * input / 730;
    }
}

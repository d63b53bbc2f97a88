/*
 * Drives a CarCameras component on the same object. It picks a camera mode by index, fills
 * CarCameras' target, distance, height and angles for that mode, and switches modes from the C
 * key, from change_view and from a reverse signal. Awake caches the CarCameras component and, in
 * the three parking scenes, the spotlights and layout; Start then picks each scene's first camera
 * through SetCamera, so Start depends on Awake having run. In those three scenes Update watches
 * light2 to swap to camera 4 and flash spotlights while it is active, and it restores the earlier
 * camera when light2 turns off. OnGUI draws the start overlay and a two-page level picker that
 * loads scenes. Shared state runs through the index i, the guiB, resume_text and menu2_3 flags,
 * and the ApplicationModel flags that both Update and OnGUI read and write.
 */
using UnityEngine;
/// <summary>
/// camera controller provides basic controller for cameras,
/// </summary>
/// 
public class CarCamerasController : MonoBehaviour
{
    // parent car
    public GameObject activator;
    /// <summary>
    /// Cached in Awake from the same GameObject. Every SetCamera branch and Update write straight
    /// into its fields, so a missing CarCameras component makes Start throw.
    /// </summary>
    private CarCameras carCameras;
    /// <summary>
    /// Per-axis sums built by FindMaxBoundingSize. They are reset at the start of each call, so
    /// they only hold the last measured target.
    /// </summary>
    float sizex = 0.0f;
    float sizey = 0.0f;
    float sizez = 0.0f;
    [HideInInspector]
    public float externalSizex = 0.0f;
    [HideInInspector]
    public float externalSizey = 0.0f;
    [HideInInspector]
    public float externalSizez = 0.0f;
    /// <summary>
    /// Current camera index. SetCamera overwrites it on every call; the C key cycles it through 1
    /// to 5 and change_view through 2 to 4.
    /// </summary>
    public int i = 0;
    int i2 = 0;

    /// <summary>
    /// Index saved when reverse mode starts and handed back to SetCamera when light2 turns off.
    /// </summary>
    int camera_before_reverse = 0;
    /// <summary>
    /// Frame counter for the spotlight flash in scene2. It runs from 0 to 21 and then wraps.
    /// </summary>
    int flash_frames = 0;
    /// <summary>
    /// reverse arms the switch into the reverse camera, and reverse2 marks a switch waiting to be
    /// restored. Together they make each on or off change of light2 act once instead of every
    /// frame.
    /// </summary>
    bool reverse = false;
    bool reverse2 = false;
    public GUITexture change;
    /// <summary>
    /// Hit-tested against touches in Update to reopen the overlay. When it is null, that touch path
    /// does nothing.
    /// </summary>
    public GUITexture MENU;
    /// <summary>
    /// Its active state is the reverse signal that Update reads each frame.
    /// </summary>
    public GameObject light2;
    public Light LF1;
    public Light LF2;
    public Light LF3;
    public Light LF4;
    public Light LF5;
    public Light LF6;
    public GUIStyle free_mode;
    public GUIStyle free_mode2;
    public float buttonWidth;
    public float buttonHeight;
    public float buttonX;
    public float buttonY;
    public bool LightEnabled;
    public bool guiB;
    /// <summary>
    /// Shown by Resume and hidden by Other Levels or a MENU touch. Update only checks touches while
    /// it is active.
    /// </summary>
    public GameObject firtly;
    /// <summary>
    /// While this object is inactive, Update forces carCameras.fixedLook on.
    /// </summary>
    public GameObject text;
    public bool camera_back;
    public Texture scr_1;
    public Texture scr_2;
    public Texture scr_3;
    public Texture scr_4;
    public Texture scr_5;
    public Texture scr_6;
    public GameObject PlayerCamera;
    public Texture customImage;
    /// <summary>
    /// 1 shows the three parking levels; 2 shows FREE MODE and three other levels. The NEXT/BACK
    /// button toggles it.
    /// </summary>
    int page_number;
    /// <summary>
    /// Set just before a scene load from the level picker. The picker then keeps drawing with a red
    /// Loading... caption, and the start overlay stays hidden.
    /// </summary>
    bool menu2_3;
    GUISkin guiSkin;
    Vector3 velocity;
    string scene1;
    string scene2;
    string scene3;
    /// <summary>
    /// Scene name compared in Start, SetCamera index 5 and change_view, where camera choices
    /// differ.
    /// </summary>
    string s_name = "truck_in_city";
    int timer;
    /// <summary>
    /// Runs after Awake, so carCameras is already cached; it selects the first camera for each
    /// scene by name. In s_name, "5" and "6" it leaves i at 2, so the next change_view step lands
    /// on 3. It unpauses audio in those scenes because Update's pause handling only covers the
    /// three parking scenes.
    /// </summary>
    void Start()
    {
        scene1 = "secondScene";
        scene2 = "unitycar222";
        scene3 = "third";
        page_number = 1;
        menu2_3=false;
        camera_back = false;
        guiB=true;
        resume_text = false;
        load = false;
        sizeLoad = 70;
        // The two car scenes start on the smooth-follow camera (index 3) and the truck scene on
        // the driver-view camera (index 2).
        if (Application.loadedLevelName == scene2)
        {
            SetCamera(3, carCameras.mtarget, false);
        }
        if (Application.loadedLevelName == scene1)
        {
            SetCamera(3, carCameras.mtarget, false);
        }
        if (Application.loadedLevelName == scene3)
        {
            SetCamera(2, carCameras.mtarget, false);
        }
        if (Application.loadedLevelName == "free_mode")
        {
            
            SetCamera(3, carCameras.mtarget, false);
            AudioListener.pause = false;
        }
        if (Application.loadedLevelName == s_name)
        {
           
            SetCamera(2, carCameras.mtarget, false);
            i = 2;
            AudioListener.pause = false;

        }
        // These two scenes only set the index and leave CarCameras as it is; no camera mode is
        // applied here.
        if (Application.loadedLevelName == "5")
        {

            i = 2;
            AudioListener.pause = false;

        }
        if (Application.loadedLevelName == "6")
        {

            i = 2;
            AudioListener.pause = false;

        }
    }

    /// <summary>
    /// Runs before Start and caches the CarCameras component that Start and every later call use.
    /// </summary>
    void Awake()
    {
        scene1 = "secondScene";
        scene2 = "unitycar222";
        scene3 = "third";
        carCameras = GetComponent<CarCameras>();
        // Only the three parking scenes use the spotlights, light2 and firtly that this block
        // touches.
        if (Application.loadedLevelName == scene1 || Application.loadedLevelName == scene2 || Application.loadedLevelName == scene3)
        {
            i4 = 0;
            
            // light2 starts off so Update begins in the not-reversed state. firtly stays hidden
            // until the overlay's Resume button shows it.
            light2.SetActive(false);
            firtly.SetActive(false);
            // GameObject.Find only returns active objects matching the exact name, so Spotlight1
            // to Spotlight6 must each be active here, or the GetComponent call throws on null.
            // These lookups replace any LF1 to LF6 values set in the Inspector.
            LF1 = GameObject.Find("Spotlight1").GetComponent<Light>();
            LF2 = GameObject.Find("Spotlight2").GetComponent<Light>();
            LF4 = GameObject.Find("Spotlight4").GetComponent<Light>();
            LF3 = GameObject.Find("Spotlight3").GetComponent<Light>();
            LF5 = GameObject.Find("Spotlight5").GetComponent<Light>();
            LF6 = GameObject.Find("Spotlight6").GetComponent<Light>();
            buttonWidth = 500;
            buttonHeight = 220;

            // Centres the panel horizontally and places it near the bottom. OnGUI recomputes these
            // from scaled sizes while the overlay shows. Example: on a 1366-wide screen, (1366 -
            // 500) / 2 = 433.
            buttonX = (Screen.width - buttonWidth) / 2;
            buttonY = (Screen.height - buttonHeight) / 1.1f;
        }
    }

    #region private methods
    /// <summary>
    /// Sums the world-space bounds size of each collider per axis, skipping colliders on the Wheel
    /// layer or carrying a FuelTank, and returns the largest padded axis. Example: bodies of (2, 1,
    /// 4) and (1, 1, 3) give sums (3, 2, 7), so with zero padding it returns 7. An empty array
    /// returns the largest of the three paddings.
    /// </summary>
    float FindMaxBoundingSize(Collider[] colliders)
    {
        sizex = 0.0f;
        sizey = 0.0f;
        sizez = 0.0f;
        if (colliders.Length != 0)
        {
            foreach (Collider col in colliders)
            {

                // NameToLayer returns -1 when no Wheel layer exists, and no collider's layer
                // matches that, so only the FuelTank test filters in that case.
                if (col.gameObject.layer != LayerMask.NameToLayer("Wheel") && col.transform.GetComponent<FuelTank>() == null)
                {
                    sizex += col.bounds.size.x;
                    sizey += col.bounds.size.y;
                    sizez += col.bounds.size.z;
                }
            }
            //you have your bound size 
        }

        // Padding is added per axis before the maximum is taken, so padding on a short axis can
        // make that axis the largest.
        return Mathf.Max(sizex + externalSizex, sizey + externalSizey, sizez + externalSizez);
    }
    #endregion
    /// <summary>
    /// Scales a size in proportion to Screen.width, so the input comes back unchanged on a
    /// 1366-wide screen; integer division truncates. Example: 220 on a 1920-wide screen gives 1920
    /// * 220 / 1366 = 309.
    /// </summary>
    int scale_widht(int input)
    {
        return (Screen.width * input ) / 1366;
    }
    /// <summary>
    /// Same as scale_widht, but measured against a height of 730. Example: 60 on a 1080-high screen
    /// gives 64800 / 730 = 88.
    /// </summary>
    int scale_height(int input)
    {
        return (Screen.height * input ) / 730;
    }
    /// <summary>
    /// Immediate-mode GUI, called several times per frame; all controls are rebuilt on each call
    /// and button clicks are handled inline. Only the three parking scenes draw anything. The level
    /// picker shows while ApplicationModel.menu_3 or menu2_3 is set; otherwise the start overlay
    /// shows while guiB is set.
    /// </summary>
    void OnGUI()
    {
        if(Application.loadedLevelName == scene1 || Application.loadedLevelName == scene2 ||Application.loadedLevelName == scene3)
        {
            GUI.backgroundColor = Color.black;
            if (ApplicationModel.menu_3 || menu2_3)
            {
                string time_finish1 = "-";
                string time_finish2 = "-";
                string time_finish3 = "-";
                string time_finish4 = "-";
                string time_finish5 = "-";
                string time_finish6 = "-";
                string text_box = "Choose the level:";
                // PlayerPrefs.GetInt returns 0 for a missing key, so an unset or zero best time
                // shows as a dash; any other value shows as seconds.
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
                // A new style is built on each call from the skin's button style, so changes to it
                // stay out of GUI.skin.
                GUIStyle menu_style = new GUIStyle(GUI.skin.button);
                menu_style.fontSize = 36;
                //... Load the Font from the Resources folder.
                Font font = (Font)Resources.Load("Fonts/comic", typeof(Font));

                //... Assign the font to the GUIStyle.
                menu_style.font = font;
                menu_style.normal.textColor = Color.green;
                menu_style.hover.textColor = Color.green;
                menu_style.alignment = TextAnchor.UpperCenter;


                menu_style.fontSize = 55;
                // Once a load has been requested, the heading turns red and reads Loading... while
                // the picker stays on screen.
                if (menu2_3)
                {
                    text_box = "Loading...";
                    menu_style.normal.textColor = Color.red;
                    menu_style.hover.textColor = Color.red;
                }


                // The same full-screen box is stacked seven times, and only the last one carries
                // the heading text.
                GUI.Box(new Rect(0, 10, Screen.width, Screen.height), string.Empty, menu_style);
                GUI.Box(new Rect(0, 10, Screen.width, Screen.height), string.Empty, menu_style);
                GUI.Box(new Rect(0, 10, Screen.width, Screen.height), string.Empty, menu_style);
                GUI.Box(new Rect(0, 10, Screen.width, Screen.height), string.Empty, menu_style);
                GUI.Box(new Rect(0, 10, Screen.width, Screen.height), string.Empty, menu_style);
                GUI.Box(new Rect(0, 10, Screen.width, Screen.height), string.Empty, menu_style);
                GUI.Box(new Rect(0, 10, Screen.width, Screen.height), text_box, menu_style);
                menu_style.fontSize = 36;
                menu_style.normal.textColor = Color.white;
                menu_style.hover.textColor = Color.white;
                GUI.backgroundColor = Color.yellow;
                // Page 1 lists the three parking scenes. Each thumbnail button spans about a third
                // of the width below the heading.
                if (page_number == 1)
                {
                    if (GUI.Button(new Rect(0, 80, Screen.width / 3 - 10, Screen.height), new GUIContent(string.Empty, scr_1, "hint")))
                    {
                        // Choosing the scene that is already loaded only closes the picker,
                        // without reloading. Any other choice shows Loading..., restores
                        // Time.timeScale to 1 and loads the scene; Time.timeScale is global and
                        // carries into the new scene.
                        if (Application.loadedLevelName == scene1)
                        {
                            ApplicationModel.menu_3 = false;
                            ApplicationModel.load = false;
                        }
                        else
                        {
                            ApplicationModel.menu_3 = false;
                            menu2_3 = true;
                            Time.timeScale = 1;
                            Application.LoadLevel(scene1);
                        }
                    }
                    if (GUI.Button(new Rect(Screen.width / 3 + 5, 80, Screen.width / 3 - 10, Screen.height), new GUIContent(string.Empty, scr_2, "hint")))
                    {
                        if (Application.loadedLevelName == scene2)
                        {
                            ApplicationModel.menu_3 = false;
                            ApplicationModel.load = false;
                        }
                        else
                        {
                            menu2_3 = true;
                            Time.timeScale = 1;
                            ApplicationModel.menu_3 = false;
                            Application.LoadLevel(scene2);
                        }
                    }
                    if (GUI.Button(new Rect(2 * Screen.width / 3 + 5, 80, Screen.width / 3 - 10, Screen.height), new GUIContent(string.Empty, scr_3, "hint")))
                    {
                        if (Application.loadedLevelName == scene3)
                        {
                            ApplicationModel.menu_3 = false;
                            ApplicationModel.load = false;
                            
                        }
                        else
                        {
                            menu2_3 = true;
                            Time.timeScale = 1;
                            ApplicationModel.menu_3 = false;
                            Application.LoadLevel(scene3);
                        }
                    }
                    // Captions and best-time boxes are drawn after the buttons, so IMGUI paints
                    // them on top of the thumbnails.
                    GUI.Box(new Rect(0, 80, Screen.width / 3 - 10, 60), "Parallel parking", menu_style);
                    GUI.Box(new Rect(Screen.width / 3 + 5, 80, Screen.width / 3 - 10, 60), "Reverse parking", menu_style);
                    GUI.Box(new Rect(2 * Screen.width / 3 + 5, 80, Screen.width / 3 - 10, 60), "Truck parking", menu_style);
                    menu_style.fontSize = 26;
                    menu_style.normal.textColor = Color.white;
                    menu_style.hover.textColor = Color.white;
                    GUI.backgroundColor = Color.red;
                    GUI.Box(new Rect(0, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish2 +string.Empty, menu_style);
                    GUI.Box(new Rect(Screen.width / 3 + 5, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish1 + string.Empty, menu_style);
                    GUI.Box(new Rect(2 * Screen.width / 3 + 5, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish3 + string.Empty, menu_style);
                    free_mode2.fontSize = scale_widht(38);
                }
                else
                {
                    // Page 2 puts FREE MODE at the top right. On this page the NEXT/BACK button
                    // sits at the top left, so the two don't overlap.
                    float new_pos_x_play = Screen.width - scale_widht(230);
                    if (GUI.Button(new Rect(new_pos_x_play, 10, scale_widht(230), scale_height(60)), "FREE MODE", free_mode2))
                    {
                        ApplicationModel.menu_3 = false;
                        Time.timeScale = 1;
                        menu2_3 = true;
                        Application.LoadLevel("free_mode");
                    }
                    if (GUI.Button(new Rect(0, 80, Screen.width / 3 - 10, Screen.height), new GUIContent(string.Empty, scr_4, "hint")))
                    {

                        ApplicationModel.menu_3 = false;
                        Time.timeScale = 1;
                        menu2_3 = true;
                        Application.LoadLevel(s_name);
                                  
                    }
                    if (GUI.Button(new Rect(Screen.width / 3 + 5, 80, Screen.width / 3 - 10, Screen.height), new GUIContent(string.Empty, scr_6, "hint")))
                    {
                        // This button sets ApplicationModel.menu_level to 1 before loading scene
                        // "5".
                        ApplicationModel.menu_level=1;
                        Time.timeScale = 1;
                        menu2_3 = true;
                        Application.LoadLevel("5");
                    }
                    if (GUI.Button(new Rect(2 * Screen.width / 3 + 5, 80, Screen.width / 3 - 10, Screen.height), new GUIContent(string.Empty, scr_5, "hint")))
                    {
                        ApplicationModel.menu_3 = false;
                        Time.timeScale = 1;
                        menu2_3 = true;
                        Application.LoadLevel("6");

                    }
                    GUI.Box(new Rect(0, 80, Screen.width / 3 - 10, 60), "Truck in City", menu_style);
                    GUI.Box(new Rect(Screen.width / 3 + 5, 80, Screen.width / 3 - 10, 60), "Sport Car", menu_style);
                    GUI.Box(new Rect(2 * Screen.width / 3 + 5, 80, Screen.width / 3 - 10, 60), "Turn & Park", menu_style);
                    menu_style.fontSize = 26;
                    menu_style.normal.textColor = Color.white;
                    menu_style.hover.textColor = Color.white;
                    GUI.backgroundColor = Color.red;
                    GUI.Box(new Rect(0, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish4 + string.Empty, menu_style);
                    GUI.Box(new Rect(Screen.width / 3 + 5, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish5 + string.Empty, menu_style);
                    GUI.Box(new Rect(2 * Screen.width / 3 + 5, Screen.height / 1.25f, Screen.width / 3 - 10, 70), "Your best:\n" + time_finish6 + string.Empty, menu_style);
                }

                // NEXT sits at the right edge on page 1 and BACK at the left edge on page 2. The
                // label decides which page the click switches to.
                string next_txt = string.Empty;
                float posit_x = 10;
                if (page_number == 1)
                {
                    next_txt = "NEXT";
                    posit_x = Screen.width - scale_widht(220);
                }
                if (page_number == 2)
                {
                    next_txt = "BACK";
                    posit_x = 0;
                }
                free_mode2.fontSize = scale_widht(38);
                if (GUI.Button(new Rect(posit_x, 10, scale_widht(220), scale_height(60)), next_txt, free_mode2))
                {
                    if(next_txt == "NEXT"){
                        page_number = 2;
                    }
                    if (next_txt == "BACK")
                    {
                        page_number = 1;
                    }
                    Debug.Log(string.Empty+page_number);
                }

            }
            else if (!menu2_3)
            {
                // Start overlay: a heading group at the top and a three-button panel at the
                // bottom, both centred and sized through scale_widht and scale_height.
                GUIStyle menu_style = new GUIStyle(GUI.skin.button);
                menu_style.fontSize = scale_widht(36);
                //... Load the Font from the Resources folder.
                Font font = (Font)Resources.Load("Fonts/comic", typeof(Font));

                //... Assign the font to the GUIStyle.
                menu_style.font = font;
                menu_style.normal.textColor = Color.green;
                menu_style.hover.textColor = Color.green;
                menu_style.alignment = TextAnchor.UpperCenter;
                if (guiB)
                {
                    buttonWidth = scale_widht(600);
                    buttonHeight = scale_height(340);
                    
                    buttonX = (Screen.width - buttonWidth) / 2;
                    // Dividing by 1.0 puts the panel flush with the bottom edge, so buttonY =
                    // Screen.height - buttonHeight.
                    buttonY = (Screen.height - buttonHeight) / 1.0f;
                    string resume_txt = string.Empty;
                    string text_mode = string.Empty;
                    string park_select= string.Empty;
                    // A MENU touch in Update sets resume_text, so the first button reads Resume
                    // after a pause and Accept challenge! on the first show.
                    if (resume_text)
                    {
                        resume_txt = "Resume";
                    }
                    else
                        resume_txt = "Accept challenge!";
                    if (Application.loadedLevelName == scene2)
                    {
                        text_mode = "Make a Reverse parking in minute";
                        park_select = "Parallel parking";
                    }
                    if (Application.loadedLevelName == scene1)
                    {
                        text_mode = "Make a Parallel parking in minute";
                        park_select = "Reverse parking";
                    }
                    if (Application.loadedLevelName == scene3)
                    {
                        text_mode = "Reverse truck parking in 3 minute";
                        park_select = "Truck parking";
                    }
                    // Group coordinates are relative to the group rect, so heading boxes at x = 0
                    // line up with the panel's left edge.
                    GUI.BeginGroup(new Rect(buttonX, 0, buttonWidth, buttonHeight));
                    // load switches the heading to Loading... at a slightly smaller font size;
                    // sizeLoad holds the chosen size for scale_widht.
                    if (load) { sizeLoad = 36; text_mode = "Loading..."; }
                    else sizeLoad = 38;
                    menu_style.fontSize = scale_widht(sizeLoad);
                    
                    GUI.Box(new Rect(0, scale_height(5), buttonWidth, scale_height(50)), string.Empty, menu_style);
                    GUI.Box(new Rect(0, 5, buttonWidth, 50), string.Empty, menu_style);
                    GUI.Box(new Rect(0, 5, buttonWidth, 50), text_mode, menu_style);
                    menu_style.normal.textColor = Color.green;
                    menu_style.hover.textColor = Color.green;
                    menu_style.fontSize = scale_widht(55);
                    GUI.EndGroup();
                    GUI.BeginGroup(new Rect(buttonX, buttonY, buttonWidth, buttonHeight));
                    
                    GUI.Box(new Rect(scale_widht(10), scale_height(80), buttonWidth - scale_widht(20), scale_height(80)),resume_txt, menu_style);
                    
                    // Resume hides the overlay, sets carCameras.activator and shows firtly, which
                    // Update's touch handling needs active. GUI.enabled = false disables the
                    // controls drawn after it in this pass.
                    if (GUI.Button(new Rect(scale_widht(10), scale_height(80), buttonWidth - scale_widht(20), scale_height(80)), resume_txt, menu_style))
                    {
                        guiB = false;
                        carCameras.activator = true;
                        firtly.SetActive(true);
                        GUI.enabled = false;
                        resume_text = false;
                    }
                    menu_style.normal.textColor = Color.white;
                    menu_style.hover.textColor = Color.white;
                    GUI.Box(new Rect(scale_widht(10), scale_height(170), buttonWidth - scale_widht(20), scale_height(80)), string.Empty, menu_style);
        
                    // Other Levels sets ApplicationModel.menu_3, so the next OnGUI pass draws the
                    // level picker and Update pauses audio.
                    if (GUI.Button(new Rect(scale_widht(10), scale_height(170), buttonWidth - scale_widht(20), scale_height(80)), "Other Levels", menu_style))
                    {
                        ApplicationModel.menu_3 = true;
                        firtly.SetActive(false);
                    }
                    
                    GUI.Box(new Rect(scale_widht(10), scale_height(260), buttonWidth - scale_widht(20), scale_height(80)), "Exit", menu_style);
                    if (GUI.Button(new Rect(scale_widht(10), scale_height(260), buttonWidth - scale_widht(20), scale_height(80)), "Exit", menu_style))
                    {
                        Application.Quit();
                    }
                    
                    GUI.EndGroup();

                }
                
            }
            
        }
    }

    /// <summary>
    /// Records index in i, optionally replaces carCameras.mtarget and resets the damping, orbit and
    /// driver-view flags, then configures CarCameras for the chosen mode. Indices 3 to 7 need a
    /// non-null target. Index 0 with a null target, or any index outside 0 to 7, applies only the
    /// reset flags. Index 2 searches under carCameras.mtarget rather than target, so it runs even
    /// when target is null.
    /// </summary>
    public void SetCamera(int index, Transform target, bool newTarget)
    {
        i = index;
        if (newTarget) carCameras.mtarget = target;
        
        // update with defaults
        carCameras.dampFixedCamera = false;
        carCameras.mouseOrbitFixedCamera = false;
        carCameras.driverView = false;

        // init cameras while waiting for any delays
        if (index == 0 && target != null)
        {
            carCameras.fixedLook = true;
        }
        // heli camera
        else if (index == 1)
        {
            carCameras.mycamera = CarCameras.Cameras.FixedTo;
        }
        // bumper camera
        else if (index == 2)
        {
            // find correct target
            Transform[] allChildren = carCameras.mtarget.gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.gameObject.tag == "Fixed_Camera_Driver_View" || child.gameObject.name == "Fixed_Camera_Driver_View")
                {
                    carCameras.target = child;
                }
            }

            carCameras.distance = carCameras.height = carCameras.pitchAngle = carCameras.yawAngle = 0.0f;
            carCameras.dampFixedCamera = false;
            carCameras.mouseOrbitFixedCamera = true; // mouse orbit around our camera
            carCameras.x = 0; carCameras.y = 0;
            carCameras.driverView = true;
            carCameras.mycamera = CarCameras.Cameras.FixedTo;
        }
        // smooth callback camera
        else if (index == 3 && target != null)
        {
            carCameras.mycamera = CarCameras.Cameras.SmoothLookAt;

            // find correct target
            Transform[] allChildren = carCameras.mtarget.gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.gameObject.tag == "Fixed_Camera_1" || child.gameObject.name == "Fixed_Camera_1")
                {
                    carCameras.target = child;
                }
            }

            carCameras.mycamera = CarCameras.Cameras.SmoothLookAt;
            carCameras.rotationDamping = 3.0f;
            carCameras.heightDamping = 50.0f;

            // target then replaces the child found above, and the collider scan below runs on
            // target.
            carCameras.target = target;

            Collider[] allCollidersFinal = carCameras.target.gameObject.GetComponentsInChildren<Collider>();

            // Distance comes from the target's colliders and is clamped to at least 4; height is
            // distance / 2.5 and the pitch angle is its negative. Example: a measured size of 7
            // gives distance 7, height 2.8 and pitch -2.8. A size of 3 is raised to 4, giving
            // height 1.6.
            carCameras.distance = FindMaxBoundingSize(allCollidersFinal);
            if (carCameras.distance < 4.0f)
            {
                carCameras.distance = 4.0f;
            }
            carCameras.height = carCameras.distance / 2.5f;
            carCameras.pitchAngle = -carCameras.height;
            carCameras.yawAngle = 0;
            
        }
        // fixed chase camera
        else if (index == 4 && target != null)
        {

            carCameras.mycamera = CarCameras.Cameras.FixedTo;

            // find correct target
            Transform[] allChildren = carCameras.mtarget.gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.gameObject.tag == "Fixed_Camera_2" || child.gameObject.name == "Fixed_Camera_2")
                {
                    carCameras.target = child;
                }
            }

            carCameras.distance = carCameras.height = carCameras.pitchAngle = carCameras.yawAngle = 0.0f;
            carCameras.dampFixedCamera = false;
            carCameras.mouseOrbitFixedCamera = true; // mouse orbit around our camera
            carCameras.x = 0; carCameras.y = 0;
            carCameras.driverView = true;
            
            carCameras.mycamera = CarCameras.Cameras.FixedTo;
        }
        //back fixed 
        else if (index == 5 && target != null)
        {
            // In s_name this is a fixed view at the Fixed_Camera_1 child with pitch 20. Elsewhere
            // it is a smooth-follow view like index 3, but with height distance / 2 and yaw 90.
            // Example: a clamped distance of 4 gives height 2 and pitch -2.
            carCameras.mycamera = CarCameras.Cameras.FixedTo;
            if (Application.loadedLevelName == s_name)
            {
                Transform[] allChildren = carCameras.mtarget.gameObject.GetComponentsInChildren<Transform>();
                foreach (Transform child in allChildren)
                {
                    if (child.gameObject.tag == "Fixed_Camera_1" || child.gameObject.name == "Fixed_Camera_1")
                    {
                        carCameras.target = child;
                    }
                }

                carCameras.distance = 0;
                carCameras.height = 0;
                carCameras.pitchAngle = 20.0f;
                carCameras.yawAngle = 0;

            }
            else
            {

                carCameras.mycamera = CarCameras.Cameras.SmoothLookAt;
                carCameras.rotationDamping = 3.0f;
                carCameras.heightDamping = 50.0f;

                carCameras.target = target;

                Collider[] allCollidersFinal = carCameras.target.gameObject.GetComponentsInChildren<Collider>();

                carCameras.distance = FindMaxBoundingSize(allCollidersFinal);
                if (carCameras.distance < 4.0f)
                {
                    carCameras.distance = 4.0f;
                }
                carCameras.height = carCameras.distance / 2f;
                carCameras.pitchAngle = -carCameras.height;
                carCameras.yawAngle = 90;
            }
        }
        else if (index == 6 && target != null)
        {
            // mouse orbit camera
            carCameras.mycamera = CarCameras.Cameras.MouseOrbit;
            carCameras.target = target;

            // distance carries over from the previous mode, and only a value outside [distanceMin,
            // distanceMax] is reset to 5. x and y start from myTransform's Euler angles, so the
            // orbit begins from the current orientation.
            if (carCameras.distance < carCameras.distanceMin || carCameras.distance > carCameras.distanceMax)
                carCameras.distance = 5.0f;

            carCameras.x = carCameras.myTransform.eulerAngles.y;
            carCameras.y = carCameras.myTransform.eulerAngles.x;
        }
        else if (index == 7 && target != null)
        {
            // Map mode. Update's C-key cycling is skipped while this mode is active.
            carCameras.mycamera = CarCameras.Cameras.Map;
            carCameras.target = target;
            carCameras.distance = carCameras.height = carCameras.pitchAngle = carCameras.yawAngle = 0.0f;
        }
    }





    int i4;

    





    /// <summary>
    /// resume_text picks the overlay's first button label; load and sizeLoad pick the heading text
    /// and its font size in OnGUI.
    /// </summary>
    bool resume_text;
    bool load;
    int sizeLoad;




    /// <summary>
    /// In the three parking scenes, each frame it applies a one-time camera reset on
    /// ApplicationModel.isInit, ties fixedLook to text's visibility and pauses audio while the
    /// picker shows. It also runs the reverse-camera and spotlight logic from light2 and reopens
    /// the overlay on a MENU touch. The C-key camera cycle runs in every scene.
    /// </summary>
    void Update()
    {
        if (Application.loadedLevelName == scene1 || Application.loadedLevelName == scene2 || Application.loadedLevelName == scene3)
        {

            // isInit is a one-shot flag: the scene's start camera is applied once and the flag is
            // cleared in the same frame.
            if (ApplicationModel.isInit)
            {
                if (Application.loadedLevelName == scene2)
                {
                    SetCamera(3, carCameras.mtarget, false);
                }
                if (Application.loadedLevelName == scene1)
                {
                    SetCamera(3, carCameras.mtarget, false);
                }
                if (Application.loadedLevelName == scene3)
                {
                    SetCamera(2, carCameras.mtarget, false);
                }
                ApplicationModel.isInit = false;
            }
            // fixedLook is set here before the reverse logic reads it. While text is hidden, the
            // switch into reverse is skipped and the restore waits until text shows again.
            if (!text.active)
            {
                carCameras.fixedLook = true;
                i4 = 1;
            }
            else
                carCameras.fixedLook = false;

            if (ApplicationModel.menu_3)
            {
                AudioListener.pause = true;
            }
            else
                AudioListener.pause = false;
            if (light2.active)
            {
                if (Application.loadedLevelName == scene2)
                {
                    // LF5 and LF6 stay on. LF1 to LF4 go off from count 10 through 20; at 21 they
                    // come back on and the count restarts, giving a 21-frame cycle. The rate
                    // follows frame rate, not time.
                    flash_frames += 1;
                    LF5.enabled = true;
                    LF6.enabled = true;
                    if (flash_frames >= 10)
                    {
                        LF1.enabled = false;
                        LF2.enabled = false;
                        LF3.enabled = false;
                        LF4.enabled = false;
                        if (flash_frames > 20)
                        {
                            LF1.enabled = true;
                            LF2.enabled = true;
                            LF3.enabled = true;
                            LF4.enabled = true;
                            flash_frames = 0;
                        }

                    }
                }
                // reverse is only true after light2 has been seen off, so the switch to camera 4
                // runs once per activation. If light2 is already active in the first frames,
                // nothing happens until it has turned off once.
                if (reverse)
                {
                    camera_before_reverse = i;
                    Debug.Log("reversed cam");
                    if (!carCameras.fixedLook)
                    {
                        SetCamera(4, carCameras.mtarget, false);
                    }
                    LightEnabled = true;
                    reverse = false;
                    reverse2 = true;

                }
            }
            else
            {
                // The restore runs on the first frame where light2 is off and fixedLook is false.
                // It passes newTarget true with mtarget itself, and it switches off all six
                // spotlights.
                reverse = true;
                if (reverse2)
                {
                    if (!carCameras.fixedLook)
                    {
                        SetCamera(camera_before_reverse, carCameras.mtarget, true);
                        LF1.enabled = false;
                        LF2.enabled = false;
                        LF3.enabled = false;
                        LF4.enabled = false;
                        LF5.enabled = false;
                        LF6.enabled = false;
                        Debug.Log("not reversed cam" + camera_before_reverse);
                        reverse2 = false;
                        LightEnabled = true;
                    }
                }

            }

            //menu


            int touch_count = Input.touchCount;
            // While firtly is shown, any touch not in its Ended phase that hits MENU reopens the
            // overlay with Resume, turns carCameras.activator off and hides firtly. resume_text
            // blocks repeats from other touches until Resume is pressed.
            if (Input.touchCount > 0)
            {
                if (firtly.active)
                {
                    for (int x = 0; x < touch_count; x++)
                    {
                        Touch touch = Input.GetTouch(x);
                        if (touch.phase != TouchPhase.Ended)
                        {
                            if (MENU != null)
                            {
                                if (MENU.HitTest(touch.position) && !resume_text)
                                {

                                    guiB = true; resume_text = true;
                                    carCameras.activator = false;
                                    firtly.SetActive(false);
                                }
                            }
                        }
                    }
                }
            }
        }

        // C cycles indices 1 to 5: from 0 it goes to 1, and 5 becomes 6, which wraps to 1.
        // fixedLook is cleared first unless the index was 0.
        if (carCameras.mycamera != CarCameras.Cameras.Map && Input.GetKeyDown(KeyCode.C))
        {
            if (i != 0)
            {
                carCameras.fixedLook = false;
            }
            i++;
            if (i == 6)
            {

                i = 1;
            }
            SetCamera(i, carCameras.mtarget, false);
        }

    }

    /// <summary>
    /// Public camera step. In s_name it mirrors truck_in_city_controller.i, rewrites 3 to 4 and 7
    /// to 2 on that field, and skips SetCamera for 6, so i keeps 6. Elsewhere it cycles i over 2, 3
    /// and 4: 1 becomes 2 and 5 wraps to 2, so 0 and 4 both step to 2.
    /// </summary>
    public void change_view()
    {
        if (i != 0)
        {
            carCameras.fixedLook = false;
        }
        if (Application.loadedLevelName == s_name)
        {
            // i takes the value from before the rewrite below, but SetCamera then overwrites it
            // with the rewritten index.
            i = truck_in_city_controller.i;
            if (truck_in_city_controller.i == 3)
            {
                truck_in_city_controller.i = 4;
            }
            if (truck_in_city_controller.i == 7)
            {
                truck_in_city_controller.i = 2;
            }
            if (truck_in_city_controller.i != 6)
            {
               
                SetCamera(truck_in_city_controller.i, carCameras.mtarget, false);
            }
        }
        else
        {
            i++;
            if (i == 1)
            {
                i = 2;
            }
            if(i ==5)
            {
                i = 2;
            }
            SetCamera(i, carCameras.mtarget, false);
        }
       
    }
}

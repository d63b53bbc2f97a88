/*
 * Turns touches into driving input for the player's vehicle and steers computer-driven vehicles
 * that ignore the wheel. OnGUI rescales the buttons and wheel to the screen, draws the rotated
 * wheel and calls SteeringWheelControlling, which turns finger drags into steeringWheelsteerAngle.
 * GetInput, the CarController override, reads that angle and the button hit tests; for computer
 * vehicles (isComp) it reads the heading to target_1 and to mini instead. Trigger contacts move
 * target_1 along the waypoint chain. Static ApplicationModel fields such as update, menu_level and
 * create_new_car carry state to and from other code.
 */
using System;
using UnityEngine;

public class MobileCarController : CarController
{
    /// <summary>
    /// Pairs a button texture with the alpha it shows while held and while released, so a press is
    /// visible as a fade.
    /// </summary>
    [Serializable]
    public class TouchButton
    {
        public GUITexture texture;
        public float alphaButtonDown = 0.2f;
        public float alphaButtonReleased = 0.3f;
    }

    public TouchButton throttleButton;
    public TouchButton brakeButton;
    public TouchButton handbrakeButton;
    public TouchButton gearUpButton;
    public TouchButton gearDownButton;
    public Texture2D steeringWheelTexture;
    /// <summary>
    /// The drag angle in degrees is clamped to plus or minus this value; GetInput divides by 270 or
    /// 400, so with the default of 270 full lock maps to a steer input of ±1.
    /// </summary>
    public float steeringWheelMaximumSteerAngle = 270;
    public float steeringWheelGuiScale = 256;
    /// <summary>
    /// Offset added to the wheel rect's center to form the point the drawn texture rotates around.
    /// </summary>
    public Vector2 steeringWheelPivotPos = Vector2.zero;
    /// <summary>
    /// Degrees per second at which the wheel springs back toward zero once no finger holds it.
    /// </summary>
    public float steeringWheelResetPosSpeed = 200;

    public GameObject menu;
    public bool isComp = false;

    /// <summary>
    /// Wheel rotation in degrees, positive to the left; GetInput negates it, so a positive angle
    /// gives a negative steer input.
    /// </summary>
    public float steeringWheelsteerAngle;
    bool steeringWheelIsTouching;
    Rect steeringWheelTextureRect;
    Vector2 steeringWheelWheelCenter;
    /// <summary>
    /// Unsigned angle of the holding finger from straight up at the last update, kept so each
    /// update can apply only the change.
    /// </summary>
    public float steeringWheelOldAngle;
    Vector2 touchPos;
    public GameObject isMenu;
    public GameObject firtly;
    public Transform target_1, target_2, target_3, target_4, mini;

    public Texture2D myGuiTexture;
    Rect fullScreen;
    public float angleBetween1, angleBetween_mini;
    float rectX, rectY;

    /// <summary>
    /// fingerId of the finger holding the wheel; -1 until a touch begins on it.
    /// </summary>
    int touchId = -1;
    protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
    {
        clutchInput = 0;
        startEngineInput = false;

        // Player vehicles take steering from the on-screen wheel, while computer vehicles start at
        // zero and are given steerCorrection further down.
        if (isComp == false)
        {
            // When another part of the game raises ApplicationModel.update, steering is forced
            // straight for one call and the flag is cleared.
            if (ApplicationModel.update == true)
            {
                steerInput = Mathf.Clamp(0, -1, 1);
                Debug.Log("updated");
                ApplicationModel.update = false;
            }
            else
            if (steeringWheelsteerAngle < 90 && steeringWheelsteerAngle > -90 && Application.loadedLevelName == "free_mode")
            {

                steerInput = Mathf.Clamp(-steeringWheelsteerAngle / 400, -1, 1);
            }
            else
            {
                steerInput = Mathf.Clamp(-steeringWheelsteerAngle / 270, -1, 1);
            }
        }
        else
        {
            steerInput = 0;
        }
        throttleInput = 0;
        brakeInput = 0;
        handbrakeInput = 0;
        bool gearUpTouch = false, gearDownTouch = false;



        float steerCorrection = 0;
        if (isComp == true)
        {
            //calculating angle between car and target on it left
            Vector3 dir_trafic_1 = transform.InverseTransformPoint(target_1.position);
            angleBetween1 = Mathf.Atan2(dir_trafic_1.x, dir_trafic_1.z) * Mathf.Rad2Deg;
            Vector3 dir_mini = transform.InverseTransformPoint(mini.position);
            ApplicationModel.angle_between_mini = Mathf.Atan2(dir_mini.x, dir_mini.z) * Mathf.Rad2Deg;
            ApplicationModel.distance_to_mini = Vector3.Distance(gameObject.transform.position, mini.transform.position);
            // A 25 degree error gives 0.5; 50 degrees or more gives full lock.
            steerCorrection = Mathf.Clamp(angleBetween1 / 50, -1, 1);


            // mini counts as blocking when it lies within 14 degrees of straight ahead and under
            // 15 units away; then the vehicle stops with full brake and automatic shifting off.
            if (ApplicationModel.angle_between_mini > -14 && ApplicationModel.angle_between_mini < 14 && ApplicationModel.distance_to_mini < 15)
            {
                throttleInput = 0;
                gameObject.GetComponent<Drivetrain>().automatic = false;
                brakeInput = 1;
            }
            else
            {
                // Otherwise it creeps with a fixed 0.3 throttle, cutting out at velo 10, or at
                // velo 7 in truck_in_city, which makes speed hover near that limit.
                if (drivetrain.velo < 10)
                {

                    throttleInput = 0.3f;
                }
                else
                {
                    throttleInput = 0;
                }
                if (Application.loadedLevelName == "truck_in_city")
                {
                    if (drivetrain.velo < 7)
                    {

                        throttleInput = 0.3f;
                    }
                    else
                    {
                        throttleInput = 0;
                    }
                }
                // Automatic shifting comes back on as soon as the way is clear.
                gameObject.GetComponent<Drivetrain>().automatic = true;

            }


        }

        //it's for computer (sterr)
        if (isComp == true)
        { steerInput = steerCorrection; }
        // Inputs were zeroed above, so a button counts as pressed only when some touch hits it
        // this call.
        for (int i = 0, c = Input.touchCount; i < c; i++)
        {
            Touch t = Input.GetTouch(i);

            //don't touch anything if car is foul
            if (firtly.active == true || Application.loadedLevelName=="free_mode" || Application.loadedLevelName=="6")
            {
                // Throttle, brake and handbrake stay on for any non-canceled touch phase, so
                // holding a finger keeps them applied.
                if (t.phase != TouchPhase.Canceled && throttleButton != null && throttleButton.texture != null && throttleButton.texture.HitTest(t.position))
                {
                    throttleInput = 1;
                    Color c2 = throttleButton.texture.color;
                    c2.a = throttleButton.alphaButtonDown;
                    throttleButton.texture.color = c2;
                }

                if (t.phase != TouchPhase.Canceled && brakeButton != null && brakeButton.texture != null && brakeButton.texture.HitTest(t.position))
                {
                    brakeInput = 1;
                    Color c2 = brakeButton.texture.color;
                    c2.a = brakeButton.alphaButtonDown;
                    brakeButton.texture.color = c2;
                }

                if (t.phase != TouchPhase.Canceled && handbrakeButton != null && handbrakeButton.texture != null && handbrakeButton.texture.HitTest(t.position))
                {
                    handbrakeInput = 1;
                    Color c2 = handbrakeButton.texture.color;
                    c2.a = handbrakeButton.alphaButtonDown;
                    handbrakeButton.texture.color = c2;
                }

                // Gear buttons react only on TouchPhase.Began, so one tap shifts one gear however
                // long the finger stays.
                if (t.phase == TouchPhase.Began && gearUpButton != null && gearUpButton.texture != null && gearUpButton.texture.HitTest(t.position))
                {
                    gearUpTouch = true;
                    Color c2 = gearUpButton.texture.color;
                    c2.a = gearUpButton.alphaButtonDown;
                    gearUpButton.texture.color = c2;

                }

                if (t.phase == TouchPhase.Began && gearDownButton != null && gearDownButton.texture != null && gearDownButton.texture.HitTest(t.position))
                {
                    gearDownTouch = true;
                    Color c2 = gearDownButton.texture.color;
                    c2.a = gearDownButton.alphaButtonDown;
                    gearDownButton.texture.color = c2;

                }

            }

        }

        // The target starts from the current gear, so with no gear tap GetInput returns an
        // unchanged gear.
        targetGear = drivetrain.gear;

        // Tapping both gear buttons in the same call cancels out and leaves the gear as it is.
        if (gearUpTouch == true && gearDownTouch == false)
        {
            targetGear++;
        }
        else
            if (gearDownTouch == true && gearUpTouch == false)
        {
            targetGear--;
        }

        // Each button not pressed this call goes back to its released alpha; the float inputs are
        // 0 or 1, so the Epsilon test means "not pressed".
        if (throttleButton != null && throttleButton.texture != null && throttleInput < Mathf.Epsilon)
        {
            Color c2 = throttleButton.texture.color;
            c2.a = throttleButton.alphaButtonReleased;
            throttleButton.texture.color = c2;
        }
        if (brakeButton != null && brakeButton.texture != null && brakeInput < Mathf.Epsilon)
        {
            Color c2 = brakeButton.texture.color;
            c2.a = brakeButton.alphaButtonReleased;
            brakeButton.texture.color = c2;
        }
        if (handbrakeButton != null && handbrakeButton.texture != null && handbrakeInput < Mathf.Epsilon)
        {
            Color c2 = handbrakeButton.texture.color;
            c2.a = handbrakeButton.alphaButtonReleased;
            handbrakeButton.texture.color = c2;
        }
        if (gearUpButton != null && gearUpButton.texture != null && !gearUpTouch)
        {
            Color c2 = gearUpButton.texture.color;
            c2.a = gearUpButton.alphaButtonReleased;
            gearUpButton.texture.color = c2;
        }
        if (gearDownButton != null && gearDownButton.texture != null && !gearDownTouch)
        {
            Color c2 = gearDownButton.texture.color;
            c2.a = gearDownButton.alphaButtonReleased;
            gearDownButton.texture.color = c2;
        }
    }

    /// <summary>
    /// Maps a rect laid out for an 800 by 600 reference screen onto the real screen; on a 1600 by
    /// 1200 screen, x 96 becomes 192 and width 256 becomes 512.
    /// </summary>
    Rect ResizeGUI(Rect _rect)
    {
        float rectWidth = _rect.width / 800 * Screen.width;
        float rectHeight = _rect.height / 600 * Screen.height;
        rectX = (_rect.x / 800) * Screen.width;
        rectY = (_rect.y / 600) * Screen.height;
        return new Rect(rectX, rectY, rectWidth, rectHeight);
    }


    /// <summary>
    /// isComp is reset to false whatever the Inspector held, so the vehicle starts as
    /// player-driven.
    /// </summary>
    void Awake()
    {
        isComp = false;
        steeringWheelIsTouching = false;
        steeringWheelTextureRect = ResizeGUI(new Rect(steeringWheelGuiScale - 160, Screen.height - steeringWheelGuiScale - 130, steeringWheelGuiScale, steeringWheelGuiScale));
        // GUI rects grow downward from the top while touch positions grow upward from the bottom,
        // so the center's y is flipped into touch coordinates.
        steeringWheelWheelCenter = new Vector2(steeringWheelTextureRect.x + steeringWheelTextureRect.width * 0.5f, Screen.height - steeringWheelTextureRect.y - steeringWheelTextureRect.height * 0.5f);
        steeringWheelsteerAngle = 0f;
    }

    void SteeringWheelControlling()
    {
        // While a finger holds the wheel, the wheel follows that finger; otherwise the code
        // watches for a new grab and eases back to center.
        if (steeringWheelIsTouching)
        {
            foreach (Touch touch in Input.touches)
            {
                // Only the finger that grabbed the wheel moves it, so other fingers on the pedals
                // do not.
                if (touch.fingerId == touchId)
                {
                    touchPos = touch.position;
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                        steeringWheelIsTouching = false;
                }
            }

            // Vector2.Angle is unsigned (0 to 180), so which side of the center the finger is on
            // picks the direction in the branch below.
            float angle = Vector2.Angle(Vector2.up, touchPos - steeringWheelWheelCenter);

            // Touches within 20 pixels of the center are ignored, because there the angle swings
            // wildly for tiny moves.
            if (Vector2.Distance(touchPos, steeringWheelWheelCenter) > 20)
            {
                // Moving from straight up (0) to the right (90) subtracts 90, so the angle becomes
                // -90 and GetInput then gives a steer input of 0.333 outside free_mode.
                if (touchPos.x > steeringWheelWheelCenter.x)
                    steeringWheelsteerAngle -= (angle - steeringWheelOldAngle);
                else
                    steeringWheelsteerAngle += (angle - steeringWheelOldAngle);
            }

            if (steeringWheelsteerAngle > steeringWheelMaximumSteerAngle) steeringWheelsteerAngle = steeringWheelMaximumSteerAngle;
            else
            if (steeringWheelsteerAngle < -steeringWheelMaximumSteerAngle) steeringWheelsteerAngle = -steeringWheelMaximumSteerAngle;

            // Stored even when the finger sits inside the dead zone, so the next move is measured
            // from here and no turn is saved up.
            steeringWheelOldAngle = angle;
        }
        else
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    // Touch y is flipped into GUI space before testing the wheel rect, which is in
                    // GUI coordinates.
                    if (steeringWheelTextureRect.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
                    {
                        steeringWheelIsTouching = true;
                        steeringWheelOldAngle = Vector2.Angle(Vector2.up, touch.position - steeringWheelWheelCenter);
                        touchId = touch.fingerId;
                    }
                }
            }

            // Each call moves the wheel toward zero by speed times deltaTime; at 200 degrees per
            // second and 0.02 seconds that is 4 degrees, and a smaller remainder snaps straight to
            // 0.
            if (!Mathf.Approximately(0, steeringWheelsteerAngle))
            {
                float resetSpeedThisFrame = steeringWheelResetPosSpeed * Time.deltaTime;
                if (Mathf.Abs(resetSpeedThisFrame) > Mathf.Abs(steeringWheelsteerAngle))
                {
                    steeringWheelsteerAngle = 0f;
                    return;
                }

                if (steeringWheelsteerAngle > 0)
                    steeringWheelsteerAngle -= resetSpeedThisFrame;
                else
                    steeringWheelsteerAngle += resetSpeedThisFrame;
            }
        }
    }
    /// <summary>
    /// Integer math scales a size from a 1366 pixel wide layout; at 1920 wide, 320 becomes 614400 /
    /// 1366 = 449.
    /// </summary>
    private int scale_widht(int input)
    {
        return Screen.width * input / 1366;
    }
    /// <summary>
    /// Same scaling against a 730 pixel high layout; at 1080 high, 80 becomes 118.
    /// </summary>
    private int scale_height(int input)
    {
        return Screen.height * input / 730;
    }
    void OnGUI()
    {
        // Computer vehicles draw nothing and never read the wheel.
        if (isComp == false)
        {
            // Sizes are recomputed on every GUI call, replacing what Awake set, so the controls
            // follow any change in screen size.
            steeringWheelGuiScale = scale_widht(320);
            gearUpButton.texture.pixelInset = new Rect(0, 0, scale_widht(150), scale_height(80));
            gearDownButton.texture.pixelInset = new Rect(0, 0, scale_widht(150), scale_height(80));
            brakeButton.texture.pixelInset = new Rect(0, 0, scale_widht(150), scale_height(80));
            throttleButton.texture.pixelInset = new Rect(0, 0, scale_widht(150), scale_height(80));
            if (handbrakeButton.texture != null)
            {
                handbrakeButton.texture.pixelInset = new Rect(0, 0, scale_widht(150), scale_height(80));
            }
            steeringWheelTextureRect = new Rect(steeringWheelGuiScale - scale_widht(200), Screen.height - steeringWheelGuiScale - scale_height(180), steeringWheelGuiScale, steeringWheelGuiScale);
            steeringWheelWheelCenter = new Vector2(steeringWheelTextureRect.x + steeringWheelTextureRect.width * 0.5f, Screen.height - steeringWheelTextureRect.y - steeringWheelTextureRect.height * 0.5f);

            //drawing steering wheel
            Matrix4x4 backupMatrix = GUI.matrix;
            // Rotation applies to everything drawn after it, so the matrix saved above is restored
            // once the wheel is drawn.
            GUIUtility.RotateAroundPivot(-steeringWheelsteerAngle, steeringWheelTextureRect.center + steeringWheelPivotPos);
            //if there is not level manu and car is foul
            if (firtly.active == true && Application.loadedLevelName != "free_mode" && Application.loadedLevelName != "truck_in_city" && Application.loadedLevelName != "5" && Application.loadedLevelName != "6")
                GUI.DrawTexture(steeringWheelTextureRect, steeringWheelTexture);
            //if there free road mode
            if (Application.loadedLevelName == "free_mode" && free_mode_controller.show_main == false && ApplicationModel.show_wheel == true)
                GUI.DrawTexture(steeringWheelTextureRect, steeringWheelTexture);
            //if there truck in city road mode
            if (Application.loadedLevelName == "truck_in_city" && ApplicationModel.menu_level == 2)
                GUI.DrawTexture(steeringWheelTextureRect, steeringWheelTexture);
            //if there red road road level1 mode
            if (Application.loadedLevelName == "5" && ApplicationModel.menu_level == 2 && sportCar.show_menu == false)
                GUI.DrawTexture(steeringWheelTextureRect, steeringWheelTexture);
            //if there red road road level2 mode
            if (Application.loadedLevelName == "6" && ApplicationModel.menu_level == 2 && sportCar.show_menu == false)
                GUI.DrawTexture(steeringWheelTextureRect, steeringWheelTexture);
            GUI.matrix = backupMatrix;

            //strering wheel controlling, once a frame: OnGUI also runs for layout and input events
            if (Event.current.type == EventType.Repaint)
                SteeringWheelControlling();
        }
    }
    /// <summary>
    /// Waypoint triggers are named objects: each hit moves target_1 to the next point, and the last
    /// one raises ApplicationModel.create_new_car.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (Application.loadedLevelName == "secondScene")
        {
            if (other.gameObject.name == "target_trafic" && isComp == true)
            {
                ApplicationModel.create_new_car = true;
            }
            if (other.gameObject.name == "angle" && isComp == true)
            {
                // In secondScene an "angle" trigger switches the heading target to target_2, while
                // "target_trafic" marks the end of the route.
                target_1 = target_2;
            }
        }
        if (Application.loadedLevelName == "truck_in_city")
        {
            if (other.gameObject.name == "target_1" && isComp == true)
            {
                target_1 = target_2;
            }
            if (other.gameObject.name == "target_2" && isComp == true)
            {
                target_1 = target_3;
            }
            if (other.gameObject.name == "target_3" && isComp == true)
            {
                target_1 = target_4;
            }
            if (other.gameObject.name == "target_4" && isComp == true)
            {
                // target_4 is the last point in truck_in_city; target_1 stays on it after the flag
                // is raised.
                ApplicationModel.create_new_car = true;
            }
        }
    }
}

/*
 * Runs one level of a bus-driving game: it drives the bus through its front wheel colliders,
 * checks whether the bus sits inside the current stop area or the school area, and draws the touch
 * HUD and the end-of-level screens with immediate-mode GUI. Steering, throttle, brake and button
 * state arrive through public static fields, which Start resets because statics keep their values
 * across scene loads. Update does the stop logic, the physics inputs, gear shifting and touch
 * tracking. OnGUI runs showgui, which turns the outcome flags into screens. Each outcome screen
 * schedules a delayed handler once, guarded by PlayerPrefs flags. That handler either shows an
 * interstitial ad or sets a PlayerPrefs flag that lets the next GUI pass draw the result dialog.
 */
using System;
using UnityEngine;

[Serializable]
public class dumperscript : MonoBehaviour
{
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider BackLeftWheel;
    public WheelCollider BackRightWheel;
    /// <summary>
    /// Limits the leadboltwall call to the first GUI pass of a level completion, because it is
    /// cleared right after the call.
    /// </summary>
    private bool isleadAds = true;
    public bool isDeathAds = true;
    /// <summary>
    /// Indexed by CurrentGear. It multiplies wheel rpm into EngineRPM and divides EngineTorque, so
    /// it must not be empty and CurrentGear must stay within it. A zero ratio makes the float
    /// division give infinite motor torque.
    /// </summary>
    public float[] GearRatio;
    public int CurrentGear;
    public float EngineTorque = 50.0f;
    /// <summary>
    /// Thresholds used by ShiftGears: reaching MaxEngineRPM triggers an upshift search, and falling
    /// to MinEngineRPM or below triggers a downshift search.
    /// </summary>
    public float MaxEngineRPM = 1000.0f;
    public float MinEngineRPM = 100.0f;
    [NonSerialized]
    public static float throttle;
    [NonSerialized]
    public static float brakeTorque;
    private float EngineRPM;
    [NonSerialized]
    public static float xAxis;
    [NonSerialized]
    public static bool reverse;

    /// <summary>
    /// Live touch trackers, with trackerLookup mapping fingerId to the same objects. BeginTracking
    /// and EndTracking keep both collections in step.
    /// </summary>
    public System.Collections.ArrayList trackers = new System.Collections.ArrayList();
    public System.Collections.Hashtable trackerLookup = new System.Collections.Hashtable();

    public Texture ForwardButtonNormalText;
    public Texture ForwardButtonActiveText;
    public Texture BrakeButtonNormalText;
    public Texture BrakeButtonActiveText;
    public GUIStyle CameraButtonStyle;
    public Texture ParkingToggleBtn;
    public Texture ReverseToggleBtn;

    /// <summary>
    /// Set in Start from the 800x480 reference layout through GetWidth/GetHeight, so the buttons
    /// keep their relative place on any screen size.
    /// </summary>
    private Rect CameraRect;
    private Rect PauseRect;

    [NonSerialized]
    public static bool ForwardButtonPressed;
    [NonSerialized]
    public static bool BackwardButtonPressed;
    [NonSerialized]
    public static bool BrakeButtonPressed;

    public bool isSteerView;
    [NonSerialized]
    public static Rect btnForwardRect;
    [NonSerialized]
    public static Rect btnForwardArtRect;
    [NonSerialized]
    public static Rect btnBrakeRect;
    [NonSerialized]
    public static Rect btnBrakeArtRect;
    [NonSerialized]
    public static Rect tglbtnParkingRect;

    private SmoothFollow sf;
    /// <summary>
    /// Awake seeds it from Time.time. After that, each play-state GUI pass overwrites it with whole
    /// seconds since level load plus one, and OnGUI derives the countdown from it.
    /// </summary>
    public int startTime;
    public int Etimer;
    public int timer;
    /// <summary>
    /// Level length in seconds. The countdown is timeDuration minus startTime, so 10 s after load
    /// startTime is 11 and the label shows 149.
    /// </summary>
    public double timeDuration = 160.0;
    public GUIStyle labels;
    public GameObject bus_Camera;
    /// <summary>
    /// Toggled by setCameraView between the outside bus camera and the child camera named "Camera".
    /// </summary>
    private CameraAngles cameraCurrentView = CameraAngles.Normal;
    [NonSerialized]
    public static bool isKidPicked;
    public GameObject forwardLight;
    public GameObject backwardLight;
    [NonSerialized]
    public static bool isParkingGear = true;
    /// <summary>
    /// Outcome flags that showgui turns into screens. Only isCrashed is ever cleared outside Start,
    /// by the retry buttons.
    /// </summary>
    public bool levelCompleted;
    public bool isCrashed;
    public bool timeOver;

    private Rect GroupRect;
    public Texture2D background;
    public Texture2D pause_logo;
    public Texture2D gameover_logo;
    public Texture2D levelcomplete_logo;

    public bool isPaused;
    public bool isKidDialoge;
    /// <summary>
    /// play while driving, nonplay once any outcome or pause screen is up. Escape pauses in play
    /// and loads the menu scene otherwise.
    /// </summary>
    private gamestate gmstate = gamestate.play;
    public GameObject[] kids;
    [NonSerialized]
    public static int numberofkids;
    [NonSerialized]
    public static int stopNumber;
    public float busStopTime;

    /// <summary>
    /// Number of full three-kid stops needed before arriving at the school ends the level.
    /// </summary>
    public int numberofStop = 2;
    public AudioClip crashSound;

    /// <summary>
    /// Found among the children in Start. Its obj_num picks which parking area the stop logic tests
    /// in level2 to level6, so those levels need it present.
    /// </summary>
    public Navigator nav;

    public GUISkin myskin;

    public Texture crashedTex;
    public Texture timeOverTex;
    public Texture levelCompletedTexture;

    /// <summary>
    /// Runs before Start. It records a start time and clears the six PlayerPrefs flags that link
    /// the delayed outcome handlers to dialog drawing, so a reloaded level never starts with a
    /// dialog already unlocked.
    /// </summary>
    public virtual void Awake()
    {
        startTime = (int)Time.time;

        // Each "process...Called" key marks that the handler was already scheduled. The matching
        // plain key becomes 1 when the handler finishes without showing an ad.
        PlayerPrefs.SetInt("processCrashedCalled", 0);
        PlayerPrefs.SetInt("Crashed", 0);
        PlayerPrefs.SetInt("processTimeOverCalled", 0);
        PlayerPrefs.SetInt("TimeOver", 0);
        PlayerPrefs.SetInt("processLevelCompletedCalled", 0);
        PlayerPrefs.SetInt("LevelCompleted", 0);
    }

    /// <summary>
    /// Resets every shared static and outcome flag, finds scene objects, and builds the HUD layout.
    /// It must run before the first Update and OnGUI, which rely on nav, bus_Camera, the lights and
    /// the rectangles.
    /// </summary>
    public virtual void Start()
    {
        nav = (Navigator)GetComponentInChildren(typeof(Navigator));

        isPaused = false;
        timeOver = false;
        isCrashed = false;
        levelCompleted = false;

        Handheld.StopActivityIndicator();

        // These statics outlive a scene load, so a restart through LoadLevel would otherwise keep
        // the previous run's input, gear and kid count.
        isKidPicked = false;
        xAxis = 0;
        reverse = false;
        throttle = 0;
        brakeTorque = 0;
        isCrashed = false;

        ForwardButtonPressed = false;
        BackwardButtonPressed = false;
        BrakeButtonPressed = false;

        isParkingGear = true;
        numberofkids = 0;
        stopNumber = 0;
        kids = GameObject.FindGameObjectsWithTag("Kid");
        bus_Camera = GameObject.Find("bus_Camera");
        // Puts the center of mass at the body's origin instead of the one Unity computes from the
        // colliders.
        rigidbody.centerOfMass = Vector3.zero;
        // The interior camera starts off so it matches cameraCurrentView being Normal.
        transform.FindChild("Camera").active = false;

        forwardLight.active = true;
        backwardLight.active = false;

        // Positions are given in an 800x480 layout and scaled. On a 1600x960 screen GetWidth(720)
        // gives 1440 and GetHeight(335) gives 670.
        btnForwardRect = new Rect(GetWidth(720), GetHeight(335), GetWidth(60), GetHeight(139));
        btnForwardArtRect = new Rect(GetWidth(725), GetHeight(340), GetWidth(60), GetHeight(90));
        CameraRect = new Rect(GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(59));
        PauseRect = new Rect(GetWidth(10), GetHeight(10), GetWidth(60), GetHeight(59));
        // Unlike the other buttons, the brake rectangles use screen fractions directly. The touch
        // and art rectangles are identical.
        btnBrakeRect = new Rect(Screen.width*0.78f, Screen.height*0.78f, Screen.width*0.08f, Screen.height*0.11f);
        btnBrakeArtRect = new Rect(Screen.width*0.78f, Screen.height*0.78f, Screen.width*0.08f, Screen.height*0.11f);

        labels.normal.textColor = Color.yellow;
        // Font size scales with screen width: 36 at 800 px wide, 72 at 1600 px.
        labels.fontSize = GetWidth(36);
        // Pause and every dialog set Time.timeScale to 0, and that value survives a scene load, so
        // it is restored here.
        Time.timeScale = 1;

        labels.font = (Font)Resources.Load("28 Days Later_0");
        labels.fontStyle = FontStyle.Bold;
        CameraButtonStyle.normal.background = (Texture2D)Resources.Load("cam_btn");
        CameraButtonStyle.hover.background = (Texture2D)Resources.Load("cam_btn_pressed");
        CameraButtonStyle.active.background = (Texture2D)Resources.Load("cam_btn_pressed");
        tglbtnParkingRect = new Rect(GetWidth(690), GetHeight(225), GetWidth(45), GetHeight(115));
        cameraCurrentView = CameraAngles.Normal;

        GroupRect = new Rect(0, 0, GetWidth(800), GetHeight(480));

        crashSound = (AudioClip)Resources.Load("Car-Crash-Sound");

        // Sound is on only when the "sound" pref, the menu's sound setting, is exactly 1.
        if (PlayerPrefs.GetInt("sound") == 1)
            audio.volume = 1;
        else
            audio.volume = 0;

        // Clears the shared result value to -1 before play starts.
        GameOverStatus.Result = -1;
        // Preloads an interstitial so the process handlers can find one ready when an outcome is
        // reached.
        AdsIntegration.Instance.HideBanner();
        AdsIntegration.Instance.LoadInterstitial();
    }

    /// <summary>
    /// Runs every frame in this order: key input, lights, per-level stop checks, the school check,
    /// physics inputs, gear shifting, and then the touch tracker sweep.
    /// </summary>
    public virtual void Update()
    {
        Debug.Log("isCrashed: " + isCrashed + " | TimeOver: " + timeOver + " | LevelCompleted: " + levelCompleted);

        // Holding space sets 35 every frame and releasing it sets 0. The stop logic below can
        // still overwrite the value in the same frame.
        if (Input.GetKey("space"))
            brakeTorque = 35;
        else if (Input.GetKeyUp("space"))
            brakeTorque = 0;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (gmstate == gamestate.play)
            {
                isPaused = true;
                audio.Pause();
                // Sleeping the rigidbody stops it until physics wakes it again.
                transform.rigidbody.Sleep();
            }
            else
            {
                Application.LoadLevel("manue");
            }
        }

        // Wipes every PlayerPrefs key, including the sound setting and the LockedLevel unlocks.
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            PlayerPrefs.DeleteAll();
            print("Memory Card Cleared");
        }

        // The lights follow the gear only in the outside view. In steering view they keep whatever
        // state they had.
        if (isParkingGear &&  !isSteerView)
        {
            forwardLight.active = true;
            backwardLight.active = false;
        }
        else if (!isParkingGear && !isSteerView)
        {
            forwardLight.active = false;
            backwardLight.active = true;
        }

        ////Function to do when al the conditions are met according to levels
        GameObject bus = GameObject.Find("SchoolBus01");
        // The bus and school objects are looked up by name every frame, and both must exist in
        // every level.
        GameObject school = GameObject.Find("SchoolArea");

        GameObject parkinglot1=null;
        GameObject parkinglot2=null;
        GameObject parkinglot3=null;

        // Each level block tests a 3x3 unit square, x and z only, around the current parking area.
        // Inside it, the brake is released when the kid count is a multiple of 3 and held at 1000
        // otherwise. Outside it, the brake is released once the count is a nonzero multiple of 3.
        if (Application.loadedLevelName == "level1")
        {
            parkinglot1 = GameObject.Find("parkingarea");
            // The test is within 1.5 units on both x and z. Height is ignored, so the bus only has
            // to be above the area.
            if ((bus.transform.position.x <= (parkinglot1.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot1.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot1.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot1.transform.position.z - 1.5)))
            {
                isKidPicked = true;
                stopNumber = 1;

                // Net result depends only on the remainder. With 4 kids, 4 % 3 = 1 gives 1000 and
                // holds the bus until the count reaches 6. With 0 kids the remainder is 0, so the
                // bus is not held.
                brakeTorque = 1000;
                if (numberofkids % 3 == 0)
                    brakeTorque = 0;
                if (numberofkids % 3 != 0)
                    brakeTorque = 1000;

            }
            else
            {
                // Leaving the area only releases the brake after a completed group of three. The
                // brake button being held keeps its torque, and any other count leaves brakeTorque
                // unchanged.
                if ((numberofkids % 3 == 0) && (numberofkids != 0))
                {
                    if (!BrakeButtonPressed)
                        brakeTorque = 0;
                    isKidPicked = false;
                }
            }
        }

        if (Application.loadedLevelName == "level2")
        {
            // nav.obj_num decides which single stop area is live, so only one area is tested per
            // frame.
            if (nav.obj_num == 0)
            {
                parkinglot1 = GameObject.Find("parkingarea");
                if ((bus.transform.position.x <= (parkinglot1.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot1.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot1.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot1.transform.position.z - 1.5)))
                {
                    isKidPicked = true;
                    brakeTorque = 1000;
                    // Here stopNumber is only set once the count is a multiple of 3. The other
                    // stops set it as soon as the bus enters.
                    if (numberofkids % 3 == 0)
                    {
                        brakeTorque = 0;
                        stopNumber = 1;
                    }
                    if (numberofkids % 3 != 0)
                        brakeTorque = 1000;

                }
                else
                {
                    if ((numberofkids % 3 == 0) && (numberofkids != 0))
                    {
                        if (!BrakeButtonPressed)
                            brakeTorque = 0;
                        isKidPicked = false;
                    }
                }
            }

            else if(nav.obj_num == 1)
            {
                // The second stop uses the object named "parkingarea2". It is looked up only while
                // obj_num is 1.
                parkinglot2 = GameObject.Find("parkingarea2");

                if ((bus.transform.position.x <= (parkinglot2.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot2.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot2.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot2.transform.position.z - 1.5)))
                {
                    isKidPicked = true;
                    stopNumber = 2;

                    brakeTorque = 1000;
                    if (numberofkids % 3 == 0)
                        brakeTorque = 0;
                    if (numberofkids % 3 != 0)
                        brakeTorque = 1000;

                }
                else
                {
                    if ((numberofkids % 3 == 0) && (numberofkids != 0))
                    {
                        if (!BrakeButtonPressed)
                            brakeTorque = 0;
                        isKidPicked = false;
                    }
                }
            }
        }

        if (Application.loadedLevelName == "level3")
        {
            if (nav.obj_num == 0)
            {
                parkinglot1 = GameObject.Find("parkingarea");
                if ((bus.transform.position.x <= (parkinglot1.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot1.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot1.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot1.transform.position.z - 1.5)))
                {
                    isKidPicked = true;
                    stopNumber = 1;
                    brakeTorque = 1000;
                    if (numberofkids % 3 == 0)
                        brakeTorque = 0;
                    if (numberofkids % 3 != 0)
                        brakeTorque = 1000;

                }
                else
                {
                    if ((numberofkids % 3 == 0) && (numberofkids != 0))
                    {
                        if (!BrakeButtonPressed)
                            brakeTorque = 0;
                        isKidPicked = false;
                    }
                }
            }

            else if (nav.obj_num == 1)
            {
                parkinglot2 = GameObject.Find("parkingarea2");

                if ((bus.transform.position.x <= (parkinglot2.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot2.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot2.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot2.transform.position.z - 1.5)))
                {
                    isKidPicked = true;
                    stopNumber = 2;

                    brakeTorque = 1000;
                    if (numberofkids % 3 == 0)
                        brakeTorque = 0;
                    if (numberofkids % 3 != 0)
                        brakeTorque = 1000;

                }
                else
                {
                    if ((numberofkids % 3 == 0) && (numberofkids != 0))
                    {
                        if (!BrakeButtonPressed)
                            brakeTorque = 0;
                        isKidPicked = false;
                    }
                }
            }

            else if (nav.obj_num == 2)
            {
                // The third stop uses the object named "parkingarea3", and the number of stops
                // differs per level name.
                parkinglot3 = GameObject.Find("parkingarea3");
                if ((bus.transform.position.x <= (parkinglot3.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot3.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot3.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot3.transform.position.z - 1.5)))
                {
                    isKidPicked = true;
                    stopNumber = 3;

                    brakeTorque = 1000;
                    if (numberofkids % 3 == 0)
                        brakeTorque = 0;
                    if (numberofkids % 3 != 0)
                        brakeTorque = 1000;

                }
                else
                {
                    if ((numberofkids % 3 == 0) && (numberofkids != 0))
                    {
                        if (!BrakeButtonPressed)
                            brakeTorque = 0;
                        isKidPicked = false;
                    }
                }
            }
        }

        if (Application.loadedLevelName == "level4")
        {
            if (nav.obj_num == 0)
            {
                parkinglot1 = GameObject.Find("parkingarea");
                if ((bus.transform.position.x <= (parkinglot1.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot1.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot1.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot1.transform.position.z - 1.5)))
                {
                    isKidPicked = true;
                    stopNumber = 1;
                    brakeTorque = 1000;
                    if (numberofkids % 3 == 0)
                        brakeTorque = 0;
                    if (numberofkids % 3 != 0)
                        brakeTorque = 1000;

                }
                else
                {
                    if ((numberofkids % 3 == 0) && (numberofkids != 0))
                    {
                        if (!BrakeButtonPressed)
                            brakeTorque = 0;
                        isKidPicked = false;
                    }
                }
            }

            // These are separate ifs rather than else-if, but nothing in the blocks changes
            // nav.obj_num, so at most one of them runs.
            if (nav.obj_num == 1)
            {
                parkinglot2 = GameObject.Find("parkingarea2");

                if ((bus.transform.position.x <= (parkinglot2.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot2.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot2.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot2.transform.position.z - 1.5)))
                {
                    isKidPicked = true;
                    stopNumber = 2;

                    brakeTorque = 1000;
                    if (numberofkids % 3 == 0)
                        brakeTorque = 0;
                    if (numberofkids % 3 != 0)
                        brakeTorque = 1000;

                }
                else
                {
                    if ((numberofkids % 3 == 0) && (numberofkids != 0))
                    {
                        if (!BrakeButtonPressed)
                            brakeTorque = 0;
                        isKidPicked = false;
                    }
                }
            }

            if (nav.obj_num == 2)
            {
                parkinglot3 = GameObject.Find("parkingarea3");
                if ((bus.transform.position.x <= (parkinglot3.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot3.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot3.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot3.transform.position.z - 1.5)))
                {
                    isKidPicked = true;
                    stopNumber = 3;

                    brakeTorque = 1000;
                    if (numberofkids % 3 == 0)
                        brakeTorque = 0;
                    if (numberofkids % 3 != 0)
                        brakeTorque = 1000;

                }
                else
                {
                    if ((numberofkids % 3 == 0) && (numberofkids != 0))
                    {
                        if (!BrakeButtonPressed)
                            brakeTorque = 0;
                        isKidPicked = false;
                    }
                }
            }
        }

        if (Application.loadedLevelName == "level5")
        {
            if (nav.obj_num == 0)
            {
                parkinglot1 = GameObject.Find("parkingarea");
                if ((bus.transform.position.x <= (parkinglot1.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot1.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot1.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot1.transform.position.z - 1.5)))
                {
                    isKidPicked = true;
                    stopNumber = 1;
                    brakeTorque = 1000;
                    if (numberofkids % 3 == 0)
                        brakeTorque = 0;
                    if (numberofkids % 3 != 0)
                        brakeTorque = 1000;

                }
                else
                {
                    if ((numberofkids % 3 == 0) && (numberofkids != 0))
                    {
                        if (!BrakeButtonPressed)
                            brakeTorque = 0;
                        isKidPicked = false;
                    }
                }
            }

            if (nav.obj_num == 1)
            {
                parkinglot2 = GameObject.Find("parkingarea2");

                if ((bus.transform.position.x <= (parkinglot2.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot2.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot2.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot2.transform.position.z - 1.5)))
                {
                    isKidPicked = true;
                    stopNumber = 2;

                    brakeTorque = 1000;
                    if (numberofkids % 3 == 0)
                        brakeTorque = 0;
                    if (numberofkids % 3 != 0)
                        brakeTorque = 1000;

                }
                else
                {
                    if ((numberofkids % 3 == 0) && (numberofkids != 0))
                    {
                        if (!BrakeButtonPressed)
                            brakeTorque = 0;
                        isKidPicked = false;
                    }
                }
            }

            if (nav.obj_num == 2)
            {
                parkinglot3 = GameObject.Find("parkingarea3");
                if ((bus.transform.position.x <= (parkinglot3.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot3.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot3.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot3.transform.position.z - 1.5)))
                {
                    isKidPicked = true;
                    stopNumber = 3;

                    brakeTorque = 1000;
                    if (numberofkids % 3 == 0)
                        brakeTorque = 0;
                    if (numberofkids % 3 != 0)
                        brakeTorque = 1000;

                }
                else
                {
                    if ((numberofkids % 3 == 0) && (numberofkids != 0))
                    {
                        if (!BrakeButtonPressed)
                            brakeTorque = 0;
                        isKidPicked = false;
                    }
                }
            }

        }

        if (Application.loadedLevelName == "level6")
        {
            if (nav.obj_num == 0)
            {
                parkinglot1 = GameObject.Find("parkingarea");
                if ((bus.transform.position.x <= (parkinglot1.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot1.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot1.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot1.transform.position.z - 1.5)))
                {
                    isKidPicked = true;
                    stopNumber = 1;
                    brakeTorque = 1000;
                    if (numberofkids % 3 == 0)
                        brakeTorque = 0;
                    if (numberofkids % 3 != 0)
                        brakeTorque = 1000;

                }
                else
                {
                    if ((numberofkids % 3 == 0) && (numberofkids != 0))
                    {
                        if (!BrakeButtonPressed)
                            brakeTorque = 0;
                        isKidPicked = false;
                    }
                }
            }

            if (nav.obj_num == 1)
            {
                parkinglot2 = GameObject.Find("parkingarea2");

                if ((bus.transform.position.x <= (parkinglot2.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot2.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot2.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot2.transform.position.z - 1.5)))
                {
                    isKidPicked = true;
                    stopNumber = 2;

                    brakeTorque = 1000;
                    if (numberofkids % 3 == 0)
                        brakeTorque = 0;
                    if (numberofkids % 3 != 0)
                        brakeTorque = 1000;

                }
                else
                {
                    if ((numberofkids % 3 == 0) && (numberofkids != 0))
                    {
                        if (!BrakeButtonPressed)
                            brakeTorque = 0;
                        isKidPicked = false;
                    }
                }
            }

            if (nav.obj_num == 2)
            {
                parkinglot3 = GameObject.Find("parkingarea3");
                if ((bus.transform.position.x <= (parkinglot3.transform.position.x + 1.5)) && (bus.transform.position.x >= (parkinglot3.transform.position.x - 1.5)) && (bus.transform.position.z <= (parkinglot3.transform.position.z + 1.5)) && (bus.transform.position.z >= (parkinglot3.transform.position.z - 1.5)))
                {
                    isKidPicked = true;
                    stopNumber = 3;

                    brakeTorque = 1000;
                    if (numberofkids % 3 == 0)
                        brakeTorque = 0;
                    if (numberofkids % 3 != 0)
                        brakeTorque = 1000;

                }
                else
                {
                    if ((numberofkids % 3 == 0) && (numberofkids != 0))
                    {
                        if (!BrakeButtonPressed)
                            brakeTorque = 0;
                        isKidPicked = false;
                    }
                }
            }
        }

        // The school square is 4x4 units, wider than the stops. Integer division means that with
        // numberofStop 2, counts of 6, 7 or 8 all complete the level.
        if ((bus.transform.position.x <= (school.transform.position.x + 2)) && (bus.transform.position.x >= (school.transform.position.x - 2)) && (bus.transform.position.z <= (school.transform.position.z + 2)) && (bus.transform.position.z >= (school.transform.position.z - 2)))
        {
            if (numberofkids / 3 == numberofStop)
                levelCompleted = true;
        }

        //Engine RPM
        rigidbody.drag = rigidbody.velocity.magnitude / 250;
        // Average front wheel rpm times the current ratio. For example, 200 and 300 rpm in ratio 3
        // gives 750.
        EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio[CurrentGear];
        // ShiftGears reads the EngineRPM just computed, and the torque lines below then use the
        // possibly changed gear.
        ShiftGears();
        ((dumpertuchsteering)GetComponent(typeof(dumpertuchsteering))).enabled = true;
        // Motor torque is divided by the gear ratio and scaled by throttle. For example, 50
        // torque in ratio 2 at full throttle (1) gives 25 per front wheel. Only the front wheels
        // drive and brake.
        FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * throttle;
        FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * throttle;
        // Both front wheels get the same angle, 10 degrees per unit of xAxis.
        FrontLeftWheel.steerAngle = 10 * xAxis;
        FrontRightWheel.steerAngle = 10 * xAxis;
        FrontLeftWheel.brakeTorque = brakeTorque;
        FrontRightWheel.brakeTorque = brakeTorque;
        dumperTouchTracker tracker;
        // A tracker counts as live only if its isDirty is true after the touch loop below.
        // Trackers that no current touch keeps dirty are ended in the final sweep.
        foreach (dumperTouchTracker _tracker in trackers)
        {
            _tracker.Clean();
        }
        //Update or create a tracker for each touch
        foreach (Touch touch in Input.touches)
        {
            // The Hashtable returns null for an unknown fingerId and also holds null for ended
            // fingers, so both cases start a new tracker.
            tracker = trackerLookup[touch.fingerId] as dumperTouchTracker;
            if (tracker != null)
            {
                tracker.Update(touch);
            }
            else
            {
                tracker = BeginTracking(touch);
            }
        }
        //Clean up trackers with no valid touch
        System.Collections.ArrayList old = new System.Collections.ArrayList();
        foreach (dumperTouchTracker _tracker in trackers)
        {
            if (!_tracker.isDirty)
            {
                old.Add(_tracker);
            }
        }
        foreach (dumperTouchTracker _tracker in old)
        {
            EndTracking(_tracker);
        }
    }

    /// <summary>
    /// Every contact point whose other collider is tagged "SorrundingTraffic" plays the crash clip
    /// and sets isCrashed. One collision with several such contacts plays the clip once per
    /// contact.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        print("crashed1");
        foreach (ContactPoint contact in collision.contacts)
        {
            if (contact.otherCollider.tag.Equals("SorrundingTraffic"))
            {
                audio.PlayOneShot(crashSound);
                isCrashed = true;

            }
        }
    }

    public virtual void OnGUI()
    {
        GUI.skin = myskin;
        // Computed before showgui, so it uses the startTime set on the previous GUI pass. OnGUI
        // can run several times per frame.
        Etimer = (int)(timeDuration - startTime);
        showgui();
        
    }

    /// <summary>
    /// When EngineRPM is at or above the maximum, it takes the lowest gear index whose left-wheel
    /// rpm times ratio is below the maximum. When EngineRPM is at or below the minimum, it takes
    /// the highest index above the minimum. If no gear fits, the current gear is kept.
    /// </summary>
    public virtual void ShiftGears()
    {
        int AppropriateGear;

        if (EngineRPM >= MaxEngineRPM)
        {
            AppropriateGear = CurrentGear;

            for (int i = 0; i < GearRatio.Length; i++)
            {
                // With ratios [4, 3, 2], max 1000 and 300 wheel rpm: 1200 fails and 900 passes, so
                // gear 1 is chosen. The search uses only the left wheel, while EngineRPM averages
                // both wheels.
                if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
                {
                    AppropriateGear = i;
                    break;
                }
            }

            CurrentGear = AppropriateGear;
        }

        if (EngineRPM <= MinEngineRPM)
        {
            AppropriateGear = CurrentGear;

            for (int j = GearRatio.Length - 1; j >= 0; j--)
            {
                if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
                {
                    AppropriateGear = j;
                    break;
                }
            }

            CurrentGear = AppropriateGear;
        }
    }

    
    /// <summary>
    /// Registers a new tracker in both the list and the lookup under its fingerId, and returns it
    /// to the touch loop.
    /// </summary>
    public virtual dumperTouchTracker BeginTracking(Touch touch)
    {
        dumperTouchTracker tracker = new dumperTouchTracker(touch);
        trackers.Add(tracker);
        trackerLookup[touch.fingerId] = tracker;
        return tracker;
    }

    public virtual void EndTracking(dumperTouchTracker tracker)
    {
        tracker.End();
        trackers.Remove(tracker);
        // The lookup entry is set to null rather than removed, and the touch loop treats null like
        // a missing key.
        trackerLookup[tracker.fingerId] = null;
    }

    public virtual int GetHeight(float value)
    {
        // Converts a value from the 480-pixel-high layout to the real screen. 240 on a 1080-high
        // screen gives 540. The cast truncates toward zero.
        float percent = value * 100F / 480F;
        return (int)((Screen.height * percent) / 100);
    }

    public virtual int GetWidth(float value)
    {
        // Same scaling against an 800-pixel-wide layout: 400 on a 1920-wide screen gives 960.
        float percent = value * 100F / 800F;
        return (int)((Screen.width * percent) / 100);
    }

    /// <summary>
    /// Checks the play state first, then either level complete or crash, then time over, then
    /// pause. More than one block can draw in one pass. Each outcome block stops the bus, disables
    /// steering and the speedometer, and covers the screen with its texture.
    /// </summary>
    public virtual void showgui()
    {
        if (gmstate == gamestate.play)
        {
            playstate();
            // Forces normal time on every play-state pass and turns steering and the speedometer
            // back on.
            Time.timeScale = 1;
            ((dumpertuchsteering)GetComponent(typeof(dumpertuchsteering))).enabled = true;
            ((Speedo)GetComponent(typeof(Speedo))).enabled = true;
        }
        // Level complete takes precedence over a crash, such as traffic hitting the parked bus
        // afterwards, while isPaused is not set. Time over is checked separately below and can
        // draw on top.
        if (levelCompleted && !isPaused)
        {
            transform.rigidbody.Sleep();
            audio.Pause();
            ((dumpertuchsteering)GetComponent(typeof(dumpertuchsteering))).enabled = false;
            ((Speedo)GetComponent(typeof(Speedo))).enabled = false;
            gmstate = gamestate.nonplay;

            if (isleadAds)
            {
                leadboltwall();
                isleadAds = false;
            }

            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1.0f, Screen.height * 1.0f), levelCompletedTexture);

            // The called flag keeps the many OnGUI passes from scheduling the handler more than
            // once. Invoke runs on scaled time, so its 3 s delay only passes while Time.timeScale
            // is above 0.
            if (PlayerPrefs.GetInt("processLevelCompletedCalled") == 0)
            {
                Invoke("processLevelCompleted", 3.0f);
                PlayerPrefs.SetInt("processLevelCompletedCalled", 1);
            }

            // Becomes 1 only after processLevelCompleted runs without an ad ready. Until then only
            // the full-screen texture is shown.
            if (PlayerPrefs.GetInt("LevelCompleted") == 1)
            {
                print("ShowDialog Called");
                ShowDialog(Dialogs.Success);
                // Clears the called flag on each pass that draws the dialog, so the check above
                // can schedule the handler again on a later pass.
                PlayerPrefs.SetInt("processLevelCompletedCalled", 0);

            }
        }
        else if (isCrashed && !isPaused && !levelCompleted)
        {
            rigidbody.Sleep();
            ((dumpertuchsteering)GetComponent(typeof(dumpertuchsteering))).enabled = false;
            ((Speedo)GetComponent(typeof(Speedo))).enabled = false;
            // The crash and time-over blocks only clear this flag, with no other effect in this
            // class.
            if (isDeathAds)
                isDeathAds = false;

            gmstate = gamestate.nonplay;
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1.0f, Screen.height * 1.0f), crashedTex);

            if (PlayerPrefs.GetInt("processCrashedCalled") == 0)
            {
                Invoke("processCrashed", 3.0f);
                PlayerPrefs.SetInt("processCrashedCalled", 1);
            }
          
            if (PlayerPrefs.GetInt("Crashed") == 1)
            {
                print("ShowDialog Called");
                ShowDialog(Dialogs.Crashed);
                PlayerPrefs.SetInt("processCrashedCalled", 0);
            }
                     
        }
        // Checked separately from the branch above, so it can draw over a level-complete screen.
        // It is skipped when the bus has crashed.
        if (timeOver && !isCrashed)
        {
            audio.Pause();
            transform.rigidbody.Sleep();
            ((dumpertuchsteering)GetComponent(typeof(dumpertuchsteering))).enabled = false;
            ((Speedo)GetComponent(typeof(Speedo))).enabled = false;

            gmstate = gamestate.nonplay;

            if (isDeathAds)
                isDeathAds = false;


            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1.0f, Screen.height * 1.0f), timeOverTex);

            if (PlayerPrefs.GetInt("processTimeOverCalled") == 0)
            {
                Invoke("processTimeOver", 3.0f);
                PlayerPrefs.SetInt("processTimeOverCalled", 1);
            }
            if (PlayerPrefs.GetInt("TimeOver") == 1)
            {
                print("ShowDialog Called");
                ShowDialog(Dialogs.TimeOver);
                PlayerPrefs.SetInt("processTimeOverCalled", 0);

            }
        }

        // Pause is ignored once time is over or the bus has crashed. ShowDialog then keeps time
        // frozen until Resume is pressed.
        if (isPaused && !timeOver && !isCrashed)
        {
            audio.Pause();
            Time.timeScale = 0;
            ((dumpertuchsteering)GetComponent(typeof(dumpertuchsteering))).enabled = false;
            ((Speedo)GetComponent(typeof(Speedo))).enabled = false;

            gmstate = gamestate.nonplay;
            ShowDialog(Dialogs.Paused);
        }
    }

    /// <summary>
    /// Draws the driving HUD for one GUI pass and advances the countdown. It also detects when the
    /// time runs out.
    /// </summary>
    public virtual void playstate()
    {
        if (!audio.isPlaying)
            audio.Play();

        // Truncated seconds plus one. Together with OnGUI, this makes the displayed value
        // timeDuration minus that number.
        startTime = (int)Time.timeSinceLevelLoad + 1;
        // Uses custom style 20 of myskin, so the skin must define at least 21 custom styles.
        GUI.Label(new Rect(Screen.width * 0.80f, Screen.height * 0.03f, Screen.width * 0.10f, Screen.height * 0.10f), "Time : " + TimerFormat.FormatTime(Etimer), myskin.customStyles[20]);

        ///Pause Game
        if (GUI.Button(PauseRect,string.Empty,myskin.customStyles[13]))
        {
            isPaused = true;
            audio.Pause();
            Time.timeScale = 0;
        }

        // The camera button only toggles the view. Rectangle and style come from Start.
        if (GUI.Button(CameraRect, string.Empty, CameraButtonStyle))
            setCameraView();

        // Only the artwork reflects the pressed flags here. This method never sets
        // ForwardButtonPressed or BrakeButtonPressed.
        if (ForwardButtonPressed)
            GUI.DrawTexture(btnForwardArtRect, ForwardButtonActiveText);
        else
            GUI.DrawTexture(btnForwardArtRect, ForwardButtonNormalText);

        if (BrakeButtonPressed)
            GUI.DrawTexture(btnBrakeArtRect, BrakeButtonActiveText);
        else
            GUI.DrawTexture(btnBrakeArtRect, BrakeButtonNormalText);


        if (isParkingGear)
            GUI.DrawTexture(tglbtnParkingRect, ParkingToggleBtn);
        else
            GUI.DrawTexture(tglbtnParkingRect, ReverseToggleBtn);

        // Exact equality between an int and a double. With 160, it becomes true while 159 to 160 s
        // have passed since load, which makes startTime 160.
        if (timeDuration == startTime)
        {
            Time.timeScale = 0;
            timeOver = true;
        }
    }

    /// <summary>
    /// Switches between the outside bus camera and the child camera, and keeps isSteerView in step
    /// so Update stops driving the lights in steering view.
    /// </summary>
    public virtual void setCameraView()
    {
        if (cameraCurrentView == CameraAngles.Normal)
        {
            isSteerView = true;
            bus_Camera.active = false;
            transform.FindChild("Camera").active = true;
            cameraCurrentView = CameraAngles.steeringview;
        }
        else
            if (cameraCurrentView == CameraAngles.steeringview)
            {
                isSteerView = false;
                bus_Camera.active = true;
                transform.FindChild("Camera").active = false;
                cameraCurrentView = CameraAngles.Normal;
            }
    }

    /// <summary>
    /// Draws a full-screen background, a logo and buttons for the given dialog. It ends by setting
    /// Time.timeScale to 0, so time stays frozen while any dialog is up.
    /// </summary>
    public virtual void ShowDialog(Dialogs dialog)
    {
        if (dialog == Dialogs.Success)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1.0f, Screen.height * 1.0f), background);
            GUI.DrawTexture(new Rect(Screen.width * 0.225f, Screen.height * 0.10f, Screen.width * 0.55f, Screen.height * 0.16f), levelcomplete_logo);

            // Every dialog's first button loads the scene named "manue".
            if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.38f, Screen.width * 0.10f, Screen.height * 0.155f),string.Empty, myskin.customStyles[18]))
                Application.LoadLevel("manue");

            // Build index 6 gets no Next button. Any other index unlocks and offers the next build
            // index.
            if (Application.loadedLevel != 6)
            {
                // Completing this level unlocks the next one in the picker, which reads the
                // LockedLevel keys. Replaying an earlier level never locks anything again.
                PlayerPrefs.SetInt("LockedLevel" + (Application.loadedLevel + 1), 1);

                // Loads the scene at the next build index, so scenes must be ordered in the build
                // settings.
                if (GUI.Button(new Rect(Screen.width * 0.425f, Screen.height * 0.325f, Screen.width * 0.15f, Screen.height * 0.25f),string.Empty, myskin.customStyles[19]))
                    Application.LoadLevel((Application.loadedLevel + 1));
            }

            // Restart reloads the current scene by name, and Start then resets the static state.
            if (GUI.Button(new Rect(Screen.width * 0.57f, Screen.height * 0.38f, Screen.width * 0.10f, Screen.height * 0.155f), string.Empty, myskin.customStyles[17]))
                Application.LoadLevel(Application.loadedLevelName);
        }
                // game over
        else
        {
            // Crash and time-over dialogs share the same layout and the game-over logo. Each
            // offers the menu and a restart.
            if (dialog == Dialogs.Crashed)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1.0f, Screen.height * 1.0f), background);
                GUI.DrawTexture(new Rect(Screen.width * 0.225f, Screen.height * 0.10f, Screen.width * 0.55f, Screen.height * 0.16f), gameover_logo);

                if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.30f, Screen.width * 0.15f, Screen.height * 0.25f),string.Empty, myskin.customStyles[18]))
                    Application.LoadLevel("manue");

                if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.30f, Screen.width * 0.15f, Screen.height * 0.25f), string.Empty, myskin.customStyles[17]))
                {
                    Application.LoadLevel(Application.loadedLevelName);
                    isCrashed = false;
                }
            }
            else if (dialog == Dialogs.TimeOver)
                    {
                GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1.0f, Screen.height * 1.0f), background);
                GUI.DrawTexture(new Rect(Screen.width * 0.225f, Screen.height * 0.10f, Screen.width * 0.55f, Screen.height * 0.16f), gameover_logo);

                if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.30f, Screen.width * 0.15f, Screen.height * 0.25f),string.Empty, myskin.customStyles[18]))
                    Application.LoadLevel("manue");

                if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.30f, Screen.width * 0.15f, Screen.height * 0.25f), string.Empty, myskin.customStyles[17]))
                {
                    Application.LoadLevel(Application.loadedLevelName);
                    isCrashed = false;
                }              
            }
            else if (dialog == Dialogs.Paused)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1.0f, Screen.height * 1.0f), background);
                GUI.DrawTexture(new Rect(Screen.width * 0.225f, Screen.height * 0.10f, Screen.width * 0.55f, Screen.height * 0.16f), pause_logo);

                if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.38f, Screen.width * 0.10f, Screen.height * 0.155f),string.Empty, myskin.customStyles[18]))
                    Application.LoadLevel("manue");

                // Resume is the only button that undoes the freeze. It restores time scale and
                // play state and restarts the audio.
                if (GUI.Button(new Rect(Screen.width * 0.425f, Screen.height * 0.325f, Screen.width * 0.15f, Screen.height * 0.25f),string.Empty, myskin.customStyles[1]))
                {
                    isPaused = false;
                    Time.timeScale = 1;
                    gmstate = gamestate.play;
                    audio.Play();
                }

                if (GUI.Button(new Rect(Screen.width * 0.57f, Screen.height * 0.38f, Screen.width * 0.10f, Screen.height * 0.155f),string.Empty, myskin.customStyles[17]))
                    Application.LoadLevel(Application.loadedLevelName);
            }
        }

        // Runs after every dialog type, including Success, so time is zeroed on each pass that
        // draws a dialog.
        Time.timeScale = 0;
    }

    public virtual void leadboltwall()
    {
    }

		public virtual void processCrashed()
		{
        print("Calling");
        // With an ad ready, it saves ReturnCode 0 and shows the ad, and leaves Crashed at 0 so no
        // crash dialog is drawn. Otherwise it sets Crashed to 1, which lets showgui draw the
        // dialog on the next pass.
        if(AdsIntegration.Instance.IsInterstitialLoaded())
        {
            PlayerPrefs.SetInt("ReturnCode", 0);

            // Save the data to disk
            PlayerPrefs.Save();
            // PlayerPrefs.Save runs first so that ReturnCode is on disk before the ad takes over
            // the screen.
            AdsIntegration.Instance.ShowInterstitial();
		}
		else
			PlayerPrefs.SetInt("Crashed",1);
		}

		/// <summary>
		/// Same as processCrashed, but with ReturnCode 1 when an ad is shown, or TimeOver set to 1
		/// to unlock the time-over dialog.
		/// </summary>
		public virtual void processTimeOver()
		{
				print("Calling");
        if (AdsIntegration.Instance.IsInterstitialLoaded())
        {
            PlayerPrefs.SetInt("ReturnCode", 1);

            // Save the data to disk
            PlayerPrefs.Save();

            AdsIntegration.Instance.ShowInterstitial();
		}
		else
			PlayerPrefs.SetInt("TimeOver",1);
		}

		/// <summary>
		/// Same pattern with ReturnCode 2 when an ad is shown. Otherwise LevelCompleted is set to
		/// 1, which makes showgui call ShowDialog with Success.
		/// </summary>
		public virtual void processLevelCompleted()
		{
				print("Calling");
        if (AdsIntegration.Instance.IsInterstitialLoaded())
        {
            PlayerPrefs.SetInt("ReturnCode", 2);

            // Save the data to disk
            PlayerPrefs.Save();

            AdsIntegration.Instance.ShowInterstitial();
		}
		else
			PlayerPrefs.SetInt("LevelCompleted",1);
		}
}

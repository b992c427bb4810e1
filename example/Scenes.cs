// The scenes of the game's build, as the Unity editor would hold them: 0 the main menu, 1 to 6
// the levels, 7 the level picker. Each builder makes the objects, names, tags and field values
// that the scripts look up; blank named textures stand for the scenes' art.
using System.Linq;
using UnityEngine;

/// <summary>
/// Build indices come from the order of the AddScene calls in Start, so the menu, levels and picker
/// must stay registered in that order for Engine.Load(index) to find them.
/// </summary>
public static class Scenes
{
    /// <summary>A new start of the game with its saved prefs at prefsPath: the scenes are
    /// registered and the main menu is loaded.</summary>
    public static void Start(string prefsPath)
    {
        // Reset empties the scene list, so calling Start again does not append a second set of
        // scenes and shift every build index.
        Engine.Reset();
        // Setting the path also drops any prefs values already held, so they belong to this path
        // only.
        Engine.PrefsPath = prefsPath;
        // "manue" is build index 0, "level1" to "level6" are 1 to 6, and "Levels" is 7.
        Engine.AddScene("manue", Menu);
        for (int n = 1; n <= 6; n++)
        {
            // Level 1 gets 1 stop, level 2 gets 2, and levels 3 to 6 get 3, which is the most that
            // stopNames in Level can name.
            int stops = n == 1 ? 1 : n == 2 ? 2 : 3;
            // The lambda captures stops, declared fresh in each pass; capturing the single loop
            // variable n would give every level the value it holds after the loop.
            Engine.AddScene("level" + n, () => Level(stops));
        }
        Engine.AddScene("Levels", Picker);
        // Loading builds the menu and calls Awake; Start on its scripts waits for the first
        // Engine.Frame.
        Engine.Load(0);
    }

    /// <summary>
    /// A texture carries only its name, which the draw list prints in place of the image.
    /// </summary>
    static Texture2D Art(string name) => new Texture2D { name = name };

    static GameObject Make(string name, Vector3 position, Transform parent = null)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent);
        o.transform.position = position;
        return o;
    }

    static void Menu()
    {
        var menu = new GameObject("Menu");
        menu.AddComponent<AudioSource>();
        menu.AddComponent<dummyGraphics>();
    }

    static void Picker()
    {
        var picker = new GameObject("Levels");
        picker.AddComponent<AudioSource>();
        picker.AddComponent<Levels>();
    }

    static void Level(int stops)
    {
        var bus = Make("SchoolBus01", Vector3.zero);
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<AudioSource>();
        var driver = bus.AddComponent<dumperscript>();
        var steering = bus.AddComponent<dumpertuchsteering>();
        var speedo = bus.AddComponent<Speedo>();
        var map = bus.AddComponent<MiniMapScript>();

        // One inactive object shared by all four tyres as their SlipPrefab.
        var skid = new GameObject("SkidMark") { active = false };
        var wheels = new[] { "FrontLeft", "FrontRight", "BackLeft", "BackRight" }.Select((w, i) =>
        {
            // An even index is a left wheel (x -1) and an index below 2 a front one (z 2), so
            // FrontLeft sits at (-1, 0.5, 2) and BackRight at (1, 0.5, -2).
            var collider = Make(w + "Wheel", new Vector3(i % 2 == 0 ? -1 : 1, 0.5f, i < 2 ? 2 : -2), bus.transform).AddComponent<WheelCollider>();
            var tyre = Make(w + "Tyre", collider.transform.position, bus.transform).AddComponent<WheelAlignment_Script>();
            tyre.CorrespondingCollider = collider;
            tyre.SlipPrefab = skid;
            return collider;
        }).ToArray();
        Make("Camera", new Vector3(0, 2, 1.5f), bus.transform).AddComponent<Camera>();
        var nav = Make("Navigator", Vector3.zero, bus.transform);
        nav.AddComponent<Navigator>();
        var frontView = Make("frontView", new Vector3(0, 2, 0), bus.transform);
        var backView = Make("backView", new Vector3(0, 2, 0), bus.transform);
        // Turned 180 degrees about y, backView faces the opposite way from frontView at the same
        // point.
        backView.transform.rotation = Quaternion.Euler(0, 180, 0);

        driver.FrontLeftWheel = wheels[0];
        driver.FrontRightWheel = wheels[1];
        driver.BackLeftWheel = wheels[2];
        driver.BackRightWheel = wheels[3];
        driver.GearRatio = new[] { 3f, 2f, 1.5f, 1f };
        driver.forwardLight = Make("forwardLight", new Vector3(0, 1, 3), bus.transform);
        driver.backwardLight = Make("backwardLight", new Vector3(0, 1, -3), bus.transform);
        driver.numberofStop = stops;
        driver.ForwardButtonNormalText = Art("pedal");
        driver.ForwardButtonActiveText = Art("pedal_pressed");
        driver.BrakeButtonNormalText = Art("brake");
        driver.BrakeButtonActiveText = Art("brake_pressed");
        driver.ParkingToggleBtn = Art("gear_drive");
        driver.ReverseToggleBtn = Art("gear_reverse");
        driver.background = Art("dialog_bg");
        driver.pause_logo = Art("pause_logo");
        driver.gameover_logo = Art("gameover_logo");
        driver.levelcomplete_logo = Art("levelcomplete_logo");
        driver.crashedTex = Art("crashed");
        driver.timeOverTex = Art("time_over");
        driver.levelCompletedTexture = Art("level_complete");
        // Styles 0 to 20 exist; those not given art below keep a null background and show as "-"
        // in the draw list.
        driver.myskin = new GUISkin { customStyles = Enumerable.Range(0, 21).Select(_ => new GUIStyle()).ToArray() };
        foreach (var (index, art) in new[] { (1, "resume_btn"), (13, "pause_btn"), (17, "retry_btn"), (18, "menu_btn"), (19, "next_btn") })
            driver.myskin.customStyles[index].normal.background = Art(art);

        // A full turn of the wheel either way steers the front wheels their whole 10 degrees.
        steering.maximumAngle = 100;
        steering.wheelTexture = Art("steering_wheel");
        speedo.dialTex = Art("speedo_dial");
        speedo.needleTex = Art("speedo_needle");
        speedo.topSpeed = 40;
        speedo.topSpeedAngle = 240;

        // This camera is not parented to the bus; SmoothFollow follows it through frontView and
        // backView.
        var follow = Make("bus_Camera", new Vector3(0, 12, -10));
        follow.AddComponent<Camera>();
        var smooth = follow.AddComponent<SmoothFollow>();
        smooth.target = frontView.transform;
        smooth.backView = backView.transform;
        Make("OrbitCam", Vector3.zero).AddComponent<OrbitCam>().target = bus.transform;

        string[] stopNames = { "parkingarea", "parkingarea2", "parkingarea3" };
        for (int s = 0; s < stops; s++)
        {
            // Stops step 50 along x and z: s 0 is at (0, 0, 50), s 1 at (50, 0, 100), s 2 at (100,
            // 0, 150).
            var stop = Make(stopNames[s], new Vector3(50 * s, 0, 50 + 50 * s));
            for (int k = 0; k < 3; k++)
            {
                // Names run kid1a, kid1b, kid1c for the first stop; the three stand 3 to the right
                // at z offsets -1, 0 and 1, so kid1b is at (3, 0, 50).
                var kid = Make("kid" + (s + 1) + (char)('a' + k), stop.transform.position + new Vector3(3, 0, k - 1));
                // The tag is the stop's number counted from 1: "1", "2" or "3".
                kid.tag = (s + 1).ToString();
                var walk = kid.AddComponent<kidsmovement>();
                walk.target = bus.transform;
                walk.speed = 0.1f;
                // Every kid of every stop shares the one Navigator, so they all read and set the
                // same stop index.
                walk.navigation_obj = nav;
            }
        }
        // The plain Collider lets the collide command name SchoolArea as the thing hit, since
        // Engine.Collide needs a collider on its second object.
        var school = Make("SchoolArea", new Vector3(150, 0, 200));
        school.AddComponent<Collider>();

        var car = Make("TrafficCar", new Vector3(200, 0, -40));
        car.tag = "SorrundingTraffic";
        car.AddComponent<CharacterController>();
        var ai = car.AddComponent<AIScript>();
        // The four waypoints form a 100 by 100 square at y 0, from (200, 0, 0) round to (200, 0,
        // 100); the car starts 40 short of the first.
        ai.waypoints = new[] { (200, 0), (300, 0), (300, 100), (200, 100) }.Select((p, i) =>
        {
            var point = Make("waypoint" + (i + 1), new Vector3(p.Item1, 0, p.Item2));
            point.AddComponent<WaypointGizmos>().wayPointName = "waypoint";
            return point.transform;
        }).ToArray();

        map.player = bus.transform;
        map.enemy = new[] { car.transform };
        map.School = school.transform;
        map.miniMap.normal.background = Art("minimap");
        map.playerIcon.normal.background = Art("bus_icon");
        map.enemyIcon.normal.background = Art("car_icon");
        map.schoolIcon.normal.background = Art("school_icon");
    }
}

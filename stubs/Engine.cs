// Stand-in for the Unity engine's player loop (not Unity's code): what a host needs to build the
// scenes, run frames, feed input and read what the game showed, kept together in one class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(IEnumerator routine, float time)> coroutines = new List<(IEnumerator, float)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly HashSet<string> releaseNext = new HashSet<string>();
        internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static Vector2? click;
        internal static int? pendingLoad;
        internal static List<DrawItem> drawing = new List<DrawItem>();

        /// <summary>Scene loads, opened URLs, quitting and log lines, in order; the host empties it.</summary>
        public static readonly List<string> Output = new List<string>();
        /// <summary>What the last frame's OnGUI and OnDrawGizmos calls drew.</summary>
        public static List<DrawItem> DrawList = new List<DrawItem>();
        public static bool Quitting;
        /// <summary>The game time of one frame at a time scale of 1.</summary>
        public const double FrameSeconds = 0.02;
        public static IEnumerable<GameObject> Objects => objects;

        public static string PrefsPath
        {
            set { PlayerPrefs.path = value; PlayerPrefs.values = null; }
        }

        /// <summary>Forgets every scene, object, input and the clock, as a new start of the player.</summary>
        public static void Reset()
        {
            objects.Clear(); invokes.Clear(); coroutines.Clear(); scenes.Clear(); Output.Clear(); DrawList.Clear();
            held.Clear(); down.Clear(); up.Clear(); releaseNext.Clear(); touches.Clear();
            click = null; pendingLoad = null; Quitting = false; Handheld.spinning = false;
            Time.clock = Time.levelClock = Time.deltaTime = 0; Time.timeScale = 1;
        }

        /// <summary>Adds a scene under the next build index.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        /// <summary>Unloads the scene, builds the one of that build index and calls Awake on its scripts.</summary>
        public static void Load(int index)
        {
            foreach (var o in objects)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear(); invokes.Clear(); coroutines.Clear();
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            Time.levelClock = 0;
            DrawList = new List<DrawItem>();
            scenes[index].build();
            foreach (var s in Scripts().ToList()) Call(s, "Awake");
            Output.Add("scene " + Application.loadedLevelName + " loaded");
        }

        /// <summary>One frame of 0.02 s of game time: Start, Update, due Invokes and coroutines,
        /// LateUpdate, OnGUI, OnDrawGizmos, then a scene switch asked for during the frame.</summary>
        public static void Frame()
        {
            double step = FrameSeconds * Time.timeScale;
            Time.deltaTime = (float)step;
            Time.clock += step;
            Time.levelClock += step;
            var scripts = Scripts().ToList();
            foreach (var s in scripts.Where(s => Live(s) && !s.started))
            {
                s.started = true;
                Call(s, "Start");
            }
            Each(scripts, "Update");
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (due.target) Call(due.target, due.method);
            }
            foreach (var due in coroutines.Where(c => c.time <= Time.time).ToList())
            {
                coroutines.Remove(due);
                Resume(due.routine);
            }
            Each(scripts, "LateUpdate");
            drawing = new List<DrawItem>();
            foreach (var s in scripts.Where(Live))
            {
                GUI.skin = null;
                GUI.matrix = Matrix4x4.identity;
                GUI.offsets.Clear();
                Call(s, "OnGUI");
            }
            Each(scripts, "OnDrawGizmos");
            DrawList = drawing;
            EndFrame();
            if (pendingLoad is int index)
            {
                pendingLoad = null;
                Load(index);
            }
        }

        static void EndFrame()
        {
            click = null;
            down.Clear();
            up.Clear();
            foreach (var k in releaseNext) { held.Remove(k); up.Add(k); }
            releaseNext.Clear();
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touches.Count; i++) touches[i] = touches[i].With(touches[i].position, TouchPhase.Stationary);
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        static IEnumerable<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>());
        static bool Live(MonoBehaviour s) => s.enabled && !s.destroyed && s.gameObject.activeInHierarchy;
        static void Each(List<MonoBehaviour> scripts, string method)
        {
            foreach (var s in scripts.Where(Live)) Call(s, method);
        }

        /// <summary>Calls a script's method by name, if it has one; an exception is logged and the
        /// frame goes on, as in Unity.</summary>
        static void Call(MonoBehaviour s, string method, params object[] args)
        {
            var key = (s.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try
            {
                m.Invoke(s, args);
            }
            catch (TargetInvocationException e)
            {
                Output.Add($"{e.InnerException.GetType().Name} in {s.GetType().Name}.{method}: {e.InnerException.Message}");
            }
        }

        /// <summary>A click at x, y (pixels from the top-left) for this frame's GUI.</summary>
        public static void Click(float x, float y) => click = new Vector2(x, y);

        /// <summary>Pressed this frame and let go at the next.</summary>
        public static void Key(string name)
        {
            Hold(name);
            releaseNext.Add(name);
        }

        public static void Hold(string name)
        {
            down.Add(name);
            held.Add(name);
        }

        public static void Release(string name)
        {
            held.Remove(name);
            up.Add(name);
        }

        /// <summary>A finger touches down at x, y (pixels from the top-left).</summary>
        public static void Touch(int id, float x, float y) =>
            touches.Add(new Touch(id, new Vector2(x, Screen.height - y), TouchPhase.Began));

        public static void Drag(int id, float x, float y) => SetTouch(id, new Vector2(x, Screen.height - y), TouchPhase.Moved);
        public static void Lift(int id) => SetTouch(id, null, TouchPhase.Ended);

        static void SetTouch(int id, Vector2? position, TouchPhase phase)
        {
            int i = touches.FindIndex(t => t.fingerId == id);
            if (i < 0) throw new ArgumentException($"no finger {id} is down");
            touches[i] = touches[i].With(position ?? touches[i].position, phase);
        }

        /// <summary>Tells the scripts of a that they hit b's collider.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            var collider = b.GetComponent<Collider>() ?? throw new ArgumentException(b.name + " has no collider");
            var collision = new Collision { contacts = new[] { new ContactPoint { otherCollider = collider } } };
            foreach (var s in a.components.OfType<MonoBehaviour>().Where(Live)) Call(s, "OnCollisionEnter", collision);
        }
    }
}

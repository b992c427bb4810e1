// The typed commands that play the player's and the physics' part, one a line; each input command
// runs one frame, then what happened is reported.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Shell
{
    public static string Run(string line)
    {
        // Runs of spaces are dropped, so a blank line yields no words, runs no frame and prints
        // nothing.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        try
        {
            switch (w[0])
            {
                case "frames": Frames(int.Parse(w[1])); break;
                // Seconds become whole frames of FrameSeconds, so wait 1 runs 50 frames; time
                // scale is not applied, so game time passes at timeScale times that.
                case "wait": Frames((int)Math.Round(F(w[1]) / Engine.FrameSeconds)); break;
                // The click lasts one frame, during which the first GUI button containing it takes
                // it.
                case "click": Engine.Click(F(w[1]), F(w[2])); Frames(1); break;
                case "key": Engine.Key(w[1]); Frames(1); break;
                case "hold": Engine.Hold(w[1]); Frames(1); break;
                case "release": Engine.Release(w[1]); Frames(1); break;
                case "touch": Engine.Touch(int.Parse(w[1]), F(w[2]), F(w[3])); Frames(1); break;
                case "drag": Engine.Drag(int.Parse(w[1]), F(w[2]), F(w[3])); Frames(1); break;
                case "lift": Engine.Lift(int.Parse(w[1])); Frames(1); break;
                case "move": Find(w[1]).transform.position = V(w); Frames(1); break;
                case "speed": Find(w[1]).GetComponent<Rigidbody>().velocity = V(w); Frames(1); break;
                case "spin":
                    var wheel = Find(w[1]).GetComponent<WheelCollider>();
                    wheel.rpm = F(w[2]);
                    // Slip is optional and falls back to 0.
                    wheel.sidewaysSlip = w.Length > 3 ? F(w[3]) : 0;
                    Frames(1);
                    break;
                case "collide": Engine.Collide(Find(w[1]), Find(w[2])); Frames(1); break;
                // The screen and show commands run no frame and skip Report, so pending output
                // waits for the next report.
                case "screen": return Screen();
                case "show": return Show(Find(w[1]));
                // Quit runs no frame; Report then shows what quitting printed.
                case "quit": Application.Quit(); break;
                default: return "unknown command: " + w[0];
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            // Missing words give IndexOutOfRangeException, bad numbers FormatException and unknown
            // names ArgumentException; any other exception passes up to the caller.
            return "error: " + e.Message;
        }
        return Report();
    }

    static void Frames(int n)
    {
        // Frames stop as soon as the game quits, even partway through a count.
        for (int i = 0; i < n && !Engine.Quitting; i++) Engine.Frame();
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same on every locale.
    /// </summary>
    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    static Vector3 V(string[] w) => new Vector3(F(w[2]), F(w[3]), F(w[4]));

    /// <summary>
    /// With duplicate names only the first object in Engine.Objects order is found.
    /// </summary>
    static GameObject Find(string name) =>
        Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);

    /// <summary>What the game printed since the last report, each distinct line once with its count.</summary>
    public static string Report()
    {
        // GroupBy keeps first-appearance order, so three "a" lines anywhere among the output print
        // once as "a (x3)".
        var lines = Engine.Output.GroupBy(l => l).Select(g => g.Count() == 1 ? g.Key : $"{g.Key} (x{g.Count()})").ToList();
        // Clearing here means each report shows only output since the one before.
        Engine.Output.Clear();
        return string.Join(Environment.NewLine, lines);
    }

    static string Screen()
    {
        var lines = Engine.DrawList.Select(d => d.ToString()).Prepend("scene " + Application.loadedLevelName)
            .Concat(Engine.Objects.SelectMany(o => o.GetComponents(typeof(AudioSource)).Cast<AudioSource>()).Select(a =>
                $"audio {a.gameObject.name}: {(a.isPlaying ? "playing" : "paused")}, volume {a.volume}{(a.oneShots.Count == 0 ? "" : ", played " + string.Join(", ", a.oneShots))}"));
        if (Handheld.spinning) lines = lines.Append("loading spinner on");
        return string.Join(Environment.NewLine, lines);
    }

    static string Show(GameObject o)
    {
        var t = o.transform;
        // Only public primitive, enum and Vector3 fields are listed, static ones too, leaving out
        // those declared on UnityEngine.Object.
        var lines = o.GetComponents(typeof(Component)).Skip(1).Select(c => "  " + c.GetType().Name + ":" + string.Concat(
            c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(f => f.DeclaringType != typeof(UnityEngine.Object) && (f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(Vector3)))
                .Select(f => $" {f.Name}={Value(f.GetValue(c))}")));
        return string.Join(Environment.NewLine, lines.Prepend(
            $"{o.name} at {t.position} turned {t.eulerAngles}, {(o.activeInHierarchy ? "active" : "inactive")}, tag {o.tag}"));
    }

    /// <summary>
    /// Floats and doubles show at most two decimals, so 2.5 prints as 2.5 and 1.005 as 1.
    /// </summary>
    static string Value(object v) => v is float f ? f.ToString("0.##", CultureInfo.InvariantCulture)
        : v is double d ? d.ToString("0.##", CultureInfo.InvariantCulture) : v.ToString();
}

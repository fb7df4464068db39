// The start: plays the game in the stand-in engine. It does the engine's part and no more: builds
// the level, turns each typed command into input and frames, and prints what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Thirty frames per second of game time. "wait 1" runs round(1 / (1/30)) = 30 frames and "hold
    /// Left 0.5" runs 15; Seconds never gives fewer than 2.
    /// </summary>
    const float FrameTime = 1f / 30f;
    /// <summary>
    /// The picture taken after the last command, which Changes compares against.
    /// </summary>
    static Dictionary<GameObject, string[]> screen;

    public static void Main()
    {
        Start();
        string line;
        // Stops at end of input or once a frame sets EngineHost.Quit.
        while (!EngineHost.Quit && (line = Console.ReadLine()) != null)
        {
            Run(line).ForEach(Console.WriteLine);
        }
    }

    /// <summary>Loads level 0 afresh, as the engine loads the first level of the build.</summary>
    public static void Start()
    {
        EngineHost.RegisterLevel(0, Level.Build);
        EngineHost.LoadLevel(0);
        // Drops whatever was recorded while loading, so the first command reports only its own
        // events. The picture taken next becomes the baseline.
        EngineHost.Events.Clear();
        EngineHost.Quit = false;
        screen = Picture();
    }

    /// <summary>Runs one command and returns what changed, one line per change.</summary>
    public static List<string> Run(string line)
    {
        // Splits on single spaces. An empty line yields the word "" and so the unknown-command
        // reply, and a doubled space leaves an empty word inside an object name.
        string[] words = line.Trim().Split(' ');
        try
        {
            switch (words[0])
            {
                case "look":
                    GameObject target = Find(string.Join(" ", words.Skip(1)));
                    if (target == null)
                    {
                        return new List<string> { "no object named " + string.Join(" ", words.Skip(1)) };
                    }
                    // Turns the hero camera to face it, as the headset's tracking does.
                    Vector3 d = target.transform.position - Hero.Instance.transform.position;
                    // Pitch is the negated elevation and yaw the heading from +z toward +x. A
                    // target at (3, 0, 0) from the hero gives yaw 90 and pitch 0; one at (0, 1.5,
                    // 3) gives pitch about -26.6, tilting up.
                    Hero.Instance.transform.rotation = Quaternion.Euler(
                        -Degrees(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Degrees(Math.Atan2(d.x, d.z)), 0f);
                    Frames(2);
                    break;
                case "click":
                    // EngineHost.Frame clears Fire1Down at the end of the first frame, so the
                    // click lasts one frame of the two.
                    EngineHost.Fire1Down = true;
                    Frames(2);
                    break;
                case "drag":
                    // One frame runs with the button held at the old position and one after the
                    // move, then the button is released. "drag 10 -5" shifts MousePosition by (10,
                    // -5, 0).
                    EngineHost.RightMouseHeld = true;
                    Frames(1);
                    EngineHost.MousePosition += new Vector3(Number(words[1]), Number(words[2]), 0f);
                    Frames(1);
                    EngineHost.RightMouseHeld = false;
                    break;
                case "hold":
                    // "Arrow" is appended to the direction word and the match is case-sensitive,
                    // so "Left" gives KeyCode.LeftArrow while "left" throws an ArgumentException,
                    // which is reported as unreadable.
                    KeyCode key = Enum.Parse<KeyCode>(words[1] + "Arrow");
                    EngineHost.KeysHeld.Add(key);
                    Frames(Seconds(words[2]));
                    EngineHost.KeysHeld.Remove(key);
                    break;
                case "wait":
                    Frames(Seconds(words[1]));
                    break;
                case "press":
                    // A UI button or event trigger calling that method on the object.
                    string name = string.Join(" ", words.Skip(1).SkipLast(1));
                    GameObject button = Find(name);
                    if (button == null)
                    {
                        return new List<string> { "no object named " + name };
                    }
                    button.SendMessage(words.Last());
                    Frames(2);
                    break;
                default:
                    return new List<string> { "unknown command: " + line };
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            return new List<string> { "cannot read: " + line };
        }
        return Changes();
    }

    /// <summary>
    /// Picks the nearest active object with exactly that name; five objects are called "Newspaper
    /// piece". OrderBy is stable, so ties in distance keep creation order.
    /// </summary>
    static GameObject Find(string name) => EngineHost.Objects.Where(o => o.name == name && o.activeInHierarchy)
        .OrderBy(o => Vector3.Distance(o.transform.position, Hero.Instance.transform.position)).FirstOrDefault();

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.Frame(FrameTime);
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
    static int Seconds(string word) => Math.Max(2, (int)Math.Round(Number(word) / FrameTime));
    static float Degrees(double radians) => (float)(radians * 180.0 / Math.PI);

    // Each coordinate rounded to that many digits, angles within 0..360.
    static string Rounded(Vector3 v, int digits, double whole) => "(" + string.Join(", ", new[] { v.x, v.y, v.z }
        .Select(a => (Math.Round(a, digits) % whole + 0.0).ToString(CultureInfo.InvariantCulture))) + ")";

    // What the screen shows of each object.
    static Dictionary<GameObject, string[]> Picture() => EngineHost.Objects.ToDictionary(o => o, o => new[]
    {
        o.activeSelf ? "shown" : "hidden",
        "moved to " + Rounded(o.transform.position, 1, double.PositiveInfinity),
        "turned to " + Rounded(o.transform.rotation.eulerAngles, 0, 360.0),
        "recoloured " + (o.GetComponent<MeshRenderer>()?.materials[0].color ?? o.GetComponent<Graphic>()?.color),
        "says \"" + o.GetComponent<Text>()?.text + "\"",
        "has UIGoDown " + o.GetComponent<Animator>()?.GetBool("UIGoDown")
    });

    static List<string> Changes()
    {
        // Events come first in the reply, then the screen differences.
        List<string> said = EngineHost.Events.ToList();
        EngineHost.Events.Clear();
        Dictionary<GameObject, string[]> now = Picture();
        // After a level load every object is new, so the comparison is skipped and only the events
        // are reported. The new picture still becomes the baseline.
        if (!said.Any(e => e.StartsWith("level")))
        {
            foreach (KeyValuePair<GameObject, string[]> o in now)
            {
                if (!screen.TryGetValue(o.Key, out string[] was))
                {
                    // A new object is reported once with its position, not entry by entry.
                    said.Add(o.Key.name + " appeared, " + o.Value[1]);
                    continue;
                }
                for (int i = 0; i < was.Length; i++)
                {
                    if (was[i] != o.Value[i])
                    {
                        said.Add(o.Key.name + " " + o.Value[i]);
                    }
                }
            }
            // Objects in the old picture but not the new one are reported as removed.
            said.AddRange(screen.Keys.Where(o => !now.ContainsKey(o)).Select(o => o.name + " removed"));
        }
        screen = now;
        return said;
    }
}

// Stands in for the Unity engine (UnityEngine): its player loop, input, time and log, with only the
// members that the game's scripts call. Not Unity's code. PlayerLoop is the stand-in's own entry,
// which a host (example/) uses to run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public float time;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static List<string> drawn = new List<string>(), shown = new List<string>();
        static int frameCount;

        /// <summary>False once Application.Quit or Application.LoadLevel was called.</summary>
        public static bool running = true;

        /// <summary>Starts an empty scene: no objects, no input, the display from SCREEN_MODES.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            shown.Clear();
            running = true;
            Input.Clear();
            Screen.Reset();
        }

        /// <summary>Runs a frame, then one frame a line of input, until the input ends or the
        /// game quits or loads a level.</summary>
        public static void Run(TextReader input)
        {
            string line;
            if (running)
                Frame();
            while (running && (line = input.ReadLine()) != null)
                Step(line);
        }

        /// <summary>type TEXT, click LABEL, click X Y, key NAME: one frame with that input;
        /// wait SECONDS: frames with no input for that long; anything else: one frame.</summary>
        public static void Step(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string rest = words.Length > 1 ? words[1] : "";
            float x, y;
            string[] point = rest.Split(' ');
            switch (words[0])
            {
                case "type": Input.typed = rest; break;
                case "key": Input.key = rest; break;
                case "click":
                    if (point.Length == 2 && float.TryParse(point[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                        && float.TryParse(point[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                        Input.click = new Vector2(x, y);
                    else
                        Input.clickLabel = rest;
                    break;
                case "wait":
                    float end = Time.realtimeSinceStartup + float.Parse(rest, CultureInfo.InvariantCulture);
                    while (running && Time.realtimeSinceStartup < end)
                    {
                        Frame();
                        Thread.Sleep(10);
                    }
                    return;
            }
            Frame();
        }

        /// <summary>Start (and OnBecameVisible) once, Update, coroutine steps, then OnGUI, for the
        /// components of every active object.</summary>
        public static void Frame()
        {
            frameCount++;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                    Send(b, "OnBecameVisible");
                }
                Send(b, "Update");
            }
            float now = Time.realtimeSinceStartup;
            foreach (Routine r in routines.ToArray())
                if (r.owner.gameObject.active && frameCount >= r.frame && now >= r.time)
                    Resume(r);
            drawn = new List<string>();
            foreach (MonoBehaviour b in Behaviours())
            {
                GUI.matrix = Matrix4x4.identity;
                Send(b, "OnGUI");
            }
            if (!drawn.SequenceEqual(shown))
                foreach (string control in drawn)
                    Console.WriteLine(control);
            shown = drawn;
            Input.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
                if (o.active)
                    foreach (Component c in o.components)
                        if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
                            list.Add((MonoBehaviour)c);
            return list;
        }

        internal static void Draw(string control)
        {
            drawn.Add(control);
        }

        internal static void Awake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
        }

        static void Send(MonoBehaviour b, string message)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null)
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Resume(r);
        }

        /// <summary>Runs to the next yield: after WaitForSeconds it waits that long, after anything
        /// else one frame.</summary>
        static void Resume(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.frame = frameCount + 1;
            r.time = Time.realtimeSinceStartup + (wait != null ? wait.seconds : 0f);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode { Escape }

    /// <summary>This frame's input, set by the host through PlayerLoop.Step.</summary>
    public static class Input
    {
        internal static string key, typed = "", clickLabel;
        internal static Vector2? click;

        internal static void Clear()
        {
            key = clickLabel = null;
            typed = "";
            click = null;
        }

        public static bool GetKeyDown(string name)
        {
            return string.Equals(name, key, StringComparison.OrdinalIgnoreCase);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return GetKeyDown(key.ToString());
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && (click != null || clickLabel != null);
        }
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();

        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>min inclusive, max exclusive.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}

// Stand-in for the Unity engine: the host's loop and its plain text screen. Not Unity's code.
// A line of input is one frame: key names held, MouseX=n / MouseY=n mouse motion, *n repeats it n times.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static Action[] scenes;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<GameObject> doomed = new HashSet<GameObject>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        internal static float mouseX, mouseY;
        internal static int scene, sceneToLoad = -1;
        static bool building;

        public static void Print(string line)
        {
            if (!building) Console.WriteLine(line);
        }

        public static GameObject Find(string name) => objects.FirstOrDefault(g => g.name == name);

        public static void Load(int index)
        {
            building = true;
            objects.ForEach(g => g.destroyed = true);
            objects.Clear();
            doomed.Clear();
            Physics.Reset();
            scene = index;
            sceneToLoad = -1;
            scenes[index]();
            building = false;
            Print($"scene {index} loaded:");
            foreach (var g in objects) Print($"  {g.name} at {g.transform.position}{(g.activeSelf ? "" : " (hidden)")}");
        }

        public static void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null) Line(line);
        }

        public static void Line(string line)
        {
            held.Clear();
            mouseX = mouseY = 0;
            int times = 1;
            foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                if (word.StartsWith("*") && int.TryParse(word.Substring(1), out int n)) times = n;
                else if (word.StartsWith("MouseX=") && Number(word, out float x)) mouseX = x;
                else if (word.StartsWith("MouseY=") && Number(word, out float y)) mouseY = y;
                else if (char.IsLetter(word[0]) && Enum.TryParse(word, true, out KeyCode key)) held.Add(key);
                else Print($"unknown: {word}");
            }
            var before = objects.ToDictionary(g => g, Where);
            for (int i = 0; i < times; i++) Frame();
            foreach (var g in objects.Where(g => g.activeInHierarchy && before.TryGetValue(g, out var was) && was != Where(g)))
                Print($"{g.name} at {Where(g)}");
        }

        static bool Number(string word, out float value) =>
            float.TryParse(word.Substring(7), NumberStyles.Float, CultureInfo.InvariantCulture, out value);

        static string Where(GameObject g) => $"{g.transform.position} facing {g.transform.rotation.eulerAngles}";

        static void Frame()
        {
            Each(null);
            // Physics steps once per frame here, before Update, and no FixedUpdate is ever sent,
            // unlike Unity, which calls FixedUpdate on its own fixed timestep.
            Physics.Step();
            Each("Update");
            Each("LateUpdate");
            foreach (var g in objects.Where(g => Doomed(g.transform)).ToList())
            {
                objects.Remove(g);
                g.destroyed = true;
                Print($"{g.name} destroyed");
            }
            doomed.Clear();
            if (sceneToLoad >= 0) Load(sceneToLoad);
            heldBefore = new HashSet<KeyCode>(held);
        }

        static bool Doomed(Transform t) => t != null && (doomed.Contains(t.gameObject) || Doomed(t.parent));

        // Awake once an object is active, Start before the first message, then the message to enabled behaviours.
        static void Each(string message)
        {
            foreach (var c in objects.ToList().SelectMany(g => g.components.ToList()))
            {
                if (!c.gameObject.activeInHierarchy) continue;
                if (!c.awake)
                {
                    c.awake = true;
                    Call(c, "Awake", null);
                }
                if (!(c is Behaviour b) || !b.enabled) continue;
                if (!b.started)
                {
                    b.started = true;
                    Call(c, "Start", null);
                }
                // This loop sends only Awake, Start, Update and LateUpdate; OnEnable and OnDisable
                // never reach scripts here, unlike Unity, which sends them whenever an object or
                // behaviour is switched on or off.
                if (message != null) Call(c, message, null);
            }
        }

        internal static void Send(GameObject g, string message, object arg)
        {
            foreach (var c in g.components.ToList()) Call(c, message, arg);
        }

        static void Call(Component c, string message, object arg)
        {
            var m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Print($"{c.GetType().Name}.{message} failed: {e.InnerException.Message}"); }
        }
    }
}

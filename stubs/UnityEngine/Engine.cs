// Stand-in for the Unity engine, so that the scripts run outside Unity: the frame loop, time, input and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The host's side of the engine: scenes, prefabs and the frame loop.</summary>
    public static class Engine
    {
        const double Epsilon = 1e-6;
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static double time, levelLoadTime;
        static int frame;
        internal static string pendingScene;
        public static string scene { get; private set; }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
            public int frame;
        }

        /// <summary>Forgets the scene, time, input and requests; the builders stay.</summary>
        public static void Reset()
        {
            ClearScene();
            time = levelLoadTime = frame = 0;
            pendingScene = scene = null;
            Input.axes.Clear();
            Input.held.Clear();
            Input.previous.Clear();
            Application.quitRequested = false;
        }

        public static void Register(string sceneName, Action builder) => builders[sceneName] = builder;

        /// <summary>Every scene object goes, timeSinceLevelLoad starts again and the scene's builder creates the new one.</summary>
        public static void LoadScene(string sceneName)
        {
            ClearScene();
            levelLoadTime = time;
            scene = sceneName;
            if (builders.TryGetValue(sceneName, out var build)) build();
        }

        static void ClearScene()
        {
            objects.Clear();
            destroys.Clear();
            routines.Clear();
        }

        /// <summary>Takes an object and its children out of the scene: only Instantiate copies it.</summary>
        public static GameObject Prefab(GameObject original)
        {
            foreach (var o in original.Tree()) objects.Remove(o);
            return original;
        }

        /// <summary>Runs a frame of dt seconds in Unity's order.</summary>
        public static void Frame(float dt)
        {
            frame++;
            time += dt;
            Time.deltaTime = dt;
            var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.awoken)) script.Awaken();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts) script.Call("Update");
            foreach (var routine in routines.ToList())
            {
                routines.Remove(routine);
                if (!objects.Contains(routine.owner.gameObject)) continue;
                if (routine.frame < frame && routine.resumeAt <= time + Epsilon) Step(routine);
                else routines.Add(routine);
            }
            foreach (var entry in destroys.Where(d => d.due <= time + Epsilon).ToList())
            {
                destroys.Remove(entry);
                if (entry.target is GameObject gone)
                {
                    gone.transform.SetParent(null);
                    foreach (var o in gone.Tree()) objects.Remove(o);
                }
                else if (entry.target is Component component) component.gameObject.components.Remove(component);
            }
            Input.previous = new HashSet<string>(Input.held);
            if (pendingScene != null)
            {
                var next = pendingScene;
                pendingScene = null;
                LoadScene(next);
            }
        }

        /// <summary>Runs frames of 1/60 s for the given seconds.</summary>
        public static void Run(float seconds)
        {
            for (var end = time + seconds - Epsilon; time < end;) Frame(1 / 60f);
        }

        internal static void Step(Routine routine)
        {
            if (!routine.steps.MoveNext()) return;
            routine.frame = frame;
            routine.resumeAt = time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Advanced by the host's frame step, never by the wall clock.</summary>
    public static class Time
    {
        public static float time => (float)Engine.time;
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad => (float)(Engine.time - Engine.levelLoadTime);
        public static float realtimeSinceStartup => (float)Engine.time;
    }

    /// <summary>The host says which axes, buttons, keys ("mouse 0" for the left mouse button) are held; Down and Up are edges against the previous frame.</summary>
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> held = new HashSet<string>();
        internal static HashSet<string> previous = new HashSet<string>();
        public static Vector3 mousePosition;

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !previous.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => !held.Contains(buttonName) && previous.Contains(buttonName);
        public static bool GetKey(string name) => GetButton(name);
        public static bool GetKey(KeyCode key) => GetButton(key.ToString().ToLowerInvariant());
        public static bool GetKeyDown(string name) => GetButtonDown(name);
        public static bool GetKeyUp(string name) => GetButtonUp(name);
        public static bool GetMouseButtonDown(int button) => GetButtonDown("mouse " + button);
    }

    public enum KeyCode
    {
        Return = 13
    }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }

        public static void Quit() => quitRequested = true;

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.pendingScene = name;
    }

    public static class Screen
    {
        public static int height = 600;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

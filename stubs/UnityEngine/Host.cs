// Stand-in for the Unity engine, written for this project: the host's side of the engine (the scene and the frame loop).
// The game's code never calls it; the example program and the tests do.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();

        /// <summary>Every Debug.LogError message (and every exception a script threw) since the last Reset.</summary>
        public static List<string> errors = new List<string>();
        /// <summary>Set by Application.Quit and Host.Quit: the host should end its loop.</summary>
        public static bool quitRequested;
        /// <summary>What Application.internetReachability answers.</summary>
        public static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>The scene's root objects, in order.</summary>
        public static List<GameObject> Roots => roots;

        /// <summary>Empties the scene without callbacks; restarts clock, input, errors, reachability, RenderSettings,
        /// Random (with that seed) and PlayerPrefs (reread from the file at next use, unsaved values lost). Prefabs stay cached.</summary>
        public static void Reset(int seed = 0)
        {
            roots.ForEach(g => g.Wipe());
            roots.Clear();
            routines.Clear();
            invokes.Clear();
            Input.pressed.Clear();
            errors.Clear();
            quitRequested = false;
            reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Time.timeD = Time.realD = Time.delta = Time.frames = 0;
            Time.scale = 1f;
            PlayerPrefs.Unload();
            Random.rng = new System.Random(seed);
            RenderSettings.Clear();
        }

        /// <summary>One frame of that many seconds: the clock advances; Start (once) then Update on every active, enabled
        /// script in scene order; then the coroutines started before this frame resume; then due Invokes fire; keys clear.</summary>
        public static void Step(float seconds)
        {
            Time.realD += seconds;
            Time.delta = seconds * Time.scale;
            Time.timeD += Time.delta;
            Time.frames++;
            List<MonoBehaviour> live = Behaviours().FindAll(Runs);
            foreach (MonoBehaviour mb in live)
            {
                if (!mb.started && Runs(mb))
                {
                    mb.started = true;
                    mb.Call("Start");
                }
            }
            foreach (MonoBehaviour mb in live)
            {
                if (Runs(mb))
                {
                    mb.Call("Update");
                }
            }
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.startFrame < Time.frames && c.Ready)
                {
                    c.Advance();
                }
            }
            routines.RemoveAll(c => c.done);
            foreach (var t in invokes.ToArray())
            {
                if (t.at <= Time.timeD && invokes.Remove(t) && Object.Alive(t.owner))
                {
                    t.owner.Call(t.method);
                }
            }
            Input.pressed.Clear();
        }

        static bool Runs(MonoBehaviour mb) => Object.Alive(mb) && mb.enabled && mb.gameObject.activeInHierarchy;

        /// <summary>Steps frames of 'step' seconds until 'seconds' have passed.</summary>
        public static void Run(float seconds, float step = 1f / 30f)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--)
            {
                Step(step);
            }
        }

        /// <summary>Input.GetKeyDown(key) is true during the next Step.</summary>
        public static void PressKey(KeyCode key) => Input.pressed.Add(key);

        /// <summary>Quits as Unity does: OnApplicationQuit to the scripts, PlayerPrefs saved, quitRequested set.</summary>
        public static void Quit()
        {
            Behaviours().ForEach(mb => mb.Call("OnApplicationQuit"));
            PlayerPrefs.Save();
            quitRequested = true;
        }

        /// <summary>Sends OnApplicationPause(paused) to the scripts.</summary>
        public static void Pause(bool paused) => Behaviours().ForEach(mb => mb.Call("OnApplicationPause", true, paused));

        /// <summary>The object at "A/B/C" from the scene roots (the first root named A...), or null.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/', 2);
            Transform t = roots.Find(g => g.name == parts[0])?.transform;
            t = t != null && parts.Length > 1 ? t.Find(parts[1]) : t;
            return t?.gameObject;
        }

        // Every awake script in the scene: roots in order, depth-first, components in order.
        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in roots.ToArray())
            {
                Add(g.transform, list);
            }
            return list;
        }

        static void Add(Transform t, List<MonoBehaviour> list)
        {
            foreach (Component c in t.gameObject.components)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    list.Add(mb);
                }
            }
            t.children.ForEach(child => Add(child, list));
        }

        // Stops the script's coroutines (only those started by that name when a name is given) and, if asked, its Invokes.
        internal static void StopRoutines(MonoBehaviour mb, string methodName, bool invokesToo)
        {
            foreach (Coroutine c in routines)
            {
                c.done |= ReferenceEquals(c.owner, mb) && (methodName == null || c.methodName == methodName);
            }
            if (invokesToo)
            {
                mb.CancelInvoke();
            }
        }

        internal static void LogException(Exception e) => Debug.LogError(e.ToString());
    }
}

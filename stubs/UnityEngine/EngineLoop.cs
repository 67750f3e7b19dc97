// Stand-in for the game engine (UnityEngine): the frame loop that the host runs, with game time,
// the scripts' life (Awake, OnEnable, Start, Update, OnDisable), coroutines and invokes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary>Seconds of game time that one frame takes.</summary>
        public const float step = 0.02f;
        public static List<GameObject> objects = new List<GameObject>();
        static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static List<Routine> routines = new List<Routine>();
        static List<Pending> invokes = new List<Pending>();
        static bool loaded;
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int notBeforeFrame;
        }

        class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public double at;
            public float repeat;
        }

        internal static void Register(Component component)
        {
            var script = component as MonoBehaviour;
            if (script == null)
            {
                return;
            }
            scripts.Add(script);
            if (loaded && script.gameObject.activeInHierarchy)
            {
                SetAwake(script, true);
            }
        }

        /// <summary>
        /// Wakes every script of the active objects: the scene is loaded. Scripts added later wake
        /// when they are added.
        /// </summary>
        public static void Load()
        {
            loaded = true;
            foreach (MonoBehaviour script in scripts.ToArray())
            {
                if (script.gameObject.activeInHierarchy)
                {
                    SetAwake(script, true);
                }
            }
        }

        internal static void SetAwake(MonoBehaviour script, bool active)
        {
            if (!loaded)
            {
                return;
            }
            if (!active)
            {
                routines.RemoveAll(r => r.owner == script);
                script.Call("OnDisable");
                return;
            }
            if (!script.awake)
            {
                script.awake = true;
                script.Call("Awake");
            }
            script.Call("OnEnable");
        }

        /// <summary>
        /// One frame: game time moves on by a step, new scripts start, physics moves, every active
        /// script updates, then due invokes and coroutines run and the frame's input is cleared.
        /// </summary>
        public static void Frame()
        {
            frame++;
            Time.time += step;
            Time.fixedTime = Time.time;
            Time.deltaTime = step;
            var active = scripts.FindAll(s => s.awake && s.gameObject.activeInHierarchy);
            foreach (MonoBehaviour script in active)
            {
                if (!script.started && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    script.Call("Start");
                }
            }
            Physics.Step(step);
            foreach (MonoBehaviour script in active)
            {
                if (script.gameObject.activeInHierarchy)
                {
                    script.Call("Update");
                }
            }
            foreach (Pending due in invokes.FindAll(p => p.at <= Time.time + 1e-4))
            {
                if (!invokes.Contains(due))
                {
                    continue;
                }
                if (due.repeat < 0)
                {
                    invokes.Remove(due);
                }
                else
                {
                    due.at += due.repeat;
                }
                due.owner.Call(due.method);
            }
            foreach (Routine routine in routines.FindAll(r => r.resumeAt <= Time.time + 1e-4 && r.notBeforeFrame <= frame))
            {
                if (routines.Remove(routine))
                {
                    Resume(routine);
                }
            }
            Input.EndFrame();
        }

        /// <summary>Sends OnApplicationPause to every active script, as the app leaves or comes back.</summary>
        public static void SendApplicationPause(bool paused)
        {
            foreach (MonoBehaviour script in scripts.ToArray())
            {
                if (script.awake && script.gameObject.activeInHierarchy)
                {
                    script.Call("OnApplicationPause", paused);
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Resume(new Routine { owner = owner, body = body });
        }

        static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                return;
            }
            var wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
            routine.notBeforeFrame = frame + 1;
            routines.Add(routine);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Pending { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner)
        {
            invokes.RemoveAll(p => p.owner == owner);
        }
    }

    public static class Time
    {
        public static float time;
        public static float fixedTime;
        public static float deltaTime;
    }

    /// <summary>The pixel size of the phone's portrait screen.</summary>
    public static class Screen
    {
        public static int width = 480;
        public static int height = 800;
    }

    /// <summary>Input that the host sets: the mouse (one finger) and keys let go.</summary>
    public static class Input
    {
        public static bool multiTouchEnabled = true;
        public static Vector3 mousePosition;
        static bool held, down, up;
        static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        public static void PressMouse(Vector3 position)
        {
            mousePosition = position;
            held = down = true;
        }

        public static void ReleaseMouse(Vector3 position)
        {
            mousePosition = position;
            held = false;
            up = true;
        }

        public static void ReleaseKey(KeyCode key)
        {
            keysUp.Add(key);
        }

        internal static void EndFrame()
        {
            down = up = false;
            keysUp.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>There is one scene, held by the host; a reload is said and not done.</summary>
        public static void LoadLevel(int index)
        {
            Console.WriteLine("[engine] load level " + index + " asked; the host holds the only scene");
        }
    }
}

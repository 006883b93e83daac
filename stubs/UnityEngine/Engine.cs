// Stand-in for Unity's engine (UnityEngine), which can't be had here: the frame loop, coroutines,
// time, level loads and the rest of the engine's static API that the game's scripts use.
// Engine is the stand-in's own API for the host (example/), which does the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The loaded scene's objects, shown and hidden, in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>Told which level, a name or an index, a load has brought in; the host builds it if it has it.</summary>
        public static event Action<object> LevelLoaded;

        internal static readonly List<(IEnumerator routine, double due)> coroutines = new List<(IEnumerator, double)>();
        internal static List<Action> nextFrame = new List<Action>();
        static double time;

        /// <summary>
        /// Runs one frame of the given length: a pending load (OnDestroy for the old scene's behaviours),
        /// Start once for each new behaviour, Update, the coroutines that are due, then what was put off
        /// to this frame.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            if (Application.pendingLevel != null)
            {
                var level = Application.pendingLevel;
                Application.pendingLevel = null;
                foreach (var o in objects.ToArray()) o.SendMessage("OnDestroy");
                objects.Clear();
                coroutines.Clear();
                Application.loadedLevel = level is int index ? index : -1;
                LevelLoaded?.Invoke(level);
            }
            Time.deltaTime = seconds;
            time += seconds;
            var putOff = nextFrame;
            nextFrame = new List<Action>();

            var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.Behaviours()).Where(b => b.enabled).ToArray();
            foreach (var behaviour in behaviours)
            {
                if (behaviour.started) continue;
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in behaviours)
                if (behaviour.enabled && behaviour.gameObject.activeSelf) Send(behaviour, "Update");
            foreach (var coroutine in coroutines.ToArray())
                if (coroutine.due <= time + 1e-4 && coroutines.Remove(coroutine)) Step(coroutine.routine);
            foreach (var action in putOff) action();
        }

        /// <summary>Quits the app: OnApplicationQuit on each behaviour, then the saved keys are written.</summary>
        public static void Quit()
        {
            foreach (var o in objects.ToArray()) o.SendMessage("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        /// <summary>Calls a method of any visibility, as the engine's messages do; one that returns IEnumerator runs as a coroutine.</summary>
        internal static void Send(MonoBehaviour target, string methodName)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null) return;
            if (method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator routine)
                target.StartCoroutine(routine);
        }
    }

    public static class Application
    {
        public static bool runInBackground;
        public static int loadedLevel;
        internal static object pendingLevel;

        /// <summary>The scene is emptied and the level brought in before the next frame.</summary>
        public static void LoadLevel(string name)
        {
            pendingLevel = name;
        }

        public static void LoadLevel(int index)
        {
            pendingLevel = index;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }

        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }
    }

    /// <summary>The player's log goes to standard error, so that the screen on standard output stays readable.</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public enum KeyCode { A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        /// <summary>The keys the host holds down.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }
    }
}

// Stand-in for the Unity engine's player loop, which is not rebuilt here. Scenes are registered by
// name in build order; each frame runs Start once, then Update, then the coroutines, then a pending
// LoadLevel. What a player would see or hear is printed, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives the stub scripts one frame at a time. Frame calls Start once and then Update, by
    /// reflection, on each active and enabled MonoBehaviour. It then steps the coroutines that
    /// existed at the frame's start, clears the key set by Press, and performs a level load queued
    /// by Application.LoadLevel. Run repeats Frame for the given seconds or until Application.Quit
    /// sets quit, and Reset empties every shared list for a fresh run.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60;
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> printed = new List<string>();
        public static readonly List<(Vector3 start, Vector3 end)> lines = new List<(Vector3, Vector3)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static KeyCode? pressed;
        internal static int? pendingLevel;
        public static int level = -1;
        public static bool quit;
        // Stand-ins of other outside code forget their state here too.
        public static event Action resetting;

        public static string scene => level < 0 ? null : scenes[level].Key;

        public static void Reset()
        {
            scenes.Clear(); objects.Clear(); printed.Clear(); lines.Clear(); routines.Clear();
            PlayerPrefs.ints.Clear();
            pressed = null; pendingLevel = null; level = -1; quit = false;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            resetting?.Invoke();
        }

        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static int IndexOf(string name)
        {
            return scenes.FindIndex(s => s.Key == name);
        }

        public static void Load(string name)
        {
            Load(IndexOf(name));
        }

        public static void Load(int index)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("scene " + index + " is not in the build");
                return;
            }
            objects.Clear();
            routines.Clear();
            level = index;
            Print("scene " + scene + " loaded");
            scenes[index].Value();
        }

        public static void Press(KeyCode key)
        {
            pressed = key;
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !quit; i++)
                Frame();
        }

        // Returns whether the frame ended by loading a scene.
        public static bool Frame()
        {
            lines.Clear();
            Time.deltaTime = FrameTime * Time.timeScale;
            var waiting = routines.ToList();
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.started && b.isActiveAndEnabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b.started && b.isActiveAndEnabled))
                Call(b, "Update");
            foreach (var r in waiting.Where(routines.Contains))
                r.Step(Time.deltaTime);
            pressed = null;
            if (pendingLevel == null)
                return false;
            int next = pendingLevel.Value;
            pendingLevel = null;
            Load(next);
            return true;
        }

        public static void Print(string line)
        {
            printed.Add(line);
            Console.WriteLine(line);
        }

        static void Call(MonoBehaviour behaviour, string name)
        {
            var method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message);
            }
        }
    }

    class Routine
    {
        readonly IEnumerator steps;
        float wait;

        public Routine(IEnumerator steps)
        {
            this.steps = steps;
        }

        public void Step(float deltaTime)
        {
            wait -= deltaTime;
            if (wait > 1e-4f)
                return;
            if (!steps.MoveNext())
            {
                Engine.routines.Remove(this);
                return;
            }
            wait = steps.Current is WaitForSeconds w ? w.seconds : 0;
        }
    }
}

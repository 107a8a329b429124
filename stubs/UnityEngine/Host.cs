// Engine stand-in (not the real engine): the frame loop that the engine runs and the example and tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double lastFrame;
        static string pendingLevel;

        // Builds the scene of a level that Application.LoadLevel names.
        public static Action<string> levelBuilder;

        // True once Application.Quit was called.
        public static bool quitRequested;

        // The lines of the last repaint pass: every drawn item, numbered in drawing order.
        public static List<string> screen { get { return GUI.screen; } }

        class Coroutine { public MonoBehaviour owner; public IEnumerator routine; public double resumeAt; }

        internal static double now { get { return clock.Elapsed.TotalSeconds; } }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.ToList().Where(g => !g.destroyed && g.activeInHierarchy)
                          .SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().Where(b => b.enabled);
        }

        static void Send(MonoBehaviour b, string message)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try { m.Invoke(b, null); }
            catch (TargetInvocationException e) { Debug.LogError(b.GetType().Name + "." + message + ": " + e.InnerException); }
        }

        // Awake for every behaviour of the object and its children that has not woken yet.
        internal static void Wake(GameObject g)
        {
            foreach (MonoBehaviour b in g.components.ToList().OfType<MonoBehaviour>().Where(b => !b.awoken))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (Transform child in g.transform)
                if (child.gameObject.activeInHierarchy) Wake(child.gameObject);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            if (Step(c)) coroutines.Add(c);
        }

        static bool Step(Coroutine c)
        {
            if (!c.routine.MoveNext()) return false;
            var wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = now + (wait == null ? 0 : wait.seconds);
            return true;
        }

        // Given input ("click N", "type N text", "hover N") reaches the next frame's input pass.
        public static void Input(string command)
        {
            GUI.SetCommand(command);
        }

        // One frame: Start, Update, coroutines, then OnGUI (an input pass and a repaint pass), then a
        // level that was asked for replaces the scene.
        public static void Frame()
        {
            Time.deltaTime = (float)(now - lastFrame);
            lastFrame = now;

            foreach (MonoBehaviour b in Live().Where(b => !b.started).ToList())
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in Live().ToList()) Send(b, "Update");

            foreach (Coroutine c in coroutines.ToList())
                if (c.resumeAt <= now && (c.owner.destroyed || !Step(c))) coroutines.Remove(c);

            foreach (EventType pass in new[] { EventType.Layout, EventType.Repaint })
            {
                GUI.BeginPass(pass);
                foreach (MonoBehaviour b in Live().ToList()) Send(b, "OnGUI");
                GUI.EndPass();
            }

            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                foreach (GameObject g in objects) g.destroyed = true;
                objects.Clear();
                coroutines.Clear();
                Application.loadedLevelName = level;
                if (levelBuilder != null) levelBuilder(level);
            }
        }

        internal static void LoadLevel(string name) { pendingLevel = name; }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
    }
}

// Stand-in for the Unity engine's player loop, not Unity itself: what the engine does each frame,
// and the host's controls that the example and the tests use to play its part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        // The touches of the next frame.
        public static Touch[] touches = new Touch[0];

        // A fresh start: an empty scene at frame 0 of level 0, a desktop screen and a new data folder.
        public static void Reset()
        {
            foreach (var o in objects.ToArray()) Object.Destroy(o);
            touches = Input.touches = new Touch[0];
            GUI.click = null;
            GUI.labels.Clear();
            Time.frameCount = 0;
            Time.time = 0;
            Application.loadedLevel = 0;
            Application.pendingLevel = -1;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.persistentDataPath = Directory.CreateTempSubdirectory("firestation-").FullName;
            Screen.width = 1024;
            Screen.height = 768;
        }

        // A click at this GUI point in the next OnGUI pass.
        public static void Click(float x, float y) { GUI.click = new Vector2(x, y); }

        // As a level load does: the component's inspector fields are set before its Awake.
        public static T Load<T>(string name, Action<T> inspector) where T : Component, new()
        {
            var go = new GameObject(name);
            go.SetActive(false);
            var c = go.AddComponent<T>();
            inspector(c);
            go.SetActive(true);
            return c;
        }

        public static void Frame()
        {
            Input.touches = touches;
            touches = new Touch[0];
            foreach (var sound in objects.SelectMany(o => o.components.OfType<AudioSource>())) sound.isPlaying = false;
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in Behaviours()) Call(b, "Update");
            Resume(false);
            GUI.labels.Clear();
            foreach (var b in Behaviours()) Call(b, "OnGUI");
            GUI.click = null;
            Resume(true);
            if (Application.pendingLevel >= 0)
            {
                foreach (var o in objects.ToArray()) Object.Destroy(o);
                Application.loadedLevel = Application.pendingLevel;
                Application.pendingLevel = -1;
            }
            Time.frameCount++;
            Time.time += 1 / 60f;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        // Steps each coroutine whose wait is over: in the frame, or those waiting for its end.
        static void Resume(bool endOfFrame)
        {
            foreach (var r in routines.ToArray())
            {
                var wait = r.routine.Current as WaitForSeconds;
                if (routines.Contains(r) && (r.routine.Current is WaitForEndOfFrame) == endOfFrame && (wait == null || Time.time >= wait.until))
                    Step(r);
            }
        }

        static void Step(Routine r)
        {
            if (!r.routine.MoveNext()) routines.Remove(r);
        }

        internal static void Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var r = new Routine { owner = owner, routine = routine, name = name };
            routines.Add(r);
            Step(r);
        }

        internal static void Stop(Object o)
        {
            o.destroyed = true;
            routines.RemoveAll(r => r.owner == o);
        }

        internal static void Awake(Component c)
        {
            if (c.awake) return;
            c.awake = true;
            Call(c, "Awake");
        }

        // Calls a script's method of any access; as in Unity, an exception is logged and play goes on.
        internal static void Call(Component c, string methodName, params object[] args)
        {
            var method = c.GetType().GetMethod(methodName, AnyMethod);
            if (method == null || c.destroyed) return;
            try
            {
                method.Invoke(c, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator routine;
        public string name;
    }
}

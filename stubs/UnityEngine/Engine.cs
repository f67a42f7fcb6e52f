// Stand-in for the Unity engine (UnityEngine), not Unity itself: its static services, with only the
// members that the project's scripts call. Host.cs sets what the engine would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel;
        internal static int pendingLevel = -1;
        public static string persistentDataPath;
        public static RuntimePlatform platform;

        public static void LoadLevel(int index) { pendingLevel = index; }

        // The renderer's stand-in: no renderer here, so the screen is saved as a blank 1x1 PNG.
        public static void CaptureScreenshot(string filename)
        {
            var png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR42mNgAAIAAAUAAen63NgAAAAASUVORK5CYII=");
            // Written at once, while Unity writes the file after the frame renders.
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), png);
        }
    }

    public static class Time
    {
        public static int frameCount;
        public static float time;
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
    }

    public static class GUI
    {
        public static List<string> labels = new List<string>();
        internal static Vector2? click;

        public static bool Button(Rect position, string text)
        {
            if (click == null || !position.Contains(click.Value)) return false;
            click = null;
            return true;
        }

        public static void Label(Rect position, string text) { labels.Add(text); }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            // Only BoxCollider2D boxes count, centred on the transform; Unity also applies the
            // collider's offset, rotation and scale, and checks every kind of 2D collider.
            return Host.objects.Where(o => o.active).SelectMany(o => o.components.OfType<BoxCollider2D>()).FirstOrDefault(box =>
                Math.Abs(point.x - box.transform.position.x) <= box.size.x / 2 && Math.Abs(point.y - box.transform.position.y) <= box.size.y / 2);
        }
    }
}

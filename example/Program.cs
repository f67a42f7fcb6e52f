// The start: does the player's part (Unity's) for the game's three levels, each built when it is
// loaded, on an iPhone's 480x320 screen, and reads commands from standard input, one a line.
using System;
using System.Threading;
using Jaldenex;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Index of the level whose objects were last created; -1 makes the first Frames call build
    /// level 0.
    /// </summary>
    static int built = -1;

    static void Main()
    {
        // Reset sets a desktop platform and a 1024x768 screen, so the iPhone settings must follow
        // it.
        Host.Reset();
        Application.platform = RuntimePlatform.IPhonePlayer;
        Screen.width = 480;
        Screen.height = 320;
        // Runs no frame of its own, but builds level 0, the logo, and then runs that level's first
        // frame.
        Frames(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces count as one, and a blank line gives no words and is skipped.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A missing argument raises IndexOutOfRangeException and a bad number raises
            // FormatException; both print the usage line and reading goes on.
            try
            {
                if (words.Length > 0) Run(words);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("usage: frames N | tap [NAME] | touch X Y | click X Y | look");
            }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "frames": Frames(int.Parse(words[1])); break;
            case "tap": Tap(words.Length > 1 ? words[1] : null); break;
            case "touch":
                // Host.Frame hands these touches to Input and clears them, so the touch lasts
                // exactly one frame.
                Host.touches = new[] { new Touch { position = new Vector2(float.Parse(words[1]), float.Parse(words[2])) } };
                Frames(1);
                break;
            case "click":
                // The first GUI.Button that contains the click uses it in the next OnGUI pass, and
                // the click is dropped after that pass either way.
                Host.Click(float.Parse(words[1]), float.Parse(words[2]));
                Frames(1);
                break;
            case "look": Look(); break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
    }

    // Frames at 60 a second; a level is built once it is loaded.
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Host.Frame();
            Thread.Sleep(1000 / 60);
        }
        // A level loaded partway through the loop empties the scene, so the loop's remaining
        // frames run with no objects: frames 500 on the logo runs about a hundred empty frames
        // before the splash is built.
        if (built == Application.loadedLevel) return;
        built = Application.loadedLevel;
        if (built == 0) Add<LogoSceneController>("Logo", l => l.animName = new AnimationClip { name = "animName" });
        if (built == 1) Splash();
        if (built == 2) PlayLevel();
        // The level's first frame: its scripts start before any input reaches them.
        Frames(1);
    }

    // As FingerGestures does: OnTap to the tapped object and to the level's Gestures object.
    static void Tap(string name)
    {
        // With no name, the tap lands on empty space; an unknown name prints a notice and sends
        // nothing.
        var selection = name == null ? null : GameObject.Find(name);
        if (name != null && selection == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        var gesture = new TapGesture { Selection = selection };
        if (selection) selection.SendMessage("OnTap", gesture);
        var gestures = GameObject.Find("Gestures");
        // The Gestures object is skipped when it is the tapped object, so it never gets the same
        // tap twice.
        if (gestures && gestures != selection) gestures.SendMessage("OnTap", gesture);
    }

    static void Look()
    {
        foreach (var o in Host.objects)
        {
            var r = o.GetComponent<SpriteRenderer>();
            var sound = o.GetComponent<AudioSource>();
            // Lists inactive objects too; Host.Frame clears isPlaying at each frame's start, so
            // only sounds played in the last frame show.
            Console.WriteLine(o.name + " " + o.transform.position
                + (r ? " sprite " + (r.sprite ? r.sprite.name : "none") + " colour " + r.material.color + " order " + r.sortingOrder + " queue " + r.material.renderQueue : "")
                + (sound && sound.isPlaying ? " sound" : ""));
        }
        // Labels are cleared before each OnGUI pass, so these come from the last frame.
        foreach (var label in GUI.labels) Console.WriteLine("label: " + label);
        Console.WriteLine("level " + Application.loadedLevel);
    }

    static void Splash()
    {
        var arrow = Thing("StartArrow", 3, -2);
        var box = arrow.AddComponent<BoxCollider2D>();
        // On the 480x320 screen at orthographic size 5, a world unit is 32 pixels, so with the
        // camera at the origin the box's centre (3, -2) is at screen point (336, 96) and the box
        // spans 64 by 32 pixels.
        box.size = new Vector2(2, 1);
        // The only Camera in the level sits on the script's own object, so Camera.main is that
        // object.
        Add<SplashArrowControl>("Camera", c => { c.gameObject.AddComponent<Camera>(); c.myCollider2D = box; });
        Add<TapScript>("Gestures", null);
    }

    static void PlayLevel()
    {
        var station = Thing("FireStation", 0, 0);
        Add<ColorFireStation>("StationButton", s => {
            s.fireStation = station;
            s.FireStationRed = Art("FireStationRed");
            s.FireStationPink = Art("FireStationPink");
            s.FireStationBlue = Art("FireStationBlue");
        });
        Add<ColorFireStationAlt>("StationButtonAlt", s => {
            s.fireStation = station;
            s.FireStationRed = Art("FireStationRed");
            s.FireStationPink = Art("FireStationPink");
            s.FireStationBlue = Art("FireStationBlue");
        });
        Add<ColorFireStation2>("StationTint", s => s.fireStation = station);
        Add<BadgeColorScript>("Badge", b => { b.BadgeRed = Art("BadgeRed"); b.BadgePink = Art("BadgePink"); });
        Add<ColorChangeHooks>("Hooks", h => {
            h.HooksBrown = Art("HooksBrown");
            h.HooksBlue = Art("HooksBlue");
            h.HooksPink = Art("HooksPink");
            h.HooksPurple = Art("HooksPurple");
        });
        Add<ColorChangeScript>("Tint", null);
        Add<FiremanColorScript>("Fireman", f => {
            f.FiremanRed = Art("FiremanRed");
            f.FiremanOrange = Art("FiremanOrange");
            f.FiremanPink = Art("FiremanPink");
            f.FiremanBlue = Art("FiremanBlue");
            f.FiremanPurple = Art("FiremanPurple");
        });
        var door = Thing("Door", -4, 0);
        var fireman2 = Thing("Fireman2", -4, 0);
        Add<DoorOpenerScript>("DoorButton", d => { d.door = door; d.Fireman2 = fireman2; d.timeInterval = 0.1f; });
        var fireman1 = Thing("Fireman1", 4, 10);
        // Set in the inspector callback, so the pole is in place before its Awake runs.
        Add<FirePoleScript>("Pole", p => { p.transform.position = new Vector3(4, 0, 0); p.Fireman1 = fireman1; p.timeInterval = 0.1f; });
        Add<CameraButtonScript>("CameraButton", c => c.texture = new Texture2D { name = "texture" });
        // Host.Load, not Add: these objects get no sprite renderer or audio source.
        Host.Load<AdObject>("Ad", a => { });
        Host.Load<MeshSwapExample>("MeshSwap", m => { m.highPolyObject = Thing("HighPoly", 0, 0); m.lowPolyObject = Thing("LowPoly", 0, 0); });
        Host.Load<RenderQueueSorter>("RenderQueues", r => r.queueGroups = new[] {
            new RenderQueueSorter.QueueGroup { queue = 3000, materials = new[] { station.renderer.material } } });
        Add<FireStationGestureScript>("Gestures", null);
        // The AppKey is set before Awake, which makes this manager the Instance, already
        // initialized.
        Host.Load<JaldenexManager>("JaldenexManager", m => m.AppKey = "example-app-key");
        Host.Load<JaldenexDemo_cs>("JaldenexDemo", d => { });
    }

    // An object as the level loads it, with a sprite, a sound and the script T.
    static T Add<T>(string name, Action<T> inspector) where T : Component, new()
    {
        // Host.Load keeps the object inactive until the callback ends, so the renderer and sound
        // added here already exist when the script's Awake runs.
        return Host.Load<T>(name, c => {
            c.gameObject.AddComponent<SpriteRenderer>();
            c.gameObject.AddComponent<AudioSource>();
            if (inspector != null) inspector(c);
        });
    }

    /// <summary>
    /// Active at once, with a sprite renderer but no script or sound.
    /// </summary>
    static GameObject Thing(string name, float x, float y)
    {
        var thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, 0);
        thing.AddComponent<SpriteRenderer>();
        return thing;
    }

    /// <summary>
    /// A sprite with only a name, which Look prints.
    /// </summary>
    static Sprite Art(string name) { return new Sprite { name = name }; }
}

/*
 * Checks the game's scripts against the stub engine. Each test builds the objects a level would
 * hold, runs frames through Host.Frame and the Play helpers, taps or touches, and then asserts on
 * sprites, colours, positions, the loaded level, saved files or log text. Frame order matters
 * throughout: Host.Frame clears sounds at its start and applies level loads at its end, so most
 * assertions sit one frame after the action.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
    // Each tap, a frame after the last, shows the next value and plays the sound.
    static void Cycle<T>(Component script, Func<T> shown, params T[] expected)
    {
        // The frame before each tap also clears every isPlaying flag, so the sound check sees this
        // tap alone; the first such frame also runs the script's Start.
        foreach (var value in expected)
        {
            Host.Frame();
            Tap(script.gameObject, script.gameObject);
            Assert.Equal(value, shown());
            Assert.True(script.audio.isPlaying);
        }
    }

    [Fact]
    public void LogoLoadsTheSplashAtFrame400()
    {
        Add<LogoSceneController>("Logo");
        // Host.Frame applies a pending load at its end, so the load is asked for in the 401st
        // frame, the one that runs with Time.frameCount at 400.
        Frames(400);
        Assert.Equal(0, Application.loadedLevel);
        Host.Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SplashTouchOnTheArrowLoadsThePlayLevel()
    {
        var arrow = new GameObject("StartArrow");
        arrow.transform.position = new Vector3(2, 0, 0);
        var box = arrow.AddComponent<BoxCollider2D>();
        box.size = new Vector2(1, 1);
        var control = Add<SplashArrowControl>("Camera", c => { c.gameObject.AddComponent<Camera>(); c.myCollider2D = box; });
        // 1024x768 at orthographic size 5: 76.8 pixels a unit, the camera at the centre.
        Host.touches = new[] { new Touch { position = new Vector2(512, 384) } };
        // The centre maps to world (0, 0), outside the box, which spans x 1.5 to 2.5.
        Host.Frame();
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(control.audio.isPlaying);
        // Two units to the right: 512 + 153.6 pixels is world x 2, the box's centre.
        Host.touches = new[] { new Touch { position = new Vector2(512 + 2 * 76.8f, 384) } };
        Host.Frame();
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(control.audio.isPlaying);
    }

    [Fact]
    public void SplashTouchOnAnArrowThatHoldsTheScriptLoadsThePlayLevel()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        // Here the script sits on the arrow, with no myCollider2D set; its 1x1 box at the origin
        // covers the centre touch.
        Add<SplashArrowControl>("StartArrow", c => c.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1, 1));
        Host.touches = new[] { new Touch { position = new Vector2(512, 384) } };
        Host.Frame();
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void SplashTapOnStartArrowLoadsThePlayLevel()
    {
        var gestures = Add<TapScript>("Gestures");
        Host.Frame();
        // A tap on an object not named StartArrow gives no sound and, a frame later, no load.
        Tap(gestures.gameObject, new GameObject("Title"));
        Assert.False(gestures.audio.isPlaying);
        Host.Frame();
        Assert.Equal(0, Application.loadedLevel);
        Tap(gestures.gameObject, new GameObject("StartArrow"));
        Assert.True(gestures.audio.isPlaying);
        // The load shows only after this frame, which applies it at its end.
        Host.Frame();
        Assert.Equal(2, Application.loadedLevel);
        Assert.Contains("Tapped object: StartArrow", log.ToString());
    }

    [Fact]
    public void BadgeAlternatesPinkAndRed()
    {
        var badge = Add<BadgeColorScript>("Badge", b => { b.BadgeRed = Art("BadgeRed"); b.BadgePink = Art("BadgePink"); });
        var renderer = badge.GetComponent<SpriteRenderer>();
        Cycle(badge, () => renderer.sprite.name, "BadgePink", "BadgeRed", "BadgePink");
    }

    [Fact]
    public void HooksCycleThroughFourSprites()
    {
        var hooks = Add<ColorChangeHooks>("Hooks", h => {
            h.HooksBrown = Art("HooksBrown");
            h.HooksBlue = Art("HooksBlue");
            h.HooksPink = Art("HooksPink");
            h.HooksPurple = Art("HooksPurple");
        });
        var renderer = hooks.GetComponent<SpriteRenderer>();
        Cycle(hooks, () => renderer.sprite.name, "HooksBlue", "HooksPink", "HooksPurple", "HooksBrown", "HooksBlue");
    }

    [Fact]
    public void TintStartsBrownAndCyclesFiveColours()
    {
        var tint = Add<ColorChangeScript>("Tint");
        Host.Frame();
        var material = tint.renderer.material;
        // One frame has passed, so the script's Start has run before the colour is read.
        Assert.Equal(tint.brown, material.color);
        // Five taps go round the colours, and the sixth gives blue again.
        Cycle(tint, () => material.color, Color.blue, Color.cyan, Color.red, tint.pink, tint.brown, Color.blue);
    }

    [Fact]
    public void StationSpriteCyclesBluePinkRed()
    {
        var station = new GameObject("FireStation").AddComponent<SpriteRenderer>();
        var button = Add<ColorFireStation>("StationButton", s => {
            s.fireStation = station.gameObject;
            s.FireStationRed = Art("Red");
            s.FireStationPink = Art("Pink");
            s.FireStationBlue = Art("Blue");
        });
        var alt = Add<ColorFireStationAlt>("StationButtonAlt", s => {
            s.fireStation = station.gameObject;
            s.FireStationRed = Art("Red");
            s.FireStationPink = Art("Pink");
            s.FireStationBlue = Art("Blue");
        });
        Cycle(button, () => station.sprite.name, "Blue", "Pink", "Red", "Blue");
        // Both buttons drive one station renderer; the second button's first tap gives Blue even
        // though the first button left Blue showing.
        Cycle(alt, () => station.sprite.name, "Blue", "Pink", "Red", "Blue");
    }

    [Fact]
    public void StationTintCyclesBlueMagentaRed()
    {
        var station = new GameObject("FireStation").AddComponent<SpriteRenderer>();
        var button = Add<ColorFireStation2>("StationTint", s => s.fireStation = station.gameObject);
        Cycle(button, () => station.material.color, Color.blue, Color.magenta, Color.red, Color.blue);
    }

    [Fact]
    public void FiremanCyclesFiveSprites()
    {
        var fireman = Add<FiremanColorScript>("Fireman", f => {
            f.FiremanRed = Art("FiremanRed");
            f.FiremanOrange = Art("FiremanOrange");
            f.FiremanPink = Art("FiremanPink");
            f.FiremanBlue = Art("FiremanBlue");
            f.FiremanPurple = Art("FiremanPurple");
        });
        var renderer = fireman.GetComponent<SpriteRenderer>();
        Cycle(fireman, () => renderer.sprite.name, "FiremanOrange", "FiremanPink", "FiremanBlue", "FiremanPurple", "FiremanRed", "FiremanOrange");
    }

    [Fact]
    public void DoorSlidesOpenAndBack()
    {
        var door = new GameObject("Door");
        door.transform.position = new Vector3(5, 0, 0);
        var fireman2 = new GameObject("Fireman2").AddComponent<SpriteRenderer>();
        var opener = Add<DoorOpenerScript>("DoorButton", d => { d.door = door; d.Fireman2 = fireman2.gameObject; d.timeInterval = 0.1f; });
        Host.Frame();
        Tap(opener.gameObject, opener.gameObject);
        Host.Frame();
        // After one frame the door is partway up, somewhere from 1 to 19 units.
        Assert.InRange(door.transform.position.y, 1f, 19f);
        Frames(20);
        // Assert.Equal goes through the Vector3 Equals override, so positions within 1e-5 of each
        // other count as equal.
        Assert.Equal(new Vector3(5, 20, 0), door.transform.position);
        Assert.Equal(1, fireman2.sortingOrder);
        Tap(opener.gameObject, opener.gameObject);
        Frames(20);
        Assert.Equal(new Vector3(5, 0, 0), door.transform.position);
    }

    [Fact]
    public void PoleTakesTheFiremanDownUpAndDownAgain()
    {
        var fireman1 = new GameObject("Fireman1");
        fireman1.transform.position = new Vector3(3, 10, 0);
        var pole = Add<FirePoleScript>("Pole", p => { p.Fireman1 = fireman1; p.timeInterval = 0.1f; });
        pole.transform.position = new Vector3(3, 0, 0);
        Host.Frame();
        Tap(pole.gameObject, pole.gameObject);
        // Records the position after each of 150 frames, two and a half seconds at 60 a second.
        var path = Enumerable.Range(0, 150).Select(i => { Host.Frame(); return fireman1.transform.position; }).ToList();
        var bottom = new Vector3(3, 0, 0);
        var top = new Vector3(3, 40, 0);
        // FindIndex starts at up, so back is the first frame after the climb that is no longer at
        // the top.
        int down = path.IndexOf(bottom), up = path.IndexOf(top), back = path.FindIndex(up, p => p != top);
        Assert.InRange(down, 1, 10);
        // A tenth of a second at the bottom, the climb, then a second at the top.
        Assert.InRange(up - down, 15, 17);
        // Sixty frames is one second at 60 a second; the check above allows 15 to 17 frames, of
        // which the tenth of a second at the bottom takes 6.
        Assert.InRange(back - up, 60, 62);
        // By the last of the 150 frames, the fireman is back at the bottom.
        Assert.Equal(bottom, path.Last());
    }

    [Fact]
    public void StationGesturePlaysOnlyOnAnObject()
    {
        var gestures = Add<FireStationGestureScript>("Gestures");
        Host.Frame();
        // A null selection is a tap on empty space.
        Tap(gestures.gameObject, null);
        Assert.False(gestures.audio.isPlaying);
        // Host.Call logs a thrown exception by its type name, so any exception would show up here.
        Assert.DoesNotContain("Exception", log.ToString());
        Tap(gestures.gameObject, new GameObject("Fireman1"));
        Assert.True(gestures.audio.isPlaying);
        Assert.Contains("Tapped object: Fireman1", log.ToString());
    }

    [Fact]
    public void CameraButtonSavesNumberedScreenshots()
    {
        var button = Add<CameraButtonScript>("CameraButton");
        var album = Path.Combine(Application.persistentDataPath, "MyApp");
        Host.Frame();
        Tap(button.gameObject, button.gameObject);
        // A save that waits for WaitForEndOfFrame, as ScreenshotManager.Save does, writes its file
        // only in the end-of-frame step of the next Host.Frame.
        Host.Frame();
        Assert.Equal(new[] { "screenshot0.png" }, Directory.GetFiles(album).Select(Path.GetFileName));
        Tap(button.gameObject, button.gameObject);
        Host.Frame();
        var shots = Directory.GetFiles(album).OrderBy(f => f).ToArray();
        Assert.Equal(new[] { "screenshot0.png", "screenshot1.png" }, shots.Select(Path.GetFileName));
        // These bytes are the start of the PNG file signature.
        Assert.All(shots, f => Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(f).Take(4)));
    }

    [Fact]
    public void AdAsksForATestingFullscreenAdOnItsPlatform()
    {
        // On Android, RevMob.Start takes the id stored under the Android key.
        Application.platform = RuntimePlatform.Android;
        Add<AdObject>("Ad");
        Host.Frame();
        Assert.Contains("RevMob fullscreen ad, testing mode WITH_ADS, app id YOUR_ANDROID_REVMOB_APP_ID", log.ToString());
    }

    [Fact]
    public void MeshSwapCloneIsLowPolyOnlyOnAnIPhone()
    {
        // Platforms reads 480 as iPhone and 960 as iPhoneRetina; only the first case expects the
        // low-poly clone.
        var cases = new[] {
            (RuntimePlatform.IPhonePlayer, 480, 320, "LowPoly"),
            (RuntimePlatform.IPhonePlayer, 960, 640, "HighPoly"),
            (RuntimePlatform.LinuxPlayer, 1024, 768, "HighPoly") };
        foreach (var (platform, width, height, expected) in cases)
        {
            // Reset empties the scene, so Find and Single see only this case's clone; it also
            // restores desktop settings, so the platform and screen are set after it.
            Host.Reset();
            Application.platform = platform;
            Screen.width = width;
            Screen.height = height;
            var high = new GameObject("HighPoly");
            var low = new GameObject("LowPoly");
            Host.Load<MeshSwapExample>("MeshSwap", m => {
                m.transform.position = new Vector3(1, 2, 3);
                m.highPolyObject = high;
                m.lowPolyObject = low;
            });
            // Instantiate names a clone after its original plus (Clone); the position checked is
            // the MeshSwap object's.
            Assert.Equal(new Vector3(1, 2, 3), GameObject.Find(expected + "(Clone)").transform.position);
            Assert.Single(Host.objects, o => o.name.EndsWith("(Clone)"));
        }
    }

    [Fact]
    public void PlatformsTellsDevicesApart()
    {
        // 640x1136 is portrait: the longer side, 1136, decides.
        var cases = new[] {
            (RuntimePlatform.IPhonePlayer, 640, 1136, Platform.iPhone5),
            (RuntimePlatform.IPhonePlayer, 1024, 768, Platform.iPad),
            (RuntimePlatform.IPhonePlayer, 2048, 1536, Platform.iPadRetina),
            (RuntimePlatform.IPhonePlayer, 800, 600, Platform.iOS),
            (RuntimePlatform.Android, 480, 320, Platform.Android),
            (RuntimePlatform.OSXWebPlayer, 1024, 768, Platform.WebPlayer),
            (RuntimePlatform.MetroPlayerARM, 1024, 768, Platform.Windows8) };
        foreach (var (platform, width, height, expected) in cases)
        {
            Application.platform = platform;
            Screen.width = width;
            Screen.height = height;
            Assert.Equal(expected, Platforms.platform);
        }
    }

    [Fact]
    public void RenderQueuesAreSetOnceByTheFirstSorter()
    {
        var glass = new Material();
        var smoke = new Material();
        // The first group's list holds a null next to glass, and glass still gets queue 3000.
        var first = Host.Load<RenderQueueSorter>("Sorter", r => r.queueGroups = new[] {
            new RenderQueueSorter.QueueGroup { queue = 3000, materials = new[] { glass, null } },
            new RenderQueueSorter.QueueGroup { queue = 3100, materials = new[] { smoke } } });
        Assert.Equal(3000, glass.renderQueue);
        Assert.Equal(3100, smoke.renderQueue);
        // Once Load has returned, the sorter is gone from its object.
        Assert.Null(first.gameObject.GetComponent<RenderQueueSorter>());
        var later = Host.Load<RenderQueueSorter>("Sorter2", r => r.queueGroups = new[] {
            new RenderQueueSorter.QueueGroup { queue = 1000, materials = new[] { glass } } });
        // The later sorter asks for 1000 but leaves glass at 3000.
        Assert.Equal(3000, glass.renderQueue);
        Assert.Null(later.gameObject.GetComponent<RenderQueueSorter>());
    }
}

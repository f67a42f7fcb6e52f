using System;
using System.IO;
using Jaldenex;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics: one test at a time, each from a fresh start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected StringWriter log = new StringWriter();

    protected Play()
    {
        Host.Reset();
        JaldenexNative.Answer = true;
        Console.SetOut(log);
    }

    // An object as a level loads it, with a sprite, a sound and the script T.
    protected static T Add<T>(string name, Action<T> inspector = null) where T : Component, new()
    {
        return Host.Load<T>(name, c => {
            c.gameObject.AddComponent<SpriteRenderer>();
            c.gameObject.AddComponent<AudioSource>();
            if (inspector != null) inspector(c);
        });
    }

    protected static Sprite Art(string name) { return new Sprite { name = name }; }

    protected static void Tap(GameObject receiver, GameObject selection)
    {
        receiver.SendMessage("OnTap", new TapGesture { Selection = selection });
    }

    protected static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Host.Frame();
    }
}

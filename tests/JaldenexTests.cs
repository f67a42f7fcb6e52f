/*
 * Drives the demo scene through simulated button clicks and checks its console log and on-screen
 * labels against the Jaldenex manager's state. Each test loads a manager with an app key, adds the
 * demo script and runs one frame, then clicks the Share button or the parental-gate button. The
 * base class resets the host, sets JaldenexNative.Answer to true and captures console output
 * before each test.
 */
using System.IO;
using System.Threading;
using Jaldenex;
using UnityEngine;
using Xunit;

public class JaldenexTests : Play
{
    /// <summary>
    /// Horizontal positions of the two demo buttons; Click always taps at height 60.
    /// </summary>
    const float Share = 50, ParentGate = 150;
    JaldenexManager manager;

    void StartDemo(string appKey)
    {
        // The callback sets AppKey as the manager loads; a null key produces the "AppKey not set"
        // message checked below.
        manager = Host.Load<JaldenexManager>("JaldenexManager", m => m.AppKey = appKey);
        new GameObject("Demo").AddComponent<JaldenexDemo_cs>();
        Host.Frame();
    }

    // Clicks a button, once a frame, then waits out the 0.4 s in which the demo counts clicks.
    static void Click(float x, int times)
    {
        for (int i = 0; i < times; i++)
        {
            Host.Click(x, 60);
            Host.Frame();
        }
        // 450 ms outlasts the 0.4 s counting window, so the clicks count as one group before the
        // following frames run.
        Thread.Sleep(450);
        Frames(2);
    }

    /// <summary>
    /// Split yields one more piece than there are matches, e.g. "a x b x" split on "x" gives three
    /// pieces, so 2.
    /// </summary>
    static int Count(string text, string part) { return text.Split(part).Length - 1; }

    [Fact]
    public void ShareOnceSharesTheScreenshotAndTwiceOpensTheSignIn()
    {
        StartDemo("app-key");
        Click(Share, 1);
        Assert.Contains("ShareImageFromCurrentScreenshot returned with: True", log.ToString());
        Assert.Empty(Directory.GetFiles(Path.Combine(Application.persistentDataPath, "__jaldenex_unity_temp")));
        Assert.True(manager.LoggedIn);
        Assert.Equal(1, Count(log.ToString(), "sign-in screen"));
        Assert.Contains(manager.Version, GUI.labels);
        Assert.Contains(GUI.labels, l => l.Contains("'Share' button clicked 1 time(s)\nCurrent status: LoggedOut; logged in: False"));
        // A double click signs in through a second sign-in screen and shares nothing more.
        Click(Share, 2);
        Assert.Contains("ShowAuthScreen returned with: LoggedIn", log.ToString());
        Assert.Equal(2, Count(log.ToString(), "sign-in screen"));
        Assert.Equal(1, Count(log.ToString(), "ShareImageFromCurrentScreenshot returned"));
        Assert.Contains(GUI.labels, l => l.Contains("'Share' button clicked 2 time(s)\nCurrent status: LoggedIn; logged in: True"));
    }

    [Fact]
    public void ParentGateOnceShowsTheGateAndTwiceEntersAndLeavesTheZone()
    {
        StartDemo("app-key");
        Click(ParentGate, 1);
        Assert.Contains("ShowParentalGate returned with: True", log.ToString());
        Click(ParentGate, 2);
        Assert.Contains("EnterParentZone returned with: True", log.ToString());
        // The zone was left: a parent who now fails the gate stays out.
        JaldenexNative.Answer = false;
        Click(ParentGate, 2);
        Assert.Contains("EnterParentZone returned with: False", log.ToString());
        Click(ParentGate, 1);
        Assert.Contains("ShowParentalGate returned with: False", log.ToString());
    }

    [Fact]
    public void ShareFailsWithoutAppKeyOrSignIn()
    {
        StartDemo(null);
        Assert.Contains("AppKey not set: Jaldenex SDK will be unable to connect to server", log.ToString());
        Click(Share, 1);
        Assert.Equal(1, Count(log.ToString(), "ShareImageFromCurrentScreenshot returned with: False"));
        manager.AppKey = "app-key";
        // With a key set but Answer false, sign-in fails, so sharing still returns False.
        JaldenexNative.Answer = false;
        Click(Share, 1);
        Assert.Equal(2, Count(log.ToString(), "ShareImageFromCurrentScreenshot returned with: False"));
        Assert.False(manager.LoggedIn);
    }
}

// Small working replacement for the screenshot plugin (served by no registry): at the frame's end it
// saves the screen as persistentDataPath/albumName/fileName.png instead of into the device's album.
using System.Collections;
using System.IO;
using UnityEngine;

public static class ScreenshotManager
{
    public static IEnumerator Save(string fileName, string albumName, bool callEndEvent)
    {
        yield return new WaitForEndOfFrame();
        string album = Path.Combine(Application.persistentDataPath, albumName);
        Directory.CreateDirectory(album);
        string path = Path.Combine(album, fileName + ".png");
        Application.CaptureScreenshot(path);
        Debug.Log("Screenshot saved: " + path);
    }
}

/*
 * On each tap, plays a sound and starts a screenshot coroutine, numbering shots from zero.
 */
using UnityEngine;

public class CameraButtonScript : MonoBehaviour {

    public Texture2D texture;

    public int photoCounter;
    public string screenshotName;
        
	// Use this for initialization
	void Start () {

        photoCounter = 0;
	}

    void OnTap(TapGesture gesture)
    {
        audio.Play();
        // The counter is read before it is incremented, so the first tap uses screenshot0.
        screenshotName = "screenshot" + photoCounter + ".png";
        StartCoroutine(ScreenshotManager.Save("screenshot" + photoCounter, "MyApp", false));
        photoCounter++;
    }

}

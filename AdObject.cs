/*
 * Starts RevMob with per-platform app IDs in Awake, then in Start enables test mode with ads and
 * shows a fullscreen ad.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdObject : MonoBehaviour
{

    private RevMob revmob;

    private static readonly Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string>()
    {
        { "Android", "YOUR_ANDROID_REVMOB_APP_ID" },
        { "IOS", "YOUR_IOS_REVMOB_APP_ID" }
    };

    void Awake()
    {
        revmob = RevMob.Start(REVMOB_APP_IDS, "AdObject");
    }

    // Use this for initialization
    void Start()
    {
        // Unity calls Awake before Start, so revmob is already set here.
        revmob.SetTestingMode(RevMob.Test.WITH_ADS);
        revmob.ShowFullscreen();
    }
}

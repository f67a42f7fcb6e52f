// Stand-in for the RevMob ad service's plugin: no network and no ads; it logs the fullscreen ad it
// would show, with its testing mode and the app id of the running platform.
using System.Collections.Generic;
using UnityEngine;

public class RevMob
{
    public enum Test { DISABLED, WITH_ADS }

    private string appId;
    private Test testingMode;

    public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
    {
        var revmob = new RevMob();
        if (Application.platform == RuntimePlatform.Android) appIds.TryGetValue("Android", out revmob.appId);
        if (Application.platform == RuntimePlatform.IPhonePlayer) appIds.TryGetValue("IOS", out revmob.appId);
        return revmob;
    }

    public void SetTestingMode(Test mode) { testingMode = mode; }

    public void ShowFullscreen() { Debug.Log("RevMob fullscreen ad, testing mode " + testingMode + ", app id " + appId); }
}

/*
 * Runs the Jaldenex SDK's sign-in, parental gate and image sharing through one manager component,
 * reached by Instance. Status combines whether an AppKey is set with a logged-in flag that only
 * the sign-in screen raises. Every action answers through its callback. Sharing signs in first,
 * then captures the screen into a Tempfile and passes its path to JaldenexNative a frame later.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace Jaldenex
{
    /// <summary>
    /// The SDK's entry point; its AppKey is set through the inspector.
    /// </summary>
    public class JaldenexManager : MonoBehaviour
    {
        private const string SdkVersion = "1.0.0";

        public string AppKey;

        /// <summary>
        /// Each Awake overwrites it, so the last manager to wake wins; the getter also replaces one
        /// that Unity reports destroyed, since !instance is then true.
        /// </summary>
        private static JaldenexManager instance;
        private bool loggedIn = false;
        private bool inParentZone = false;

        public static JaldenexManager Instance
        {
            get
            {
                // A scene without a manager gets one, which has no AppKey.
                if (!instance)
                {
                    instance = new GameObject("JaldenexManager").AddComponent<JaldenexManager>();
                }
                return instance;
            }
        }

        public string Version
        {
            get { return String.Format("Jaldenex SDK v{0}", SdkVersion); }
        }

        public bool IsInitialized
        {
            // An AppKey of only whitespace still counts as set.
            get { return !String.IsNullOrEmpty(AppKey); }
        }

        public JaldenexStatus CurrentStatus
        {
            get
            {
                if (!IsInitialized)
                {
                    return JaldenexStatus.NotInitialized;
                }
                return loggedIn ? JaldenexStatus.LoggedIn : JaldenexStatus.LoggedOut;
            }
        }

        public bool LoggedIn
        {
            get { return CurrentStatus == JaldenexStatus.LoggedIn; }
        }

        void Awake()
        {
            instance = this;
        }

        public void ShowAuthScreen(bool force, Action<JaldenexStatus> callback)
        {
            if (!IsInitialized)
            {
                JaldenexLogger.Warn("AppKey not set: can't sign in");
            }
            else if (force || !loggedIn)
            {
                // A refused screen keeps an earlier sign-in: once loggedIn is true, the || leaves
                // it true.
                loggedIn = JaldenexNative.ShowAuthScreen() || loggedIn;
            }
            // Runs synchronously on every path, and reports NotInitialized when the key is
            // missing.
            callback(CurrentStatus);
        }

        public void ShareImageFromCurrentScreenshot(Action<bool> callback)
        {
            // Sharing needs a signed-in user.
            ShowAuthScreen(false, delegate(JaldenexStatus status) {
                if (status == JaldenexStatus.LoggedIn)
                {
                    StartCoroutine(ShareScreenshot(callback));
                }
                else
                {
                    callback(false);
                }
            });
        }

        // The screenshot is written at the frame's end, so it is shared one frame later.
        private IEnumerator ShareScreenshot(Action<bool> callback)
        {
            bool shared;
            using (var file = new Tempfile(".png"))
            {
                // Creates the folder of the temp path first, in case it does not exist yet.
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file.Path));
                Application.CaptureScreenshot(file.Path);
                yield return null;
                shared = JaldenexNative.ShareImage(file.Path);
            }
            // The callback runs after the using block has disposed the Tempfile.
            callback(shared);
        }

        public void ShowParentalGate(Action<bool> callback)
        {
            callback(JaldenexNative.ShowParentalGate());
        }

        public void EnterParentZone(Action<bool> callback)
        {
            if (!inParentZone)
            {
                // Once the gate is passed, later calls skip it and report true until
                // ExitParentZone; a refused gate leaves the flag false, so the next call asks
                // again.
                inParentZone = JaldenexNative.ShowParentalGate();
            }
            callback(inParentZone);
        }

        public void ExitParentZone()
        {
            inParentZone = false;
        }
    }
}

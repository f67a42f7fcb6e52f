// Stand-in for the Jaldenex SDK's native side on the device and the service behind it: the parental
// gate and the sign-in screen answer with Answer, and the share sheet shares a file that holds bytes.
using System.IO;
using UnityEngine;

namespace Jaldenex
{
    public static class JaldenexNative
    {
        // What the parent at the gate and the user at the sign-in screen answer; a test may set no.
        public static bool Answer = true;

        public static bool ShowParentalGate() { return Show("parental gate"); }

        public static bool ShowAuthScreen() { return Show("sign-in screen"); }

        static bool Show(string screen)
        {
            Debug.Log("[device] " + screen + " answers " + (Answer ? "yes" : "no"));
            return Answer;
        }

        public static bool ShareImage(string path) { return File.Exists(path) && new FileInfo(path).Length > 0; }
    }
}

/*
 * Maps Unity's RuntimePlatform to the game's own Platform values; for iPhonePlayer it goes by the
 * longer screen side in pixels, so portrait and landscape give the same answer.
 */
using UnityEngine;

/// <summary>
/// Tells the Platform the game runs on; iOS devices are told apart by the longer side of the screen.
/// </summary>
public static class Platforms
{
    public static Platform platform
    {
        get
        {
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    // Example: 640x1136 gives 1136, iPhone5; 800x600 gives 800, which no case
                    // matches, so the general iOS value.
                    switch (Screen.width > Screen.height ? Screen.width : Screen.height)
                    {
                        case 480: return Platform.iPhone;
                        case 960: return Platform.iPhoneRetina;
                        case 1136: return Platform.iPhone5;
                        case 1024: return Platform.iPad;
                        case 2048: return Platform.iPadRetina;
                        default: return Platform.iOS;
                    }
                case RuntimePlatform.Android: return Platform.Android;
                case RuntimePlatform.WindowsWebPlayer:
                case RuntimePlatform.OSXWebPlayer: return Platform.WebPlayer;
                case RuntimePlatform.FlashPlayer: return Platform.FlashPlayer;
                case RuntimePlatform.NaCl: return Platform.NaCl;
                case RuntimePlatform.WP8Player: return Platform.WP8;
                case RuntimePlatform.MetroPlayerX86:
                case RuntimePlatform.MetroPlayerX64:
                case RuntimePlatform.MetroPlayerARM: return Platform.Windows8;
                // Every runtime not listed above, desktop players among them, counts as
                // Standalone.
                default: return Platform.Standalone;
            }
        }
    }
}

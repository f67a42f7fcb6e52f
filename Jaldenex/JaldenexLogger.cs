/*
 * Formats a message with String.Format and writes it to Unity's console, as a warning or as an
 * error.
 */
using System;

namespace Jaldenex
{
    public static class JaldenexLogger
    {
        public static void Warn(string format, params object[] args)
        {
            UnityEngine.Debug.LogWarning(String.Format(format, args));
        }

        public static void Error(string format, params object[] args)
        {
            UnityEngine.Debug.LogError(String.Format(format, args));
        }
    }
}

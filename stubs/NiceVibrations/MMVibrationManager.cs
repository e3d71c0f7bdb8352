// Stand-in for Nice Vibrations' MMVibrationManager: keeps and logs each call; there is no device.
using System.Collections.Generic;
using UnityEngine;

namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes { Selection, Success, Warning, Failure, LightImpact, MediumImpact, HeavyImpact }

    public static class MMVibrationManager
    {
        public static readonly List<string> calls = new List<string>();

        static void Keep(string call) { calls.Add(call); Debug.Log("Haptic " + call); }
        public static void iOSInitializeHaptics() { }
        public static void iOSReleaseHaptics() { }
        public static void Vibrate() { Keep("Vibrate"); }
        public static void Haptic(HapticTypes type) { Keep(type.ToString()); }
    }
}

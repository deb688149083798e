// Plain stand-in for the Steam API (Steamworks.NET: SteamAPI, SteamUserStats); no Steam client is here.
// The client is taken as always running: an achievement is recorded the first time it is set, and
// that is printed as "[achievement] <id>" through UnityEngine.Debug.Log (so it lands in EngineHost.Output).
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
    public static class SteamAPI
    {
        static bool initialized;

        // Safe to call any number of times; true once the (stand-in) client is up.
        public static bool Init()
        {
            initialized = true;
            return initialized;
        }
    }

    public static class SteamUserStats
    {
        static readonly HashSet<string> achieved = new HashSet<string>();

        // Unlocks the achievement; printed only when it was not set before. False for a null/empty id.
        public static bool SetAchievement(string pchName)
        {
            if (string.IsNullOrEmpty(pchName)) return false;
            if (achieved.Add(pchName)) Debug.Log("[achievement] " + pchName);
            return true;
        }

        // Sends the stats to the (absent) server: nothing to do.
        public static bool StoreStats()
        {
            return true;
        }

        // Clears every recorded achievement (for the host/tests between runs).
        public static bool ResetAllStats(bool bAchievementsToo)
        {
            if (bAchievementsToo) achieved.Clear();
            return true;
        }
    }
}

// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): no analytics service here, so each event is
// kept in the order sent and logged on one line.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Start, Complete }

    public static class GameAnalytics
    {
        public static readonly List<string> events = new List<string>();

        public static void Initialize() => Debug.Log("GameAnalytics: initialized");

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            string sent = progressionStatus + ": " + progression01;
            events.Add(sent);
            Debug.Log("GameAnalytics: " + sent);
        }
    }
}

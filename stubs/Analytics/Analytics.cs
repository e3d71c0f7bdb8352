// Stand-in for Unity Analytics (UnityEngine.Analytics): CustomEvent keeps each event in memory and
// logs it; nothing is sent anywhere.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled }

    public static class Analytics
    {
        public static readonly List<KeyValuePair<string, IDictionary<string, object>>> events = new List<KeyValuePair<string, IDictionary<string, object>>>();

        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            events.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, new Dictionary<string, object>(eventData)));
            Debug.Log("Analytics event " + customEventName + ": " + string.Join(", ", eventData));
            return AnalyticsResult.Ok;
        }
    }
}

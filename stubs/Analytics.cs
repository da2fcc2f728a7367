// Stands in for the analytics service: an event is printed, not sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics {

    public static class Analytics {

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Debug.Log("analytics: " + customEventName + " " + string.Join(", ", eventData.Select(x => x.Key + "=" + x.Value)));
        }
    }
}

// Stand-in for UnityEngine.Analytics.Analytics: a custom event is printed, not sent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics;

public static class Analytics
{
    public static void CustomEvent(string customEventName, IDictionary<string, object> eventData = null)
    {
        var data = eventData == null ? "" : " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value));
        Console.WriteLine("Analytics: " + customEventName + data);
    }
}

/*
 * Wraps Firebase Analytics calls in static helpers and batches parameter events. Calls with the
 * same category add their action and label as parameters to shared static state. That batch is
 * sent as one event only when a call with a different category arrives.
 */
using UnityEngine;
using Firebase.Analytics;
using System.Collections.Generic;

public class AnalyticsHelper {

    /// <summary>
    /// Category whose parameters are being gathered; empty means no batch is pending.
    /// </summary>
    private static string currentEvent = string.Empty;
    private static List<Parameter> listOfParams = new List<Parameter>();

    public static void UserProperty(string name, string property)
    {
        FirebaseAnalytics.SetUserProperty(name, property);
    }

    public static void UserProperty(string name, int property)
    {
        FirebaseAnalytics.SetUserProperty(name, property.ToString());
    }

    /// <summary>
    /// Logs Firebase's predefined login event with no parameters.
    /// </summary>
    public static void LogEvent()
    {
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin);
    }

    public static void LogFireBaseEvent(string eventCategory)
    {
        FirebaseAnalytics.LogEvent(eventCategory);
    }

    public static void LogFireBaseEvent(string eventCategory, string eventAction, string eventLabel)
    {
        // Example: calls ("a","x","1"), ("a","y","2"), ("b","z","3") send event "a" with
        // parameters x and y on the third call, and leave "b" with z pending until a call with
        // another category arrives.
        if (currentEvent == string.Empty || currentEvent == eventCategory)
        {
            currentEvent = eventCategory;
            listOfParams.Add(new Parameter(eventAction, eventLabel));
        }
        else
        { 
            FirebaseAnalytics.LogEvent(currentEvent, listOfParams.ToArray());
            currentEvent = eventCategory;
            listOfParams.Clear();
            listOfParams.Add(new Parameter(eventAction, eventLabel));
        }
    }

    /// <summary>
    /// Same batching as the string overload, but the label becomes an integer parameter; both
    /// overloads share one pending list, so one event can mix string and integer parameters.
    /// </summary>
    public static void LogFireBaseEvent(string eventCategory, string eventAction, int eventLabel)
    {
        if (currentEvent == string.Empty || currentEvent == eventCategory)
        {
            currentEvent = eventCategory;
            listOfParams.Add(new Parameter(eventAction, eventLabel));
        }
        else
        {
            FirebaseAnalytics.LogEvent(currentEvent, listOfParams.ToArray());
            currentEvent = eventCategory;
            listOfParams.Clear();
            listOfParams.Add(new Parameter(eventAction, eventLabel));
        }
    }
}

// Stand-in for the GoogleAnalyticsV4 plug-in: logged events are recorded.
using System.Collections.Generic;

public class GoogleAnalyticsV4
{
    public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();
    public static List<(string category, string action, string label, long value)> Events = new List<(string, string, string, long)>();

    public void LogEvent(string category, string action, string label, long value) { Events.Add((category, action, label, value)); }
}

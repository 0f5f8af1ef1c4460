// Stand-in for the Firebase Analytics plug-in: events and user properties are recorded.
using System.Collections.Generic;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public string Name { get; }
        public object Value { get; }
        public Parameter(string name, string value) { Name = name; Value = value; }
        public Parameter(string name, long value) { Name = name; Value = value; }
    }

    public static class FirebaseAnalytics
    {
        public const string EventLogin = "login";
        public static List<(string name, Parameter[] parameters)> Events = new List<(string, Parameter[])>();
        public static Dictionary<string, string> UserProperties = new Dictionary<string, string>();

        public static void LogEvent(string name) { Events.Add((name, new Parameter[0])); }
        public static void LogEvent(string name, params Parameter[] parameters) { Events.Add((name, parameters)); }
        /// <summary>
        /// A null property is stored as a value here, whereas Firebase removes the user property on
        /// null.
        /// </summary>
        public static void SetUserProperty(string name, string property) { UserProperties[name] = property; }
    }
}

// Stand-in for the Messenger event-bus plug-in: named events with 0, 1 or 2 typed arguments.
using System;
using System.Collections.Generic;
using System.Linq;

public static class Messenger
{
    static readonly Dictionary<string, Delegate> events = new Dictionary<string, Delegate>();
    static readonly HashSet<string> permanent = new HashSet<string>();

    public static void MarkAsPermanent(string eventType) { permanent.Add(eventType); }

    // Drops every event not marked permanent (called on scene changes).
    public static void Cleanup()
    {
        foreach (var name in events.Keys.Where(k => !permanent.Contains(k)).ToList())
            events.Remove(name);
    }

    // For hosts/tests: forgets every listener and every permanent mark.
    public static void ClearAll() { events.Clear(); permanent.Clear(); }

    public static void AddListener(string eventType, Action handler) { Add(eventType, handler); }
    public static void AddListener<T>(string eventType, Action<T> handler) { Add(eventType, handler); }
    public static void AddListener<T, U>(string eventType, Action<T, U> handler) { Add(eventType, handler); }

    public static void RemoveListener(string eventType, Action handler) { Remove(eventType, handler); }
    public static void RemoveListener<T>(string eventType, Action<T> handler) { Remove(eventType, handler); }
    public static void RemoveListener<T, U>(string eventType, Action<T, U> handler) { Remove(eventType, handler); }

    public static void Broadcast(string eventType) { Get<Action>(eventType)?.Invoke(); }
    public static void Broadcast<T>(string eventType, T arg1) { Get<Action<T>>(eventType)?.Invoke(arg1); }
    public static void Broadcast<T, U>(string eventType, T arg1, U arg2) { Get<Action<T, U>>(eventType)?.Invoke(arg1, arg2); }

    static void Add(string eventType, Delegate handler)
    {
        events.TryGetValue(eventType, out var current);
        if (current != null && current.GetType() != handler.GetType())
            throw new InvalidOperationException("Listener for " + eventType + " has signature " + handler.GetType() + ", expected " + current.GetType());
        events[eventType] = Delegate.Combine(current, handler);
    }

    static void Remove(string eventType, Delegate handler)
    {
        if (!events.TryGetValue(eventType, out var current)) return;
        current = Delegate.Remove(current, handler);
        if (current == null) events.Remove(eventType); else events[eventType] = current;
    }

    static D Get<D>(string eventType) where D : Delegate
    {
        if (!events.TryGetValue(eventType, out var d)) return null;
        if (d is D typed) return typed;
        throw new InvalidOperationException("Broadcast of " + eventType + " as " + typeof(D) + " but listeners are " + d.GetType());
    }
}

// Stand-in for the PlayerPrefsX helper: bools and arrays kept in UnityEngine.PlayerPrefs.
// Arrays are stored as one JSON string, so any element text round-trips.
using System.Text.Json;
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool GetBool(string key, bool defaultValue) { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1; }
    public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }

    public static string[] GetStringArray(string key) { return Get<string>(key); }
    public static void SetStringArray(string key, string[] value) { Set(key, value); }

    public static int[] GetIntArray(string key) { return Get<int>(key); }
    public static void SetIntArray(string key, int[] value) { Set(key, value); }

    static T[] Get<T>(string key)
    {
        if (!PlayerPrefs.HasKey(key)) return new T[0];
        return JsonSerializer.Deserialize<T[]>(PlayerPrefs.GetString(key)) ?? new T[0];
    }

    static void Set<T>(string key, T[] value) { PlayerPrefs.SetString(key, JsonSerializer.Serialize(value ?? new T[0])); }
}

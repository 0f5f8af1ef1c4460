// Stand-in for the TextLocalization plug-in: a tab-separated table in Resources/Localization.txt
// (header: key, then one column per language) and a TextLocalize component for UI texts.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class TextLocalization
{
    static Dictionary<string, string[]> rows = new Dictionary<string, string[]>();
    static string[] header = { "key", "English" };
    static int column = 1;

    public static void Init()
    {
        rows = new Dictionary<string, string[]>();
        var asset = Resources.Load<TextAsset>("Localization");
        if (asset == null) return;
        var lines = asset.text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
        header = lines[0].Split('\t');
        for (int i = 1; i < lines.Length; i++)
        {
            var cells = lines[i].Split('\t');
            if (cells[0].Length > 0) rows[cells[0]] = cells;
        }
    }

    public static void SelectLanguage(string language)
    {
        column = Array.IndexOf(header, language);
        if (column < 1) column = 1;
        foreach (var t in TextLocalize.enabledTexts.ToArray()) t.Refresh();
    }

    internal static string Get(string key)
    {
        if (key != null && rows.TryGetValue(key, out var cells) && column < cells.Length) return cells[column];
        return key;
    }
}

public class TextLocalize : MonoBehaviour
{
    internal static readonly List<TextLocalize> enabledTexts = new List<TextLocalize>();

    public string key;

    public static string getText(string key) { return TextLocalization.Get(key); }

    void OnEnable() { enabledTexts.Add(this); Refresh(); }
    void OnDisable() { enabledTexts.Remove(this); }

    internal void Refresh()
    {
        var text = GetComponent<Text>();
        if (text != null && !string.IsNullOrEmpty(key)) text.text = getText(key);
    }
}

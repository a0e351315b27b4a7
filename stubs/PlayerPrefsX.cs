// Plain stand-in for PlayerPrefsX, a helper script from outside the project, written from the game
// scripts' callers in src/: bools and string arrays kept in UnityEngine.PlayerPrefs.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
    const char Sep = '\u001f';

    public static bool SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
        return true;
    }

    public static bool GetBool(string name) { return PlayerPrefs.GetInt(name) == 1; }
    public static bool GetBool(string name, bool defaultValue) { return PlayerPrefs.HasKey(name) ? GetBool(name) : defaultValue; }

    // Stored as "count" then each item after a separator, so empty arrays and empty items round trip.
    public static bool SetStringArray(string key, string[] stringArray)
    {
        if (stringArray == null) return false;
        PlayerPrefs.SetString(key, stringArray.Length + (stringArray.Length == 0 ? "" : Sep + string.Join(Sep.ToString(), stringArray)));
        return true;
    }

    public static string[] GetStringArray(string key)
    {
        string s = PlayerPrefs.GetString(key, "");
        int cut = s.IndexOf(Sep);
        if (!int.TryParse(cut < 0 ? s : s.Substring(0, cut), out int count) || count <= 0) return new string[0];
        string[] items = s.Substring(cut + 1).Split(Sep);
        if (items.Length != count) Array.Resize(ref items, count);
        for (int i = 0; i < count; i++) items[i] = items[i] ?? "";
        return items;
    }
}

// Plain stand-in for the engine's UnityEngine.PlayerPrefs, written from the game scripts' callers in
// src/: strings, ints and floats kept in memory by key (each with its own type) and written to a
// file by Save. The file's place is set through PlayerPrefs.Path by the start or a test.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;

        // Setting it loads that file if it exists, else starts empty.
        public static string Path
        {
            get { return path; }
            set
            {
                path = value;
                values.Clear();
                if (string.IsNullOrEmpty(path) || !File.Exists(path)) return;
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    string[] f = line.Split('\t');
                    if (f.Length != 3) continue;
                    string key = Unescape(f[1]), v = Unescape(f[2]);
                    switch (f[0])
                    {
                        case "int": values[key] = int.Parse(v, CultureInfo.InvariantCulture); break;
                        case "float": values[key] = float.Parse(v, CultureInfo.InvariantCulture); break;
                        case "string": values[key] = v; break;
                    }
                }
            }
        }

        public static void SetString(string key, string value) { values[key] = value ?? ""; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float x ? x : defaultValue; }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }

        public static void Save()
        {
            // With no Path set, Save keeps nothing and values live only in memory. Unity writes
            // them to the platform's own store and also saves them when the application quits.
            if (string.IsNullOrEmpty(path)) return;
            var sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in values)
            {
                string type, text;
                if (kv.Value is int i) { type = "int"; text = i.ToString(CultureInfo.InvariantCulture); }
                else if (kv.Value is float x) { type = "float"; text = x.ToString("R", CultureInfo.InvariantCulture); }
                else { type = "string"; text = (string)kv.Value; }
                sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(text)).Append('\n');
            }
            string dir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c != '\\' || i + 1 >= s.Length) { sb.Append(c); continue; }
                char n = s[++i];
                sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
            }
            return sb.ToString();
        }
    }
}

// Stand-in for the Unity engine, written for this project: PlayerPrefs kept in a text file (env PLAYERPREFS_FILE).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    /// <summary>
    /// The file (env PLAYERPREFS_FILE, else playerprefs.txt in the working folder) holds one entry a line: type tag
    /// (i, f or s), key and value separated by tabs, with \\ \t \n \r escaped. It is read at first use and again after
    /// Host.Reset, so values set without Save are lost; Save writes the whole file.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string p && p != "" ? p : "playerprefs.txt";

        internal static void Unload() => data = null;

        static Dictionary<string, object> Data
        {
            get
            {
                if (data == null)
                {
                    data = new Dictionary<string, object>();
                    foreach (string line in File.Exists(FilePath) ? File.ReadAllLines(FilePath, Encoding.UTF8) : new string[0])
                    {
                        string[] p = line.Split('\t');
                        if (p.Length == 3)
                        {
                            string v = Regex.Unescape(p[2]);
                            data[Regex.Unescape(p[1])] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                                : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                        }
                    }
                }
                return data;
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static T Get<T>(string key, T def) => Data.TryGetValue(key, out object v) && v is T t ? t : def;

        public static void SetInt(string key, int value) => Data[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static void SetFloat(string key, float value) => Data[key] = value;
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static void SetString(string key, string value) => Data[key] = value ?? "";
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) => Data.Remove(key);
        public static void DeleteAll() => Data.Clear();

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var e in Data)
            {
                string v = e.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(e.Value, CultureInfo.InvariantCulture);
                sb.Append(e.Value is int ? "i\t" : e.Value is float ? "f\t" : "s\t").Append(Escape(e.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
        }
    }
}

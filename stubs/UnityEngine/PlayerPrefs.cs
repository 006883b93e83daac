// Stand-in for Unity's PlayerPrefs, the device's saved keys. The values live in memory; when the
// environment variable PLAYERPREFS names a file, they are read from it at first use and Save writes
// them to it as key=value lines, so that saved data outlives a run as it does on a device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly string file = Environment.GetEnvironmentVariable("PLAYERPREFS");
        static Dictionary<string, string> saved;

        static Dictionary<string, string> values
        {
            get
            {
                if (saved == null)
                {
                    saved = new Dictionary<string, string>();
                    if (!string.IsNullOrEmpty(file) && File.Exists(file))
                        foreach (var pair in File.ReadAllLines(file).Select(line => line.Split('=', 2)).Where(pair => pair.Length == 2))
                            saved[pair[0]] = pair[1];
                }
                return saved;
            }
        }

        public static int GetInt(string key)
        {
            values.TryGetValue(key, out var text);
            int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            values.TryGetValue(key, out var text);
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static void Save()
        {
            if (!string.IsNullOrEmpty(file))
                File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}

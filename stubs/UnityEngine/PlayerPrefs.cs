// Stand-in for the Unity engine: PlayerPrefs. Save writes them to the file named by the
// environment variable PLAYERPREFS_FILE (else a file in the user's home folder), which the
// first use reads back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");
                return path;
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null) Reload();
                return values;
            }
        }

        // Forgets what is held and reads the file again (the host's start, or a test's).
        public static void Reload()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
            {
                string[] part = line.Split('\t');
                if (part.Length != 3) continue;
                string key = Uri.UnescapeDataString(part[1]);
                if (part[0] == "i") values[key] = int.Parse(part[2], CultureInfo.InvariantCulture);
                if (part[0] == "f") values[key] = float.Parse(part[2], CultureInfo.InvariantCulture);
            }
        }

        public static void Save()
        {
            var text = new StringBuilder();
            foreach (var pair in Values)
            {
                string key = Uri.EscapeDataString(pair.Key);
                if (pair.Value is int i) text.Append("i\t" + key + "\t" + i.ToString(CultureInfo.InvariantCulture) + "\n");
                if (pair.Value is float f) text.Append("f\t" + key + "\t" + f.ToString("R", CultureInfo.InvariantCulture) + "\n");
            }
            File.WriteAllText(FilePath, text.ToString(), Encoding.UTF8);
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue;
        }
    }
}

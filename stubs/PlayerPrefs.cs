// Stand-in for the engine's PlayerPrefs: kept in memory, written to PlayerPrefs.txt in the working folder on Save
// and read back on the next start.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FilePath = "PlayerPrefs.txt";
        /// <summary>
        /// Read once, when the class is first used, so a file written after that point is not seen.
        /// Unity instead keeps prefs in a per-platform store, such as the registry on Windows.
        /// </summary>
        private static readonly Dictionary<string, string> values = File.Exists(FilePath)
            ? File.ReadLines(FilePath).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) =>
            values.TryGetValue(key, out var value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            values.TryGetValue(key, out var value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.GetValueOrDefault(key, defaultValue);

        public static void SetInt(string key, int value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetString(string key, string value) => values[key] = value;

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
        public static void Save() => File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value));
    }
}

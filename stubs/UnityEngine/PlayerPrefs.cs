// Stand-in for Unity's PlayerPrefs: kept in memory and in a file, so that values survive a restart
// as on a phone. The file is the setting PLAYERPREFS_FILE, by default playerprefs.txt in the working
// folder; each line holds a key and its value, split by a tab.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
  public static class PlayerPrefs {
    static readonly string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
    static readonly Dictionary<string, string> values = File.Exists(path)
        ? File.ReadAllLines(path).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
        : new Dictionary<string, string>();

    public static int GetInt(string key, int defaultValue) {
      return values.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
    }

    public static void SetInt(string key, int value) {
      SetString(key, value.ToString());
    }

    public static string GetString(string key, string defaultValue) {
      return values.TryGetValue(key, out string value) ? value : defaultValue;
    }

    public static void SetString(string key, string value) {
      values[key] = value;
      Save();
    }

    public static void DeleteAll() {
      values.Clear();
      Save();
    }

    static void Save() {
      File.WriteAllLines(path, values.Select(pair => pair.Key + "\t" + pair.Value));
    }
  }
}

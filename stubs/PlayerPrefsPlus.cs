// Stand-in for PlayerPrefsPlus, the saved preferences: ints, strings and bools in one JSON file
// under Application.persistentDataPath, written on each Set, so progress survives a restart.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public static class PlayerPrefsPlus
{
    static Dictionary<string, object> prefs;
    static string file;

    static Dictionary<string, object> Prefs()
    {
        string path = Path.Combine(Application.persistentDataPath, "PlayerPrefsPlus.json");
        if (prefs == null || path != file)
        {
            file = path;
            prefs = !File.Exists(path) ? new Dictionary<string, object>()
                : JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)).ToDictionary(
                    p => p.Key,
                    p => p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32()
                        : p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString()
                        : (object)p.Value.GetBoolean());
        }
        return prefs;
    }

    static T Get<T>(string key, T fallback) => Prefs().TryGetValue(key, out var v) && v is T t ? t : fallback;

    static void Set(string key, object value)
    {
        Prefs()[key] = value;
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(file, JsonSerializer.Serialize(prefs));
    }

    // Read the file again, as a new launch does.
    internal static void Reload() => prefs = null;

    public static int GetInt(string key) => Get(key, 0);
    public static string GetString(string key) => Get(key, "");
    public static bool GetBool(string key) => Get(key, false);
    public static void SetInt(string key, int value) => Set(key, value);
    public static void SetString(string key, string value) => Set(key, value);
    public static void SetBool(string key, bool value) => Set(key, value);
}

using Seltalio.HTTP.SimpleJSON;
using UnityEngine;

/// <summary>
/// The game's switches (A/B tests and the like), from Resources/UtilitySettings.
/// </summary>
public static class UtilitySettings
{
    static JSONNode _settings;

    /// <summary>The setting's value: a bool, an int or a string; null for a setting that is not there.</summary>
    public static object Get(string key)
    {
        if (_settings == null)
            _settings = JSON.Parse(Resources.Load<TextAsset>("UtilitySettings").text);
        string value = _settings[key];
        bool boolValue;
        int number;
        // "true" and "false" become bools and whole numbers become ints. "1" fails the bool parse,
        // so it becomes an int.
        if (bool.TryParse(value, out boolValue))
            return boolValue;
        if (int.TryParse(value, out number))
            return number;
        return value;
    }
}

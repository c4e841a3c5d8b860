/*
 * Looks up game texts by key from a JSON resource, and parses hex colour strings.
 */
using Seltalio.HTTP.SimpleJSON;
using UnityEngine;

/// <summary>
/// The game's texts, read from Resources/Strings.
/// </summary>
public static class StaticManager
{
    static JSONNode _strings;

    public static string GetString(string key, params string[] args)
    {
        // The JSON is parsed once, on the first lookup, and reused after that.
        if (_strings == null)
            _strings = JSON.Parse(Resources.Load<TextAsset>("Strings").text);
        string text = _strings[key];
        // A missing key comes back as the key itself; found text gets the arguments filled in.
        return text == null ? key : string.Format(text, args);
    }

    /// <summary>A colour written as #RRGGBB or #RRGGBBAA.</summary>
    public static Color GetColorFromString(string hex)
    {
        // Missing digits are padded with F, so "#FF8000" becomes FF8000FF: red 1, green about 0.5,
        // blue 0, alpha 1.
        uint rgba = System.Convert.ToUInt32(hex.TrimStart('#').PadRight(8, 'F'), 16);
        return new Color((rgba >> 24) / 255f, (rgba >> 16 & 255) / 255f, (rgba >> 8 & 255) / 255f, (rgba & 255) / 255f);
    }
}

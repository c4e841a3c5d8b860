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
        if (_strings == null)
            _strings = JSON.Parse(Resources.Load<TextAsset>("Strings").text);
        string text = _strings[key];
        return text == null ? key : string.Format(text, args);
    }
}

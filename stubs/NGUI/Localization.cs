// Stand-in for NGUI's Localization: the game's texts by key, from the "Localization" file in Resources (lines of
// KEY,English as NGUI reads them); a key without a text is given back as it is.
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
	static Dictionary<string, string> _texts;

	public static string Get(string key)
	{
		if (_texts == null) {
			_texts = new Dictionary<string, string>();
			foreach (var line in Resources.Load<TextAsset>("Localization").text.Split('\n'))
				if (line.Contains(","))
					_texts[line.Substring(0, line.IndexOf(',')).Trim()] = line.Substring(line.IndexOf(',') + 1).Trim();
		}
		string text;
		return _texts.TryGetValue(key, out text) ? text : key;
	}
}

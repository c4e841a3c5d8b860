/*
 * Loads the server settings lazily, on first access to Instance, by parsing the BCConfig text
 * resource as JSON into the public fields. The two URL methods then join serverUrl and a path.
 */
using UnityEngine;

/// <summary>
/// The game server's addresses, read from the settings file Resources/BCConfig.
/// </summary>
public class BCConfig
{
    static BCConfig _instance;

    public string serverUrl;
    public string storeInAppItemsPath;
    public string fetchGachaResultPath;
    public bool offlineShopBackend;

    public static BCConfig Instance
    {
        get
        {
            if (_instance == null)
                _instance = JsonUtility.FromJson<BCConfig>(Resources.Load<TextAsset>("BCConfig").text);
            return _instance;
        }
    }

    public string GetStoreInAppItemsURL()
    {
        // The path is appended as is, with no separator added: a serverUrl of "x" and a path of
        // "/y" give "x/y".
        return serverUrl + storeInAppItemsPath;
    }

    public string GetFetchGachaResultURL()
    {
        return serverUrl + fetchGachaResultPath;
    }
}

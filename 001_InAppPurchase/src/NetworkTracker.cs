using UnityEngine;

/// <summary>
/// Reports the server's statuses and web errors to the log.
/// </summary>
public static class NetworkTracker
{
    public static void SendStatus(string status, string message)
    {
        Debug.Log("[Network] " + status + ": " + message);
    }

    public static void SendWebError(string error)
    {
        Debug.LogWarning("[Network] " + error);
    }
}

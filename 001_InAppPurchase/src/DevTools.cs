/*
 * Writes messages to the Unity log as info lines or warnings, each prefixed with "[Champs] ".
 */
using UnityEngine;

public static class DevTools
{
    public static void ChampsLog(string message)
    {
        Debug.Log("[Champs] " + message);
    }

    public static void ChampsWarning(string message)
    {
        Debug.LogWarning("[Champs] " + message);
    }
}

/*
 * Writes error messages to the Unity error log, prefixed with "[BC] ".
 */
using UnityEngine;

public static class BCLog
{
    public static void Error(string message)
    {
        Debug.LogError("[BC] " + message);
    }
}

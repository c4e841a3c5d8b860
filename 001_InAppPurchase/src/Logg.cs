using UnityEngine;

public static class Logg
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}

/// <summary>
/// Passes debug messages and errors unchanged to the Unity log.
/// </summary>
public static class D
{
    public static void Debug(string message)
    {
        UnityEngine.Debug.Log(message);
    }

    public static void Error(string message)
    {
        UnityEngine.Debug.LogError(message);
    }
}

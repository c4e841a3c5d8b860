/// <summary>
/// Logs "Assertion failed" as an error when the condition is false, and lets execution carry on.
/// </summary>
public static class DebugUtility
{
    public static void DebugAssert(bool condition)
    {
        if (!condition)
            UnityEngine.Debug.LogError("Assertion failed");
    }
}

public static class D
{
    public static void Error(string message)
    {
        UnityEngine.Debug.LogError(message);
    }
}

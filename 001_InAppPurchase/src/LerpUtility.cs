public static class LerpUtility
{
    /// <summary>From a to b by t, not clamped.</summary>
    public static float Lerp(float a, float b, float t)
    {
        return a + (b - a) * t;
    }
}
